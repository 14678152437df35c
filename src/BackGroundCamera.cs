/*
 * Keeps the background camera singleton alive across scene loads.
 */
using UnityEngine;

public class BackGroundCamera : SingletonMonoBehaviour<BackGroundCamera> 
{
    protected override void Initialize()
    {
        DontDestroyOnLoad(gameObject);
    }
}
