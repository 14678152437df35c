/*
 * Shows exactly one of four child objects, matching the light and curtain state held by
 * BrightnessManager. Each instance registers itself with the manager on Awake and deregisters when
 * destroyed. updateStatus reads the manager's current state and toggles the four objects so that
 * only the matching one is active. It is public and can be called again at any time.
 */
using UnityEngine;

public class ViewBrightness : MonoBehaviour
{
    public GameObject lightOFF_CurtainOFF;
    public GameObject lightOFF_CurtainON;
    public GameObject lightON_CurtainOFF;
    public GameObject lightON_CurtainON;

    private BrightnessManager mBrightnessManager;

    // Use this for initialization
    void Awake()
    {
        // The BrightnessManager singleton must exist at Awake; the updateStatus call that follows
        // applies the current state immediately.
        mBrightnessManager = BrightnessManager.GetInstance();

        mBrightnessManager.addRegister(this);
        this.updateStatus();
    }

    void OnDestroy()
    {
        // The manager may already be destroyed by now, in which case deregistration is skipped.
        if (!mBrightnessManager)
        {
            return;
        }
        mBrightnessManager.removeRegister(this);
    }

    public void updateStatus()
    {
        // A state outside the four cases changes nothing, so the objects that were active before
        // stay active.
        switch (mBrightnessManager.getState())
        {
            case BrightnessState.LIGHT_OFF_CURTAIN_OFF:
                lightOFF_CurtainOFF.SetActive(true);
                lightOFF_CurtainON.SetActive(false);
                lightON_CurtainOFF.SetActive(false);
                lightON_CurtainON.SetActive(false);
                break;
            case BrightnessState.LIGHT_OFF_CURTAIN_ON:
                lightOFF_CurtainOFF.SetActive(false);
                lightOFF_CurtainON.SetActive(true);
                lightON_CurtainOFF.SetActive(false);
                lightON_CurtainON.SetActive(false);
                break;
            case BrightnessState.LIGHT_ON_CURTAIN_OFF:
                lightOFF_CurtainOFF.SetActive(false);
                lightOFF_CurtainON.SetActive(false);
                lightON_CurtainOFF.SetActive(true);
                lightON_CurtainON.SetActive(false);
                break;
            case BrightnessState.LIGHT_ON_CURTAIN_ON:
                lightOFF_CurtainOFF.SetActive(false);
                lightOFF_CurtainON.SetActive(false);
                lightON_CurtainOFF.SetActive(false);
                lightON_CurtainON.SetActive(true);
                break;
        }
    }
}
