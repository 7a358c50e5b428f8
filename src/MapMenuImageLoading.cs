/*
 * Loads map menu images only as the map scrolls near them. ControlledUpdate compares each image's
 * vertical offset with a point derived from the saved scroll position. It starts an async
 * Resources load once that point is within 5000 units, and afterwards shows the image only within
 * 4000. PlayServicesCheck hides its button unless GooglePlayManager reports authentication.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class MapMenuMaskUI {
    public GameObject left;
    public Image mask;
    public GameObject right;
    public int selected;
    public Button set;
    public Button buy;
    public Text title;
    public GameObject selectedText;
    public GameObject price;
    public Text priceValue;
}

public class PlayServicesCheck : MonoBehaviour {
    public GameObject button;

    void Start() {
        if(GooglePlayManager.instance.authenticated) {

        } else {
            button.SetActive(false);
        }
    }
}

[RequireComponent(typeof(Image))]
public class MapMenuImageLoading : MonoBehaviour {
    public bool isLoading;
    bool isLoaded;
    Image image;
    double position;
    public string path;

    /// <summary>
    /// The load range, in units of scroll position.
    /// </summary>
    const int delta = 5000;

    void Awake() {
        image = GetComponent<Image>();
        // Read once here, so later moves of the RectTransform are not seen.
        position = GetComponent<RectTransform>().localPosition.y - 1024;
    }

    public void ControlledUpdate() {
        if(isLoaded) {
            if(isLoading) {
                return;
            }
            // Example: a position of 10000 and a mapMenuPosition of 12000 give |10000 - 8604| =
            // 1396, which is inside both the show range and the load range.
            if(Math.Abs(position - (20604 - SaveManager.save.mapMenuPosition)) < 4000) {
                image.enabled = true;
            } else {
                image.enabled = false;
            }
        } else {
            // isLoading is raised before the range test and dropped when out of range. Once a load
            // starts, it stays raised until LoadImage ends, and the return above skips visibility
            // until then.
            isLoading = true;
            
            if (Math.Abs(position - (20604 - SaveManager.save.mapMenuPosition)) < delta) {
                isLoaded = true;
                StartCoroutine(LoadImage());
            } else {
                isLoading = false;
            }
        }
    }

    IEnumerator LoadImage() {
        ResourceRequest resource = Resources.LoadAsync<Sprite>(path);
        // The do-while waits at least one frame, even when the request finishes at once.
        do {
            yield return null;
        } while(!resource.isDone);
        image.sprite = (Sprite)resource.asset;
        image.color = Color.white;

        isLoading = false;
    }
}
