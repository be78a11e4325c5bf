/*
 * Keeps its object alive across scene loads; the static flag is shared by every instance.
 */
using UnityEngine;

public class GooglePlayServicesController : MonoBehaviour {

	public static bool isConnectionStartOnce = false;

	void Awake () {
		DontDestroyOnLoad(gameObject);
	}
}
