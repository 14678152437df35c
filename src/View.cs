/*
 * Serializable record for one view: its numeric and string IDs, its name, the string IDs of its
 * neighbours, its file name, and the ID of the view seen just before it. Neighbour IDs are
 * resolved through Views, and resources are loaded by the view's StringID.
 */
using UnityEngine;

[System.Serializable]
public class View : IIdentifiable<int>
{
    public int ID;
    public string StringID;
    public string Name;
    public string RightViewStringID;
    public string LeftViewStringID;
    public bool FlickPrev;
    public string FileName;

    /// <summary>
    /// 直前に見たViewのID
    /// </summary>
    private int mPrevViewID;




    /// <summary>
    /// IIdentifiable
    /// </summary>
    /// <returns></returns>
    public int getID()
    {
        return this.ID;
    }

    public string getStringID()
    {
        return this.StringID;
    }

    /// <summary>
    /// 名前。
    /// </summary>
    /// <returns></returns>
    public string getName()
    {
        return this.Name;
    }

    public bool isFlickPrev()
    {
        return this.FlickPrev;
    }

    public int getRightViewID()
    {
        // Looks up the neighbour by its string ID and returns 0 when no view matches.
        View targetView = Views.GetInstance().GetView(this.RightViewStringID);
        if (targetView != null)
        {
            return targetView.getID();
        }

        return 0;
    }

    public int getLeftViewID()
    {
        View targetView = Views.GetInstance().GetView(this.LeftViewStringID);
        if (targetView != null)
        {
            return targetView.getID();
        }

        return 0;
    }

    public int getPrevViewID()
    {
        return mPrevViewID;
    }

    /// <summary>
    /// Reads the stored ID first and, when iReset is true, clears it to 0 afterwards, so the caller
    /// still gets the old value.
    /// </summary>
    public int getPrevViewID(bool iReset)
    {
        int viewId = this.getPrevViewID();

        if (iReset)
        {
            this.mPrevViewID = 0;
        }

        return viewId;
    }

    /// <summary>
    /// 直前のViewId(未設定の場合のみ反映)
    /// </summary>
    /// <param name="iID"></param>
    public void setPrevViewID(int iID)
    {
        // 0 means unset: once a nonzero ID is stored, later calls are ignored until
        // getPrevViewID(true) clears it. Example: setting 5 and then 8 leaves 5.
        if (mPrevViewID == 0)
        {
            mPrevViewID = iID;
            return;
        }
    }

    /// <summary>
    /// リソースを取得する。
    /// </summary>
    /// <returns></returns>
    public T_TYPE GetResource<T_TYPE>() where T_TYPE : Object
    {
        return Views.GetResource<T_TYPE>(this.StringID);
    }
}
