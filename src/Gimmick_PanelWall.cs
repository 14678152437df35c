/*
 * A GimmickController subclass that adds no members or behavior of its own.
 */
using UnityEngine;

public class Gimmick_PanelWall : GimmickController
{

}
