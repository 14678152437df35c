/*
 * Names each sound effect the game can request, from button and window sounds to doors, locks,
 * holograms and puzzle feedback.
 */
using UnityEngine;

/// <summary>
/// ゲームで使うSE登録用enum
/// </summary>
public enum SEList
{
    NONE,
    BUTTON_SELECT,
    OPEN_WINDOW,
    CLOSE_WINDOW,
    OPEN_DOOR,
    DOOR_SLIDE,
    CLOSET,
    DROP_KEY,
    OPEN_BOLT,
    BREAK_ICE,
    ADD_PHOTO_PARTS,
    CURTAIN,
    LIGHT_SWITCH,
    NUMBER_INPUT,
    LOCKED_DOOR,
    OPEN_DRAWER,
    TABLET_INPUT,
    DIAL,
    SET_USB,
    HOLOGRAM_BOOT,
    HOLOGRAM_SHOW,
    OK,
    NG,
    OPEN_BOX,
    SET_CARD,
    SWITCH,
}
