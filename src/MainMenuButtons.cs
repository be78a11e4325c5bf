/*
 * Menu button handlers that each wait 0.6 seconds through Invoke before loading a game scene,
 * opening a store link or quitting.
 */
using UnityEngine;


public class MainMenuButtons : MonoBehaviour
{

		public void StartMainModGame ()
		{

				Invoke ("StartNewGame", 0.6f);

		}

		void StartNewGame ()
		{
				// The scene name has to match a scene in the build settings.
				Application.LoadLevel ("Game");	
		}

		public void StartSpreeModGame ()
		{
				
				Invoke ("StartSpreeGame", 0.6f);
				
		}
		
		void StartSpreeGame ()
		{
				Application.LoadLevel ("SpreeModGame");	
		}

	public void RateGame ()
	{
		
		Invoke ("RateUsLink", 0.6f);
		
	}
	
	void RateUsLink ()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.arcadebasketball");
	}

	public void MoreGame ()
	{
		
		Invoke ("MoreGameLink", 0.6f);
		
	}
	
	void MoreGameLink ()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games+Studio");
	}

		public void QuitGame ()
		{

				Invoke ("Quit", 0.6f);

		}

		void Quit ()
		{
				// Application.Quit has no effect when running in the editor.
				Application.Quit ();
		}

}
