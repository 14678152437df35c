/*
 * Lists the four combinations of the light and the curtain being on or off.
 */
using UnityEngine;

public enum BrightnessState
{
    LIGHT_OFF_CURTAIN_OFF,
    LIGHT_OFF_CURTAIN_ON,
    LIGHT_ON_CURTAIN_OFF,
    LIGHT_ON_CURTAIN_ON,
}
