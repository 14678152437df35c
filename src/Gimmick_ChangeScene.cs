/*
 * After the base tap handling, switches to the configured scene on every tap.
 */
using UnityEngine;

public class Gimmick_ChangeScene : GimmickController
{
    public Scene changeScene;

    public override void Tapped(TapBehaviour iTapBehaviour)
    {
        base.Tapped(iTapBehaviour);

        SingletonMonoBehaviour<SceneManager>.GetInstance().changeScene(this.changeScene);
    }
}
