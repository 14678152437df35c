/*
 * Colour-panel slot for a puzzle. The player places a panel item from the item slot menu onto the
 * locator, can mix a placed primary panel with a selected one into a secondary colour, and presses
 * the button to light the lamp when the placed panel matches correctColor. The placed item lives
 * in mInputedPanel while a prefab loaded from Resources shows it under panelLocator; returnPanel
 * reverses this and hands the item back. Lamp state and the placed panel ID are saved under a key
 * built from correctColor, which is registered in Awake, then saved and unregistered in OnDestroy.
 */
using UnityEngine;

public class PanelSwitch : BRMenu,ISaveLoad
{
    /// <summary>
    /// The key is this prefix plus the correctColor name, so two switches with the same
    /// correctColor would share one save key.
    /// </summary>
    const string SAVE_KEY_FORMAT = "PANEL_SWITCH_";
    const string PANEL_RESOUCE_PATH_FORMAT = "Gimmicks/Panels/";
    const string PANEL_ID_BLUE = "Panel_Blue";
    const string PANEL_ID_RED = "Panel_Red";
    const string PANEL_ID_YELLOW = "Panel_Yellow";
    const string PANEL_ID_GREEN = "Panel_Green";
    const string PANEL_ID_ORANGE = "Panel_Orange";
    const string PANEL_ID_PURPLE = "Panel_Purple";

    public Switch lampSwitch;
	public Transform panelLocator;
    public PanelColor correctColor;
    public Gimmick_Entrance gimmiickEntrance;
    public SEList inputSE;

    /// <summary>
    /// The item currently placed on the locator, or null when the slot is empty.
    /// </summary>
    private Item mInputedPanel;
    private Menu_ItemSlot mMenu_ItemSlot;


    //----------------------------------------------------------------------------
    // public method's

    void ISaveLoad.save(SaveData iSaveData)
    {
        string key = SAVE_KEY_FORMAT + correctColor;
        iSaveData.set(key,"lampSwitch",lampSwitch.isSwitch());
        if (mInputedPanel == null)
        {
            // An empty ID records an empty slot.
            iSaveData.set(key,"mInputedPanel", string.Empty);
        }
        else
        {
            iSaveData.set(key,"mInputedPanel", mInputedPanel.getStringID());
        }
    }

    void ISaveLoad.load(SaveData iSaveData)
    {
        string key = SAVE_KEY_FORMAT + correctColor;
        lampSwitch.setSwitch( iSaveData.get(key,"lampSwitch",false) );

        string panelID = iSaveData.get(key,"mInputedPanel",string.Empty);

        // When GetItem gives null or a non-panel item for the stored ID, setPanel leaves the slot
        // empty.
        setPanel( SingletonMonoBehaviour<Items>.GetInstance().GetItem(panelID) );
    }


    public bool isSwitch()
    {
        return lampSwitch.isSwitch();
    }
    //---------------------------------------------------------------------------------
    // button event
    //---------------------------------------------------------------------------------
	public override void OnButtonActionHandler( BRMenuButton iButton  )
	{
        // The base handler runs before the name checks; buttons are told apart by GameObject name.
        base.OnButtonActionHandler(iButton);
        if (iButton.name == "Button")
		{
            inputButtonAction();
		}
		else if (iButton.name == "TapPanelRange")
		{
            inputPanel();
		}
	}
    //---------------------------------------------------------------------------------
    // private method's
    //---------------------------------------------------------------------------------
    void inputPanel()
    {
        // A tap on the panel area takes back a mixed panel, places the selected item into an empty
        // slot, or tries to mix with a placed primary panel.
        if (isMixedPanel())
        {
            returnPanel();
            return;
        }

        if (mInputedPanel == null)
        {
            setPanel();
            return;
        }

        inputMixPanel();
    }

    //---------------------------------------------------------------------------------
    void inputMixPanel()
    {
        inputMixPanel(mMenu_ItemSlot.getSelectedItem());
    }
    //---------------------------------------------------------------------------------
    void inputMixPanel(Item iItem)
    {
        // With nothing selected, a tap on a placed primary panel hands it back.
        if (iItem == null)
        {
            returnPanel();
            return;
        }
        // Blue and yellow make green, blue and red make purple, red and yellow make orange; the
        // placed primary is replaced by the result and the selected one is removed from the slot.
        // Any other pair, including the same colour twice, hands the placed panel back and keeps
        // the selection.
        switch(mInputedPanel.getStringID())
        {
            case PANEL_ID_BLUE:
                if (iItem.getStringID() == PANEL_ID_YELLOW)
                {
                    setPanel(PANEL_ID_GREEN);
                    mMenu_ItemSlot.removeItem(iItem);
                }
                else if (iItem.getStringID() == PANEL_ID_RED)
                {
                    setPanel(PANEL_ID_PURPLE);
                    mMenu_ItemSlot.removeItem(iItem);
                }
                else
                {
                    returnPanel();
                }
                break;
            case PANEL_ID_RED:
                if (iItem.getStringID() == PANEL_ID_BLUE)
                {
                    setPanel(PANEL_ID_PURPLE);
                    mMenu_ItemSlot.removeItem(iItem);
                }
                else if (iItem.getStringID() == PANEL_ID_YELLOW)
                {
                    setPanel(PANEL_ID_ORANGE);
                    mMenu_ItemSlot.removeItem(iItem);
                }
                else
                {
                    returnPanel();
                }
                break;
            case PANEL_ID_YELLOW:
                if (iItem.getStringID() == PANEL_ID_BLUE)
                {
                    setPanel(PANEL_ID_GREEN);
                    mMenu_ItemSlot.removeItem(iItem);
                }
                else if (iItem.getStringID() == PANEL_ID_RED)
                {
                    setPanel(PANEL_ID_ORANGE);
                    mMenu_ItemSlot.removeItem(iItem);
                }
                else
                {
                    returnPanel();
                }
                break;
        }
    }

