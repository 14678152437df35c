/*
 * Base class for tappable gimmicks. Each one registers with the GimmickManager singleton in Awake
 * and unregisters in OnDestroy. Its finish flag lives in a Gimmick record that is fetched from the
 * Gimmicks singleton by the id field. Subclasses override the empty hooks to react to other
 * gimmicks, items or their parent view. They use the helpers to check or consume the selected item
 * slot and to play sound effects.
 */
using UnityEngine;

public abstract class GimmickController : ButtonGroup, IIdentifiable<int>
{
    public int id;

    protected GimmickManager mGimmickManager;
    private SoundManager mSoundManager;
    private Items mItems;
    private Gimmicks mGimmicks;

    private Transform mTransform;

    public int getID()
    {
        return this.id;
    }
    public Transform getTransform()
    {
        if(mTransform == null)
        {
            // Caches the transform on first use.
            mTransform = transform;
        }
        return mTransform;
    }

    protected override void Awake()
    {
        base.Awake();

        mSoundManager = SingletonMonoBehaviour<SoundManager>.GetInstance();
        mGimmickManager = SingletonMonoBehaviour<GimmickManager>.GetInstance();
        mGimmickManager.addRegister(this);
    }


    private T_TYPE getComponentForParent<T_TYPE>()
        where T_TYPE : Component
    {
        Transform _parent = getTransform();
        T_TYPE _obj = null;

        // Checks this object first and then each ancestor up to the root. Returns null if none of
        // them has the component.
        while(_parent != null)
        {
            _obj = _parent.GetComponent<T_TYPE>();
            if(_obj != null)
            {
                return _obj;
            }
            _parent = _parent.parent;
        }

        return null;
    }

    public virtual void onOtherGimmickUpdate(Gimmick iFinishedGimmick)
    {
    }
    public virtual void onOtherItemUpdate()
    {
    }
    public virtual void onActiveParentView()
    {
    }

    /// <summary>
    /// Returns true only when iKeyItem is the slot's selected item. With iIsKeyItemDelete it also
    /// clears the selection and removes the item, so a second call then fails.
    /// </summary>
    protected virtual bool isSelectItem(Item iKeyItem, bool iIsKeyItemDelete)
    {
        if(iKeyItem == null)
        {
            return false;
        }

        Item _item = Menu_ItemSlot.getInstamce().getSelectedItem();
        if(_item == null || _item != iKeyItem)
        {
            return false;
        }

        if(iIsKeyItemDelete)
        {
            Menu_ItemSlot _slot = Menu_ItemSlot.getInstamce();
            _slot.releaseSelectSlot();
            _slot.removeItem(iKeyItem);
        }

        return true;
    }

    protected virtual bool isFinish()
    {
        Gimmick _gimmick =  SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(this.id);
        return _gimmick.isFinish();
    }

    protected virtual void setFinish(bool iIs)
    {
        Gimmick _gimmick = SingletonMonoBehaviour<Gimmicks>.GetInstance().GetGimmick(this.id);
        _gimmick.setFinish(iIs);
    }

    protected void releaseItemslot(string iItemID)
    {
        Menu_ItemSlot _slot = Menu_ItemSlot.getInstamce();
        _slot.releaseSelectSlot();
        _slot.removeItem(iItemID);
    }

    protected Gimmicks getGimmicks()
    {
        if(mGimmicks == null)
        {
            mGimmicks = SingletonMonoBehaviour<Gimmicks>.GetInstance();
        }
        return mGimmicks;
    }

    protected void playSE(SEList iSEName)
    {
        this.mSoundManager.PlaySE(iSEName);
    }

    private void OnDestroy()
    {
        // Catches a manager that is null or destroyed, for example when a subclass destroys itself
        // before base.Awake runs.
        if (mGimmickManager == false)
        {
            return;
        }

        mGimmickManager.removeRegister(this);
    }
 
}
