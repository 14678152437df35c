/*
 * Switches scene on tap, but only while the item named by keyItemStringID is selected in the item
 * slot.
 */
using UnityEngine;

public class Gimmick_ChangeScene_UseItem : GimmickController
{
    public Scene changeScene;
    public string keyItemStringID;

    public override void Tapped(TapBehaviour iTapBehaviour)
    {
        base.Tapped(iTapBehaviour);

        // Passing false keeps the item in the slot.
        if (mGimmickManager.isSelectedKeyItem(keyItemStringID, false) == false)
        {
            return;
        }

        SingletonMonoBehaviour<SceneManager>.GetInstance().changeScene(this.changeScene);
    }
}
