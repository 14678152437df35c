/*
 * Shows an item and an optional line of text as one dialog built from two child windows, an
 * ItemWindow and a TextWindow, each created from Resources on first use and then reused under its
 * locator transform. Opening requires both existing children to be openable, plays the open sound,
 * opens this window at the fixed root position, then opens the item part (skipped for a null item)
 * and the text part (skipped for an empty string). close only closes the children. This window
 * closes itself and plays the close sound in OnDialogFinish, once every existing child is in CLOSE
 * state.
 */
using UnityEngine;

public class ItemTextWindow : UIWindow {

	private const float TRANSITION_TIME		 = 0.1f;


	public Transform textWindowLocator;
	public Transform itemWindowLocator;

	/// <summary>
	/// Both children stay null until first needed; Unity's bool test on them is false when null or
	/// destroyed, which the checks below rely on.
	/// </summary>
	private TextWindow mTextWindow;
	private ItemWindow mItemWindow;
	private SoundManager mSoundManager;

	// UIはカメラから中央(0,0,?)に表示される
	// (0,1.2f,-500f)にUIのプライオリティを上げた中央が置かれているのでそこから調整
	private readonly Vector3 mUI_RootLocator = new Vector3(0f, 1.2f, -500f); // カメラの高さの1/3
	

	/// <summary>
	/// Only valid after an item part has been opened once, because the item window is created
	/// lazily in loadItemWindow.
	/// </summary>
	public Item getItemWindowItem() {

		return mItemWindow.getDialogItem();
	}
	
	public bool isMembersOpenable() {

		// A child that was never created counts as openable, so the very first open passes this
		// check.
		bool lIsTextWindowOpenable_		= !mTextWindow || mTextWindow.isOpenable();
		bool lIsItemWindowOpenable_		= !mItemWindow || mItemWindow.isOpenable();

		return lIsTextWindowOpenable_ && lIsItemWindowOpenable_;
	}

	
	// アイテムに対するアクション
	public void open(GameObject iResumeObject, ResponseType iReactionType, Vector3 iMoveFrom, Item iItem) {
		// Passing string.Empty makes openTextWindow skip the text part, so only the item is shown.
		open(iResumeObject, iReactionType, iMoveFrom, iItem , string.Empty);
	}
	// アイテム入手用
	public void open(GameObject iResumeObject, ResponseType iReactionType, Vector3 iMoveFrom, Item iItem, string iText) {
		
		if(!isMembersOpenable()) {
			return;
		}

		mSoundManager.PlaySE(SEList.OPEN_WINDOW);

		// Opens at mUI_RootLocator rather than iMoveFrom; iMoveFrom is only the start point of the
		// item window's move.
		base.open(iResumeObject, iReactionType, mUI_RootLocator);

		openItemWindow(iItem, iMoveFrom);
		openTextWindow(iText);
	}
	/// <summary>
	/// Same steps as the overload above, but iTime drives both this window's transition and the
	/// item window's, instead of the 0.1 second default for the item window.
	/// </summary>
	public void open(GameObject iResumeObject, ResponseType iReactionType, Vector3 iMoveFrom, Item iItem, string iText, float iTime) {
		
		if(!isMembersOpenable()) {
			return;
		}
		
		mSoundManager.PlaySE(SEList.OPEN_WINDOW);
		
		base.open(iResumeObject, iReactionType, mUI_RootLocator , iTime);
		
		openItemWindow(iItem, iMoveFrom , iTime);
		openTextWindow(iText);
	}
	public void showItemWindowMessage(string iMessage) {
		if(mItemWindow) {
			mItemWindow.showMessage(iMessage);
		}
	}
	
	/// <summary>
	/// Does not close this window itself; that happens in OnDialogFinish.
	/// </summary>
	override public void close() {
		
		if(mTextWindow) {
			mTextWindow.close();
		}
		if(mItemWindow) {
			mItemWindow.close();
		}
	}
	protected override void Awake () {
		
		base.Awake();
		mSoundManager = SoundManager.GetInstance();

		transform.position = mUI_RootLocator;
		// Requires the Menu_ItemWindow instance to be set already, since its transform becomes
		// this window's parent.
		transform.parent = Menu_ItemWindow.getInstamce().transform;
		
		
	}
	private void openItemWindow(Item iItem, Vector3 iMoveFrom) {
		
		openItemWindow(iItem, iMoveFrom , TRANSITION_TIME);
	}
	private void openItemWindow(Item iItem, Vector3 iMoveFrom , float iTime) {
		
		// A null item leaves the item part closed while the text part can still open.
		if(iItem == null) {
			return;
		}
		
		loadItemWindow();
		mItemWindow.open(gameObject, ResponseType.CLOSE, iMoveFrom, itemWindowLocator.position ,iTime, iItem);
	}
	private void openTextWindow(string iText) {
		
		// Only the exact empty string skips; any other text, even a single space, opens the text
		// window.
		if(iText == string.Empty) {
			return;
		}
		
		loadTextWindow();
		mTextWindow.open(gameObject, ResponseType.NONE, textWindowLocator.position, iText);
	}
	private void loadItemWindow() {
		if(mItemWindow) {
			return;
		}
		
		// ItemWindowロード
		ItemWindow lItemWindowResource_ = Resources.Load<ItemWindow>("UIs/ItemWindow");
		mItemWindow = Instantiate(lItemWindowResource_) as ItemWindow;
		// The new window is kept in mItemWindow, so later opens reuse this instance instead of
		// loading again.
		mItemWindow.transform.parent = itemWindowLocator;

		lItemWindowResource_ = null;
		Resources.UnloadAsset(lItemWindowResource_);
	}
	
	private void loadTextWindow() {
		if(mTextWindow) {
			return;
		}
		
		// TextWindowロード
		TextWindow lTexWindowResource_ = Resources.Load<TextWindow>("UIs/TextWindow");
		mTextWindow = Instantiate(lTexWindowResource_) as TextWindow;
		mTextWindow.transform.parent = textWindowLocator;
		
		lTexWindowResource_ = null;
		Resources.UnloadAsset(lTexWindowResource_);
	}
	
	private void OnDialogFinish(Reaction iResulet) {
		
		if(mTextWindow) {
			mTextWindow.close();
		}
		if(mItemWindow) {
			mItemWindow.close();
		}

		// どっちもCLOSEしたら自分を消す
		if(!mTextWindow || mTextWindow.isState(UIWindowState.CLOSE)) {
			if(!mItemWindow || mItemWindow.isState(UIWindowState.CLOSE)) {
				// Reached only when each child is absent or already reports CLOSE right after the
				// close calls above, so this window's own close and its sound happen together.
				base.close();

				mSoundManager.PlaySE(SEList.CLOSE_WINDOW);
			}
		}
	}
}
