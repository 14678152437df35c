/*
 * Instantiates UI prefabs loaded from Resources under UIs/ and parents them under this manager's
 * transform.
 */
using UnityEngine;


/// <summary>
/// UIを作成する。
/// </summary>
public class UI_Manager : SingletonMonoBehaviour<UI_Manager>
{
    private Transform mTransform;

    protected override void Initialize()
    {
        mTransform = this.transform;
    }

    /// <summary>
    /// UIを作成する。
    /// </summary>
    /// <typeparam name="T_TYPE"></typeparam>
    /// <param name="iName"></param>
    /// <returns></returns>
    public T_TYPE create<T_TYPE>(string iName) where T_TYPE : Component
    {
        // For iName "TextWindow", the path becomes UIs/TextWindow.
        string resourcePath = "UIs/" + iName;
        T_TYPE loadObject = Resources.Load<T_TYPE>(resourcePath);

        T_TYPE instance = (Instantiate(loadObject)) as T_TYPE;
        // Assigning transform.parent keeps the instance's world position rather than its local
        // one.
        instance.transform.parent = mTransform;
        return instance;
    }
}