    //---------------------------------------------------------------------------------
    bool isUnMixedPanel()
    {
        return isUnMixedPanel(mInputedPanel);
    }
    //---------------------------------------------------------------------------------
    bool isUnMixedPanel(Item iItem)
    {
        if (iItem == null)
        {
            return false;
        }
        switch(mInputedPanel.getStringID())
        {
            case PANEL_ID_BLUE:
            case PANEL_ID_RED:
            case PANEL_ID_YELLOW:
                return true;
            default:
                return false;
        }
    }
    //---------------------------------------------------------------------------------
    bool isMixedPanel()
    {
        if (mInputedPanel == null)
        {
            return false;
        }
        switch(mInputedPanel.getStringID())
        {
            case PANEL_ID_GREEN:
            case PANEL_ID_ORANGE:
            case PANEL_ID_PURPLE:
                return true;
            default:
                return false;
        }
    }

    //---------------------------------------------------------------------------------
    void inputButtonAction()
    {
        SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SEList.NUMBER_INPUT);
        // The sound plays on every press, even when the lamp is already on or the panel is wrong.
        if (lampSwitch.isSwitch())
        {
            return;
        }
        if (! isCorrect())
        {
            return;
        }

        // ライトをON!!
        lampSwitch.setON();
        // Entrance に入力通知
        gimmiickEntrance.onInputPanel();
    }

    void setPanel()
    {
        setPanel(mMenu_ItemSlot.getSelectedItem());
    }

    void setPanel(string iItemID)
    {
        setPanel( SingletonMonoBehaviour<Items>.GetInstance().GetItem(iItemID) );
    }
    void setPanel(Item iItem)
    {
        // Null and non-panel items are ignored, so selecting some other item leaves the slot
        // unchanged.
        if (! isPanel(iItem))
        {
            return;
        }

        // Only one panel is shown at a time, so the previous prefab instance is destroyed before
        // the new one is added.
        if (panelLocator.childCount > 0)
        {
            Destroy(panelLocator.GetChild(0).gameObject);
        }

        // ロケーターにパネルを配置する
        mInputedPanel = iItem;
        // The placed item is taken out of the item slot and the slot selection is released.
        mMenu_ItemSlot.removeItem(iItem);
        mMenu_ItemSlot.releaseSelectSlot();
        // The prefab path is the folder plus the item ID, e.g. "Gimmicks/Panels/Panel_Green" for a
        // green panel.
        string resoucePath = PANEL_RESOUCE_PATH_FORMAT + mInputedPanel.getStringID();

        Transform resouce = Resources.Load<Transform>(resoucePath);

        Transform panel = Instantiate(resouce) as Transform;
        // Parented at the locator's origin so the panel sits exactly on the locator.
        panel.parent = panelLocator;
        panel.localPosition = Vector3.zero;

        resouce = null;
        Resources.UnloadAsset(resouce);

    }

    void returnPanel()
    {
        // Callers reach this only with a panel placed; the item goes back to the item slot, and
        // the item window shows it at this switch's position.
        mMenu_ItemSlot.addItem(mInputedPanel);
        SingletonMonoBehaviour<UIWindowManager>.GetInstance().openItemWindow(gameObject, transform.position, mInputedPanel);
        mInputedPanel = null;
        Destroy(panelLocator.GetChild(0).gameObject);
    }

    bool isPanel(Item iItem)
    {
        if (iItem == null)
        {
            return false;
        }
        switch(iItem.getStringID())
        {
            case PANEL_ID_BLUE:
            case PANEL_ID_RED:
            case PANEL_ID_YELLOW:
            case PANEL_ID_GREEN:
            case PANEL_ID_ORANGE:
            case PANEL_ID_PURPLE:
                return true;
            default:
                return false;
        }
    }
    //---------------------------------------------------------------------------------
    bool isCorrect()
    {
        if (mInputedPanel == null)
        {
            return false;
        }

        string correctPanel = string.Empty;
        // Maps the colour enum to a panel ID; a colour without a case leaves the ID empty, and no
        // panel matches it.
        switch(correctColor)
        {
            case PanelColor.YELLOW:
                correctPanel = PANEL_ID_YELLOW;
                break;
            case PanelColor.RED:
                correctPanel = PANEL_ID_RED;
                break;
            case PanelColor.GREEN:
                correctPanel = PANEL_ID_GREEN;
                break;
            case PanelColor.BLUE:
                correctPanel = PANEL_ID_BLUE;
                break;
            case PanelColor.ORANGE:
                correctPanel = PANEL_ID_ORANGE;
                break;
            case PanelColor.PURPLE:
                correctPanel = PANEL_ID_PURPLE;
                break;
        }

        if (mInputedPanel.getStringID() == correctPanel)
        {
            return true;
        }
        return false;
    }


    //---------------------------------------------------------------------------------
    void Awake()
	{
        mMenu_ItemSlot = Menu_ItemSlot.getInstamce();

        string key = SAVE_KEY_FORMAT + correctColor;
        // Registers under this switch's key, then asks SaveData to load that key.
        SingletonMonoBehaviour<SaveData>.GetInstance().addRegister(key,this);
        SingletonMonoBehaviour<SaveData>.GetInstance().load(key);
    }

    void OnDestroy()
    {
        SaveData saveData = SingletonMonoBehaviour<SaveData>.GetInstance();

        // Nothing is saved when the SaveData instance is gone.
        if (saveData == null)
        {
            return;
        }
        string key = SAVE_KEY_FORMAT + correctColor;
        // Saves while this switch is still registered under its key.
        saveData.save();
        saveData.removeRegister(key);
    }
}
