// Stand-in for the NGUI UI kit: widgets, labels, tweens and the helper calls the scripts use.
using UnityEngine;

public static class NGUITools {

	/// <summary>Shows or hides an object; its children follow it.</summary>
	public static void SetActive (GameObject go, bool state) {
		go.SetActive (state);
	}

	/// <summary>A copy of the prefab placed under the parent, keeping the prefab's local placement.</summary>
	public static GameObject AddChild (GameObject parent, GameObject prefab) {
		GameObject child = (GameObject)Object.Instantiate (prefab);
		child.transform.parent = parent.transform;
		return child;
	}

	public static void Destroy (Object obj) {
		Object.Destroy (obj);
	}
}

public class UIWidget : MonoBehaviour {
	public int height;
	public Color color = new Color (1, 1, 1, 1);
}

public class UILabel : UIWidget {
	public string text = "";
}

/// <summary>
/// An enabled tween moves its factor toward its end in unscaled time and switches itself off there,
/// ending exactly on the end value.
/// </summary>
public abstract class UITweener : MonoBehaviour {
	public float duration = 1;
	float factor, direction = 1;

	public void Play (bool forward) {
		direction = forward ? 1 : -1;
		enabled = true;
		Update ();
	}

	void Update () {
		factor = Mathf.Clamp01 (factor + direction * Engine.frame / System.Math.Max (duration, 1e-6f));
		Sample (factor);
		if (factor == (direction > 0 ? 1 : 0)) enabled = false;
	}

	protected abstract void Sample (float f);
}

public class TweenPosition : UITweener {
	public Vector3 from, to;

	protected override void Sample (float f) {
		transform.localPosition = f == 1 ? to : f == 0 ? from : Vector3.Lerp (from, to, f);
	}
}

public class TweenScale : UITweener {
	public Vector3 from, to = Vector3.one;

	protected override void Sample (float f) {
		transform.localScale = f == 1 ? to : f == 0 ? from : Vector3.Lerp (from, to, f);
	}
}

/// <summary>Plays the tweens on its own object, forward or back from where they stand.</summary>
public class UIPlayTween : MonoBehaviour {

	public void Play (bool forward) {
		foreach (UITweener tween in gameObject.GetComponents<UITweener> ()) tween.Play (forward);
	}
}
