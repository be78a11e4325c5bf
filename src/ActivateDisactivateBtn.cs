using UnityEngine;

/// <summary>
/// These are called from button events; targetGO must be assigned before any of them runs.
/// </summary>
public class ActivateDisactivateBtn : MonoBehaviour {

	public GameObject targetGO;


	//  IT'S USED FOR ENABLE/DISABLE ANY NGUI OBJECT
	public void DisactivateGO_NGUI () {

		NGUITools.SetActive(targetGO, false);
	}

	public void ActivateGO_NGUI () {

		NGUITools.SetActive(targetGO, true);
	}


	//  IT'S USED FOR ENABLE/DISABLE ALL ANOTHER OBJECT
	public void DisactivateGO_Native () {
		
		targetGO.SetActive (false);
	}
	
	public void ActivateGO_Native () {
		
		targetGO.SetActive (true);
	}
}
