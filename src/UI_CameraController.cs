/*
 * Keeps the singleton UI camera object alive across scene loads.
 */
using UnityEngine;

public class UI_CameraController : SingletonMonoBehaviour<UI_CameraController>
{
    protected override void Initialize()
    {
        DontDestroyOnLoad(this.gameObject);
    }
}
