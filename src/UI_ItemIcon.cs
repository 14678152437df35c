/*
 * Icon object that stores an Item in, and returns it from, its ObjectInfomation data slot.
 */
using UnityEngine;

/// <summary>
/// アイテムアイコン
/// </summary>
public class UI_ItemIcon : ObjectInfomation
{
    public void SetItem(Item iItem)
    {
        this.SetData(iItem);
    }

    public Item GetItem()
    {
        return this.GetData<Item>();
    }
}
