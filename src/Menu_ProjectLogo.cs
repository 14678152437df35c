/*
 * Holds the project logo for two seconds of accumulated frame time, then loads the title scene
 * once.
 */
using UnityEngine;

public class Menu_ProjectLogo : BRTransitionMenu
{
    const float WAIT_TIME = 2.0f;

    protected float mWaitTimer; // 待機時間を管理

    //------------------------------------------------------
    protected override void Awake()
    {
        base.Awake();

        mWaitTimer = 0.0f;
    }
    public override void bootUpdate()
    {
        // 待機時間を過ぎたら以下の処理は
        // 実行しない
        if (mWaitTimer > WAIT_TIME)
        {
            return;
        }
        // Once the limit is passed, the early return above stops the counting, so the load below
        // fires on a single frame only.
        mWaitTimer += Time.deltaTime;

        // 待機時間を過ぎたらタイトルにシーン遷移する
        if (mWaitTimer > WAIT_TIME)
        {
            // ロゴ表示完料
            // 次のシーンに遷移
            Application.LoadLevel(Scene.TITLE.ToString());
        }
        return;
    }
}
