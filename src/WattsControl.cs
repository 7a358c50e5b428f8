using System.Collections;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The in-game watts counter: while normal it shows the watts the level has left (start watts
/// minus the steps taken, never below zero). MapManager.WinBatteryAnimation sets normal to false
/// after the win animation; the counter then runs down to zero over drainTime seconds and sets
/// ended, which the win sequence waits for.
/// </summary>
public class WattsControl : MonoBehaviour
{
    public static WattsControl instance;

    public Text text;

    public bool normal = true;
    public bool ended;

    /// <summary>
    /// Seconds the run-down takes, about the length of the draining sound.
    /// </summary>
    private const float drainTime = 1f;

    private bool draining;
    private CultureInfo culture;

    void Awake()
    {
        instance = this;
        if (text == null) { text = GetComponent<Text>(); }
    }

    void Start()
    {
        // Same number format as the other watt labels of the game.
        culture = new CultureInfo(UILanguage.ID140());
    }

    void Update()
    {
        if (normal)
        {
            Show(WattsLeft());
        }
        else if (!draining && !ended)
        {
            draining = true;
            StartCoroutine(Drain());
        }
    }

    static int WattsLeft()
    {
        if (MapManager.instance == null) { return 0; }
        int left = MapManager.instance.watts - MapManager.instance.steps;
        return left > 0 ? left : 0;
    }

    void Show(int value)
    {
        text.text = string.Format("{0} W", value.ToString("N0", culture));
    }

    /// <summary>
    /// Counts the shown value down linearly from the watts left to zero.
    /// </summary>
    IEnumerator Drain()
    {
        int start = WattsLeft();
        float elapsed = 0f;
        while (elapsed < drainTime)
        {
            Show((int)System.Math.Ceiling(start * (1f - elapsed / drainTime)));
            yield return null;
            elapsed += Time.deltaTime;
        }
        Show(0);

        draining = false;
        ended = true;
    }
}
