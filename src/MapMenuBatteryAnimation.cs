/*
 * Fires the Oscilate trigger once on each of the five main battery Animators when the object
 * starts, each through its own coroutine.
 */
using RenreVex.Animations;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MapMenuBatteryAnimation : MonoBehaviour
{
    public Animator mainBatteryBlue,
                    mainBatteryRed,
                    mainBatteryYellow,
                    mainBatteryGreen,
                    mainBatteryPurple;

    private void Start()
    {
        StartCoroutine(StartBatteries());
    }

    /// <summary>
    /// RunAsync returns after one frame without waiting for the animation, so the five triggers
    /// start on consecutive frames and the batteries begin almost together.
    /// </summary>
    private IEnumerator StartBatteries()
    {
        yield return Animations.RunAsync(this, mainBatteryBlue, "Oscilate");
        yield return Animations.RunAsync(this, mainBatteryRed, "Oscilate");
        yield return Animations.RunAsync(this, mainBatteryYellow, "Oscilate");
        yield return Animations.RunAsync(this, mainBatteryGreen, "Oscilate");
        yield return Animations.RunAsync(this, mainBatteryPurple, "Oscilate");
    }
}
