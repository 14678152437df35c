/*
 * Handles the ending screen's buttons: the title button asks through a select dialog whether to
 * post a clear message and, on any answer, switches to the title scene and blocks further buttons.
 * The credit button hides itself, shows the credit view and hides the end door object.
 */
using UnityEngine;

public class Menu_Ending : BRTransitionMenu {

	public GameObject viewCredit;

	private bool mIsTapped;

	public override void OnButtonActionHandler(BRMenuButton iButton) {

		if(mIsTapped) {
			return;
		}

		if (iButton.name == "Btn_Title"){

			DialogManager.Instance.SetLabel("伝える", "断る", "閉じる");
			DialogManager.Instance.ShowSelectDialog("クリアおめでとう！",
			                                        "Guest Roomをクリアしました！この喜びをツイートして伝えよう！",
			                                        (result) => {

				// A false result skips the post but still leaves for the title scene below.
				if (result) {
					// 変数設定
					var serviceType = SocialPost_Binding.ServiceType.TWITTER;
					var text = "綺麗なグラフィックが楽しめる「脱出ゲーム　Guest Room」をクリアしたよ！みんなもチャレンジ！";
					var url = "https://apps.example/escape-guest-room";
					
					//投稿
					SocialPost_Binding.SocialPost(serviceType, text, url);
				}
				
				SceneManager.GetInstance().changeScene(Scene.TITLE);
				SoundManager.GetInstance().PlaySE(SEList.BUTTON_SELECT);
				mIsTapped = true;
				return;
			});

		} else if (iButton.name == "Btn_Credit") {
			
			iButton.gameObject.SetActive(false);
			viewCredit.SetActive(true);

			// GameObject.Find only returns active objects, so the door must still be active when
			// credits are opened.
			var door = GameObject.Find("EndDoor(Clone)");
			door.SetActive(false);
		}
	}

	protected override void Awake () {
		mIsTapped = false;
		base.Awake ();
	}
}
