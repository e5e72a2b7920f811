using System;
using UnityEngine;

public class Controller : MonoBehaviour
{
    public static Action<float> ArrowFiredEvent;

    // The shoot button on the start panel; UIManager hides that panel once the arrow is fired.
    public void OnShoot()
    {
        ArrowFiredEvent?.Invoke(PlayerPrefs.GetFloat("Force"));
    }
}
