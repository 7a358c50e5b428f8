using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RenreVex.UI.MapMenu
{

//Helper class for loading mask easily on UI
public class LoadMaskOnUI : MonoBehaviour
{
    /// <summary>
    /// Last instance to run Awake wins; any earlier one is no longer reachable through this field.
    /// </summary>
    public static LoadMaskOnUI instance;
    public bool runIE; 
    public List<Image> images = new List<Image>();

    public void Awake()
    {
        instance = this;
    }

    public void Start()
    {
        if(runIE)
        {
            // Only used when the save may not be loaded yet; otherwise CustomAwake must be called
            // by hand.
            StartCoroutine(IEAwake());
        }
    }

    //Mask on every UI assigned on images with sprite/tranparency
    public void CustomAwake()
    {
        for(int i = 0; i < images.Count; i++)
        {
            UpdateMasks(i);
        }
    }

    //Updates masks on Main Menu UI
    public void UpdateMasks(int index)
    {
        // A selected mask of 0 or less hides the image; index must be valid for both images and
        // selectedMask.
        if(SaveManager.save.selectedMask[index] > 0)
        {
            images[index].enabled = true;
            // The saved value is used directly as an index into MaskManager masks, so it must stay
            // below its count.
            images[index].overrideSprite = MaskManager.instance.masks[SaveManager.save.selectedMask[index]].mask;
        }
        else
        {
            images[index].enabled = false;
        }
    }

    //check if GeneralManager was loaded the SaveManager menu to load
    public IEnumerator IEAwake()
    {
        // wait general save to load
        do { yield return null; } while (!GeneralManager.loadedSave);

        CustomAwake();
    }
}
}
