/*
 * Opens or closes depending on whether the items in checkItemIDs are used. It checks in Awake and
 * whenever updateStatus is called.
 */
using UnityEngine;

public class Gimmick_OpenClose_CheckItem : Gimmick_OpenClose
{
    /// <summary>
    /// Keeps values that were serialized under the old field name.
    /// </summary>
    [UnityEngine.Serialization.FormerlySerializedAsAttribute("checkItemID")]
    public int[] checkItemIDs;
    public bool And_Calculate;

    protected override void Awake()
    {
        base.Awake();

        updateStatus();
    }

    protected virtual void updateStatus()
    {
        if (isCheckCondition())
        {
            this.open();
        }
        else
        {
            this.close();
        }
    }

    protected bool isCheckCondition()
    {
        Items _items = SingletonMonoBehaviour<Items>.GetInstance();

        // And mode needs every item used, so an empty list gives true. Otherwise one used item is
        // enough, and an empty list gives false. Example: with ids {3,5} and only 3 used, And mode
        // gives false and the other mode gives true.
        if(And_Calculate)
        {
            foreach(int itemID in checkItemIDs)
            {
                Item _item = _items.GetItem(itemID);
                if (_item.isUsed() == false)
                {
                    return false;
                }
            }
            return true;
        }

        foreach(int itemID in checkItemIDs)
        {
            Item _item = _items.GetItem(itemID);
            if (_item.isUsed() == true)
            {
                return true;
            }
        }
        return false;
    }
}
