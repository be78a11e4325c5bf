/*
 * Opens the game's store page with the system's URL handler.
 */
using UnityEngine;

public class GoToGamePageBtn : MonoBehaviour {

	public void GoToGamePage () {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.studiogame");
	}
}
