// Stand-in for NGUI, the widget kit the game draws with: widgets keep what the scripts set; nothing is drawn.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public string spriteName = "";
}

public class UIProgressBar : MonoBehaviour {
	float current;

	// Kept between 0 and 1.
	public float value { get => current; set => current = Math.Clamp(value, 0f, 1f); }
}

public static class NGUITools {
	// A copy of the prefab under the parent, started like any new object.
	public static GameObject AddChild(GameObject parent, GameObject prefab) {
		GameObject copy = new GameObject(prefab.name, parent.transform);
		foreach (Component component in prefab.components) {
			if (component != prefab.transform) {
				copy.Add((Component)component.Copy());
			}
		}
		return copy;
	}
}
