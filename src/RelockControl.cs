/*
 * Drives a map-menu button tied to the last unlocked fase and scrolls the content back to it when
 * pressed. GetNumber waits for the save to load, reads that fase's button position and sets
 * gotNumber. Update waits for gotNumber before firing the On and Off animator triggers as the
 * content moves more or less than 2000 units from that position, flipping the vertical scale by
 * side. RelockScreen runs RelockScreenIE one at a time: it disables input, lets the scroll
 * momentum run out, moves toward the saved position, then restores input.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Collections;

public class RelockControl : MonoBehaviour {
	public double lastUnlockedPosition;

	public Animator anim;

	public RectTransform rect;

	public GraphicRaycaster scrollCanvas, topCanvas;

	public ScrollRect scrollRect;

	bool gotNumber, running;

	bool on = true;
	// Use this for initialization
	void Start() {
		StartCoroutine(GetNumber());
	}
	
	// Update is called once per frame
	void Update() {
		if(!gotNumber) {
			return;
		}

		if(on) {
			if(System.Math.Abs(rect.localPosition.y - lastUnlockedPosition) < 2000) {
				anim.SetTrigger("Off");
				on = false;
			}
		} else {
			if(System.Math.Abs(rect.localPosition.y - lastUnlockedPosition) > 2000) {
				anim.SetTrigger("On");
				on = true;

				if(rect.localPosition.y > lastUnlockedPosition) {
					transform.localScale = new Vector3(1f, 1f, 1f);
				} else {
					transform.localScale = new Vector3(1f, -1f, 1f);
				}
			}
		}
	}

	IEnumerator GetNumber() {
		do {
			yield return null;
		} while(!GeneralManager.loadedSave);

		yield return new WaitForSeconds(0.5f);

		int lastUnlockedButton = -1;
		int lastUnlockedFase = 0;

		for(int i = 0; i < SaveManager.save.fases.Count; i++) {
			// Keeps the highest index that is unlocked with a score of -1, and stays 0 when none
			// matches.
			if(!SaveManager.save.fases[i].locked && SaveManager.save.fases[i].score == -1 && i > lastUnlockedFase) {
				lastUnlockedFase = i;
			}
		}

		for(int i = 0; i < GeneralManager.mapMenuButtons.Count; i++) {
			// Buttons are matched by their number field, not by list index, and the last match
			// wins.
			if(GeneralManager.mapMenuButtons[i].GetComponent<RenreVex.UI.MapMenu.MapButtons>().number == lastUnlockedFase) {
				lastUnlockedButton = i;
			}
		}

		lastUnlockedPosition = GeneralManager.mapMenuButtons[lastUnlockedButton].GetComponent<RenreVex.UI.MapMenu.MapButtons>().position;

		if(System.Math.Abs(rect.localPosition.y - lastUnlockedPosition) > 2000) {
			on = true;
            if(rect.localPosition.y > lastUnlockedPosition) {
				transform.localScale = new Vector3(1f, 1f, 1f);
			} else {
				transform.localScale = new Vector3(1f, -1f, 1f);
			}
        }

		gotNumber = true;
	}

	public void RelockScreen() {
		if(running) {
			return;
		}

		running = true;

		StartCoroutine(RelockScreenIE());
	}

	public IEnumerator RelockScreenIE() {
		double frame0 = rect.localPosition.y;

		yield return null;

		// One frame of movement measures the momentum still carried by the scroll, which the loops
		// below run off.
		double frameDelta = rect.localPosition.y - frame0;

		scrollCanvas.enabled = false;
		topCanvas.enabled = false;
		GetComponent<Button>().interactable = false;
		scrollRect.enabled = false;

		if(frameDelta > 0) {
			do {
				// The step shrinks by 100 units per second and snaps to 0 below 10; a step of 50
				// at 60 fps loses about 1.7 per frame, ending after about 24 frames.
				frameDelta -= 100.0f * Time.deltaTime;

				if(frameDelta < 10) {
					frameDelta = 0;
				}

				rect.localPosition = new Vector3(rect.localPosition.x, (float)(rect.localPosition.y + frameDelta), rect.localPosition.z);

				yield return null;
			} while(frameDelta > 0);
		} else {
			do {
				frameDelta += 100.0f * Time.deltaTime;

				if(frameDelta > -10) {
					frameDelta = 0;
				}

				rect.localPosition = new Vector3(rect.localPosition.x, (float)(rect.localPosition.y + frameDelta), rect.localPosition.z);

				yield return null;
			} while(frameDelta < 0);
		}

		double frame1 = rect.localPosition.y;

		double frameDifference = lastUnlockedPosition - frame1;

		double cumulativeDifference = 0;

		if(frameDifference > 0) {
			do {
				// Advances 10000 units per second toward the target, and positions at or past
				// 20640 are not written while the counter still grows, so the loop always ends.
				cumulativeDifference += 10000f * Time.deltaTime;
		
				if((frame1 + cumulativeDifference) < 20640) {
					rect.localPosition = new Vector3(rect.localPosition.x, (float)(frame1 + cumulativeDifference), rect.localPosition.z);
				}

				yield return null;
			} while(cumulativeDifference < frameDifference);
		} else {
			do {
				cumulativeDifference -= 10000f * Time.deltaTime;
		
				if((frame1 + cumulativeDifference) > -20640) {
					rect.localPosition = new Vector3(rect.localPosition.x, (float)(frame1 + cumulativeDifference), rect.localPosition.z);
				}

				yield return null;
			} while(cumulativeDifference > frameDifference);
		}

		scrollCanvas.enabled = true;
		topCanvas.enabled = true;
		GetComponent<Button>().interactable = true;
		scrollRect.enabled = true;

		running = false;
	}
}
