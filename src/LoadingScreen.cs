/*
 * Persistent singleton loading panel that slides in and out through animator triggers. Callers
 * yield on the static SlideIn or SlideOut coroutines, which start a music cue and then run Slide.
 * Slide shows the panel with a random battery sprite before sliding in, and hides it only after
 * sliding out finishes. Both need an instance created by Awake first.
 */
using System.Collections;
using System.Collections.Generic;
using RenreVex.Animations;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class LoadingScreen : MonoBehaviour
{

    public static LoadingScreen instance;

    public Animator animator;
    public Image battery;
    public List<Sprite> batteries = new List<Sprite>();

    // Use this for initialization
    private void Awake()
    {
        // The first instance survives scene loads and starts hidden; later copies destroy
        // themselves.
        if (instance == null)
        {
            DontDestroyOnLoad(gameObject);

            instance = this;

            gameObject.SetActive(false);
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

	public static IEnumerator SlideIn() {
		MusicManager.instance.PlayLoadingIn();
		yield return Slide("SlideIn", "LoadingPanelIn", true);
	}

    public static IEnumerator SlideOut() {
        MusicManager.instance.PlayLoadingOut();
        yield return Slide("SlideOut", "LoadingPanelOut", false);
    }

    private static IEnumerator Slide(string trigger, string animation, bool slidingIn)
    {
        if (slidingIn)
        {
            // The int overload excludes the upper bound, so indexes 0 to 4 are used and the list
            // needs at least five sprites.
            instance.battery.overrideSprite = instance.batteries[Random.Range(0, 5)];
            instance.gameObject.SetActive(true);
        }

        // Deactivation waits for this animation, so the panel is not hidden mid-slide.
        yield return RenreVex.Animations.Animations.RunAndHoldUntilFinished(instance.animator, trigger, animation);

        if (!slidingIn)
        {
            instance.gameObject.SetActive(false);
        }
    }

}
