/*
 * Holds the List of View records, looks views up by numeric or string ID, and saves and loads each
 * view's previous-view ID. On initialization it builds the ID dictionary, registers with SaveData
 * under VIEWS and loads immediately, so saved previous IDs apply at startup.
 */
using UnityEngine;

/// <summary>
/// 表示できるViewの管理を行う。
/// </summary>
public class Views : XMLSingleton<Views>, ISaveLoad
{
    private const string SAVE_KEY = "VIEWS";
    /// <summary>
    /// Zero-pads IDs to three digits: view 7 saves under group VIEWS_007, and view 1234 under
    /// VIEWS_1234.
    /// </summary>
    private const string PREFIX_FORMAT = "{0:000}";
    private const string KEY_PREV_VIEW_ID = "PrevViewID";
    private const string RESOURCE_PATH_FORMAT = "Views/View_";

    public View[] List;

    ////////////////////
    // インナーフィールド
    ////////////////////
    private ViewDictionary mViewDictionary;

    public static T_TYPE GetResource<T_TYPE>(string iStringID) where T_TYPE : Object
    {
        // The path is Views/View_ followed by the string ID, with no separator added.
        return Resources.Load<T_TYPE>(RESOURCE_PATH_FORMAT + iStringID);
    }

    /// <summary>
    /// Viewの一覧を取得する。
    /// </summary>
    public View[] GetViews()
    {
        return this.List;
    }

    /// <summary>
    /// 指定したIDのViewを取得する。
    /// </summary>
    public View GetView(int iID)
    {
        // Returns null for an ID missing from the dictionary.
        return this.mViewDictionary.ContainsKey(iID) ? this.mViewDictionary[iID] : null;
    }

    /// <summary>
    /// 指定したIDのViewを取得する。
    /// </summary>
    public View GetView(string iStringID)
    {
        // A linear search in which the first View with an equal StringID wins; a null iStringID
        // throws.
        foreach (View view in this.List)
        {
            if (iStringID.Equals(view.StringID))
            {
                return view;
            }
        }

        return null;
    }

    /// <summary>
    /// セーブ。
    /// </summary>
    /// <param name="iSaveData"></param>
    void ISaveLoad.save(SaveData iSaveData)
    {
        foreach (View view in this.GetViews())
        {
            string groupKey = string.Format(SAVE_KEY + "_" + PREFIX_FORMAT, view.getID());
            iSaveData.set(groupKey, KEY_PREV_VIEW_ID, view.getPrevViewID());
        }
    }

    /// <summary>
    /// ロード。
    /// </summary>
    /// <param name="iSaveData"></param>
    void ISaveLoad.load(SaveData iSaveData)
    {
        foreach (View view in this.GetViews())
        {
            string groupKey = string.Format(SAVE_KEY + "_" + PREFIX_FORMAT, view.getID());
            // 0 is passed as the default; since setPrevViewID only writes when unset, loading
            // never replaces a value that is already set.
            view.setPrevViewID(iSaveData.get(groupKey, KEY_PREV_VIEW_ID, 0));
        }
    }

    /// <summary>
    /// 初期化処理。
    /// </summary>
    protected override void Initialize()
    {
        // The dictionary must be built before any GetView(int) call.
        this.mViewDictionary = new ViewDictionary(this.List, 0);

        SaveData.GetInstance().addRegister(SAVE_KEY, this);
        SaveData.GetInstance().load(SAVE_KEY);
    }

    
    void OnDestroy()
    {
        SaveData saveData = SaveData.GetInstance();
        // SaveData may already be destroyed, in which case deregistration is skipped.
        if (!saveData)
        {
            return;
        }

        saveData.removeRegister(SAVE_KEY);
    }



    ////////////////////
    // internal class
    ////////////////////

    [System.Serializable]
    private class ViewDictionary : IIdentifiableDictionary<int, View>
    {
        public ViewDictionary(View[] iList, int iInvalid)
            : base(iList, iInvalid)
        {
        }
    }
}
