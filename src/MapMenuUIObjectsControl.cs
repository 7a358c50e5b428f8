/*
 * Shows or hides each registered UI object by how far it lies from a reference derived from the
 * saved map menu position. ControlledUpdate reads the static instance, so Awake must run first.
 */
using UnityEngine;
using UnityEngine.UI;

using RenreVex.UI.MapMenu;

[System.Serializable]
public class UIObject {
	public GameObject gameobject;
	public float position;
	public float delta;
}

public class MapMenuUIObjectsControl : MonoBehaviour {
	public static MapMenuUIObjectsControl instance;

	public System.Collections.Generic.List<UIObject> UIObj = new System.Collections.Generic.List<UIObject>();

	void Awake() {
		instance = this;
	}

	public static void ControlledUpdate() {
		for(int i = 0; i < instance.UIObj.Count; i++) {
			// Example: a mapMenuPosition of 600 gives 20004, so an object at 20100 with delta 150
			// is 96 away and stays active.
			if(System.Math.Abs(instance.UIObj[i].position - (20604 - SaveManager.save.mapMenuPosition)) < instance.UIObj[i].delta) {
				instance.UIObj[i].gameobject.SetActive(true);
			} else {
				instance.UIObj[i].gameobject.SetActive(false);
			}
		}
	}
}
