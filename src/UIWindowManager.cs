/*
 * Owns one text window and one item window, creating each from a UIs resource prefab the first
 * time it is opened, and answers whether either is open. A window counts as open while it is in
 * OPEN or OPENING state, but reading the item or replacing the item window's message needs the
 * stricter OPEN state. Closing gives priority to the text window, so with both open only the text
 * window closes on one call, and the item window closes on the next.
 */
using UnityEngine;

/// <summary>
/// UIWindowを管理する。
/// </summary>
public class UIWindowManager : SingletonMonoBehaviour<UIWindowManager>
{
    /// <summary>
    /// Both stay null until their load method first runs; Unity's null check on them also treats a
    /// destroyed window as missing.
    /// </summary>
    private ItemTextWindow mItemTextWindow;
    private TextWindow mTextWindow;


    /// <summary>
    /// アイテムウインドウのアイテムを渡す。
    /// これで対象のアイテムかどうか判断する。
    /// </summary>
    /// <returns></returns>
    public Item getItemWindowItem()
    {
        // Unlike getItemTextWindowItem, this returns the item whatever the window's state, as long
        // as the window was ever created.
        if (!mItemTextWindow)
        {
            return null;
        }

        return mItemTextWindow.getItemWindowItem();
    }

    /// <summary>
    /// UIWindowが開いているか確認する。
    /// </summary>
    /// <returns></returns>
    public bool isOpen()
    {
        if (isOpen_TextWindow())
        {
            return true;
        }

        if (isOpen_ItemTextWindow())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// テキストウインドウを開く。
    /// </summary>
    /// <param name="iResumeObject"></param>
    /// <param name="iText"></param>
    /// <returns></returns>
    public TextWindow openTextWindow(GameObject iResumeObject, string iText)
    {
        // Creates the window on first use; later calls reuse the same instance.
        loadTextWindow();

        // The start offset works out to (0, 1.5, -900): 900 units back along z and 1.5 units up.
        Vector3 moveFrom = Vector3.back * 900.0f;
        moveFrom += Vector3.up * 1.5f;
        mTextWindow.open(iResumeObject, ResponseType.CLOSE, moveFrom, iText);
        return mTextWindow;
    }

    /// <summary>
    /// アイテムウィンドウを開く。
    /// </summary>
    /// <param name="iResumeObject"></param>
    /// <param name="iMoveFrom"></param>
    /// <param name="iItem"></param>
    public void openItemWindow(GameObject iResumeObject, Vector3 iMoveFrom, Item iItem)
    {
        // A null item opens nothing, and because this check comes first, the window is not created
        // either.
        if (iItem == null)
        {
            return;
        }

        loadItemTextWindow();
        mItemTextWindow.open(iResumeObject, ResponseType.NONE, iMoveFrom, iItem);
    }

    /// <summary>
    /// アイテムウィンドウを開く。
    /// </summary>
    /// <param name="iResumeObject"></param>
    /// <param name="iMoveFrom"></param>
    /// <param name="iItem"></param>
    public void openItemWindow(GameObject iResumeObject, Vector3 iMoveFrom, Item iItem, float iTime)
    {
        if (iItem == null)
        {
            return;
        }

        loadItemTextWindow();
        // Same as the overload above, but also passes an empty message and iTime through to the
        // window's open call.
        mItemTextWindow.open(iResumeObject, ResponseType.NONE, iMoveFrom, iItem, string.Empty, iTime);
    }

    /// <summary>
    /// 開いているウインドウを閉じる。
    /// </summary>
    public void close()
    {
        if (mTextWindow != null)
        {
            // Only an OPEN or OPENING text window is closed here; a text window in any other state
            // falls through to the item window.
            if (mTextWindow.getState() == UIWindowState.OPEN || mTextWindow.getState() == UIWindowState.OPENING)
            {
                mTextWindow.close();
                return;
            }
        }

        // The item window may never have been loaded.
        if (mItemTextWindow)
        {
            mItemTextWindow.close();
        }
        return;
    }

    /// <summary>
    /// ItemTextWindowをロードする。
    /// </summary>
    private void loadItemTextWindow()
    {
        if (mItemTextWindow)
        {
            return;
        }

        // Loaded from Resources at UIs/ItemTextWindow; the window used afterwards is the new
        // instance, not the loaded prefab.
        ItemTextWindow loadObject = Resources.Load<ItemTextWindow>("UIs/ItemTextWindow");
        mItemTextWindow = Instantiate(loadObject) as ItemTextWindow;
        loadObject = null;
        Resources.UnloadAsset(loadObject);
    }

    /// <summary>
    /// TextWindowをロードする。
    /// </summary>
    private void loadTextWindow()
    {
        if (mTextWindow)
        {
            return;
        }

        TextWindow loadObject = Resources.Load<TextWindow>("UIs/TextWindow");
        mTextWindow = Instantiate(loadObject) as TextWindow;
        loadObject = null;
        Resources.UnloadAsset(loadObject);
    }

    /// <summary>
    /// テキストウインドウが開いているか。
    /// </summary>
    /// <returns></returns>
    public bool isOpen_TextWindow()
    {
        if (!mTextWindow)
        {
            return false;
        }

        if (mTextWindow.isState(UIWindowState.OPEN))
        {
            return true;
        }

        if (mTextWindow.isState(UIWindowState.OPENING))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// アイテムテキストウインドウが開いているか。
    /// </summary>
    /// <returns></returns>
    public bool isOpen_ItemTextWindow()
    {
        if (!mItemTextWindow)
        {
            return false;
        }

        if (mItemTextWindow.isState(UIWindowState.OPEN))
        {
            return true;
        }

        if (mItemTextWindow.isState(UIWindowState.OPENING))
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// ItemTextWindのメッセージを上書きする。
    /// </summary>
    /// <param name="iMessage"></param>
    public void showItemTextWindowMessage(string iMessage)
    {
        if (!mItemTextWindow)
        {
            return;
        }

        // The message is replaced only in OPEN state; a call made while the window is OPENING is
        // ignored.
        if (mItemTextWindow.isState(UIWindowState.OPEN))
        {
            mItemTextWindow.showItemWindowMessage(iMessage);
        }
    }

    /// <summary>
    /// ItemTextWindowのアイテムを取得する。
    /// </summary>
    /// <returns></returns>
    public Item getItemTextWindowItem()
    {
        if (!mItemTextWindow)
        {
            return null;
        }

        // Returns null while the window is opening, even though isOpen counts OPENING as open.
        if (mItemTextWindow.isState(UIWindowState.OPEN))
        {
            return mItemTextWindow.getItemWindowItem();
        }

        return null;
    }
}
