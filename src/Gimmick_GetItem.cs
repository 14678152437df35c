/*
 * One-time pickup. A tap adds the item to the slot, marks the gimmick finished, shows the item
 * window and removes the object.
 */
using UnityEngine;

public class Gimmick_GetItem : GimmickController
{
    public int getItemID;

    private Gimmick mGimmick;

    public override void Tapped(TapBehaviour iTapBehaviour)
    {
        base.Tapped(iTapBehaviour);

        int _itemCount = Menu_ItemSlot.getInstamce().getItemCount();

        // A slot holding exactly seven items refuses the pickup and plays the NG sound.
        if (_itemCount == 7)
        {
            playSE(SEList.NG);
            return;
        }

        this.itemGet();
    }

    protected override void Awake()
    {
        // This runs before base.Awake, so an already collected pickup is destroyed without
        // registering with GimmickManager.
        mGimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(id);
        if (mGimmick.isFinish())
        {
            Destroy(this.gameObject);
            return;
        }

        base.Awake();
    }

    protected virtual void itemGet()
    {
        Item _item = SingletonMonoBehaviour<Items>.GetInstance().GetItem(getItemID);
        Menu_ItemSlot.getInstamce().addItem(_item);
        // Setting finish here makes every later Awake destroy the object.
        mGimmick.setFinish(true);

        SingletonMonoBehaviour<UIWindowManager>.GetInstance().openItemWindow(gameObject,transform.position, _item);
        Destroy(this.gameObject);
    }
}
