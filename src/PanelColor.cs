/*
 * Enumerates the six panel colors available to puzzles and similar uses.
 */
using UnityEngine;

/// <summary>
/// パズルなどで使われることのあるパネルの色
/// </summary>
public enum PanelColor
{
    YELLOW,
    RED,
    BLUE,
    GREEN,
    ORANGE,
    PURPLE,
}
