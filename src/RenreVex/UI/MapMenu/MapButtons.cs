using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RenreVex.UI.MapMenu
{
//Controls behavior of Fase button on Map Menu
public class MapButtons : MonoBehaviour
{
    //image reference
    public Image image;
    //RectTransform reference
    public RectTransform text;
    //Button reference
    public Button button;
    /// <summary>
    /// Scroll target for this button, read elsewhere.
    /// </summary>
    public double position;
    public Text textNumber;
    //Fase number that would be loaded
    public int number;
    /// <summary>
    /// When not empty, this text is shown instead of the number; a null value is not equal to
    /// string.Empty and is shown as blank text.
    /// </summary>
    public string overrideNumber;
    //List of Image that contains the sprite of power points
    public Image[] energy = new Image[3];

    void Awake()
    {
        //If not override number fase show the respectively number
        if(overrideNumber == string.Empty)
        {
            textNumber.text = string.Format("{0}", number);
        }
        else
        {
            textNumber.text = overrideNumber;
        }

        //Position have to be negative otherwise the scroll will reset while playing
        if(number <= 6)
        {
            // Buttons 1 to 6 share one fixed scroll target instead of their own position.
            position = 20640.0d;
        }
        else
        {
            // Negated local y so the value is positive for buttons placed below the origin.
            position = - this.transform.localPosition.y;
        }
        StartCoroutine(CheckStatus());
    }

    //Check status of fase if is locked, inactive or unlocked
    private IEnumerator CheckStatus()
    {
        // wait general save to load
        do
        { yield return null; } while (!GeneralManager.loadedSave);

        //If unlocked change text color
        if(!SaveManager.save.fases[number].locked)
        {
            // A score of -1 marks an unlocked phase that has not been completed yet.
            if(SaveManager.save.fases[number].score == -1)
            {
                //fase but not completed
                ReleaseButton();
            }
            else
            {
                //fase completed
                SetPowerPoints(SaveManager.save.fases[number].points);
            }
        }
    }

    //Redirects to fase controller to load the correct fase
    public void LoadFase()
    {
        // Phases above 155 open the coming soon panel instead of loading.
        if(number <= 155)
        {
            FaseControl.LoadFase(number, false, button);
        }
        else
        {
            MapMenuUI.instance.OpenComingSoonWrapper();
        }
        MusicManager.instance.PlayButton();
    }

    //Changes button sprite to fase to normal
    public void ReleaseButton()
    {
        button.interactable = true;
        // Dark grey text marks a released button.
        textNumber.color = new Color(0.2f, 0.2f, 0.2f, 1.0f);
        image.overrideSprite = Resources.Load<Sprite>("Sprites/MapButtonReleased");
    }

    //Sets power points reached on the fase
    public void SetPowerPoints(int points)
    {
        // Completed phases are also released before the points are shown.
        ReleaseButton();
        // Moves the number up to leave room for the points icons.
        text.anchorMin = new Vector2(0.1f, 0.3f);
        //Check one power points got 0, 1 or 3, after that enable the object
        if(points > 0)
        {
            energy[0].overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointFull");
        }
        else
        {
            energy[0].overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointEmpty");
        }

        if(points > 1)
        {
            energy[1].overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointFull");
        }
        else
        {
            energy[1].overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointEmpty");
        }

        if(points > 2)
        {
            energy[2].overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointFull");
        }
        else
        {
            energy[2].overrideSprite = Resources.Load<Sprite>("Sprites/PowerPointEmpty");
        }
        // Full white makes the icons visible, since they may start hidden by their colour.
        energy[0].color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        energy[1].color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        energy[2].color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
    }
}
}
