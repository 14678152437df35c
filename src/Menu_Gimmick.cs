/*
 * Menu that fetches the GimmickController on its own object on first request and caches it; its
 * button handler does nothing with any button.
 */
using MiniJSON;
using UnityEngine;

// ギミック
public class Menu_Gimmick : BRMenu {
    private GimmickController mGimmickController;

    public GimmickController getGimmickController() {
        if (this.mGimmickController == null) {
            this.mGimmickController = base.GetComponent<GimmickController>();
        }
        return this.mGimmickController;
    }

    public override void OnButtonActionHandler(BRMenuButton iButton) {
    }
}
