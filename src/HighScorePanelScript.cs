/*
 * Reads saved scores and level progress from PlayerPrefs, writes three of them into labels, shows
 * black stars for standard-mode levels not yet reached, then hides the panel itself. Missing keys
 * read as 0. All of this runs once in Start, so the labels show PlayerPrefs as they were at that
 * moment.
 */
using UnityEngine;

public class HighScorePanelScript : MonoBehaviour {

	private int highScoreStandardMod;
	private int highScoreSpreeMod;
	/// <summary>
	/// Only used to pick which black stars show; it has no label of its own.
	/// </summary>
	private int maxLevelStandardMod;
	private int maxLevelSpreeMod;
	
	
	public GameObject highScoreStandardModGO;
	public GameObject highScoreSpreeModGO;
	public GameObject maxLevelSpreeModGO;
	
	private UILabel highScoreStandardModLbl;
	private UILabel highScoreSpreeModLbl;
	private UILabel maxLevelSpreeModLbl;
	
	
	public GameObject blackStar1; 
	public GameObject blackStar2; 
	public GameObject blackStar3; 
	public GameObject blackStar4; 
	public GameObject blackStar5;
	
	
	void Start () {
		highScoreStandardMod = PlayerPrefs.GetInt ("HighScore");
		highScoreSpreeMod = PlayerPrefs.GetInt ("HighScoreSpreeMode");
		maxLevelStandardMod = PlayerPrefs.GetInt ("MaxLevel");
		maxLevelSpreeMod = PlayerPrefs.GetInt ("MaxLevelSpreeMode");
		
		highScoreStandardModLbl = highScoreStandardModGO.GetComponent<UILabel> ();
		highScoreSpreeModLbl = highScoreSpreeModGO.GetComponent<UILabel> ();
		maxLevelSpreeModLbl = maxLevelSpreeModGO.GetComponent<UILabel> ();
		
		highScoreStandardModLbl.text = highScoreStandardMod.ToString ();
		highScoreSpreeModLbl.text = highScoreSpreeMod.ToString ();
		// The spree level is shown out of 12, so a stored 7 becomes "7/12".
		maxLevelSpreeModLbl.text = maxLevelSpreeMod.ToString () + "/12";


		// Each level reached hides one more black star from the left: level 3 hides stars 1 to 3
		// and keeps 4 and 5 shown. Values outside 0 to 5 match no branch, so the stars keep
		// whatever state the scene gave them.
		if (maxLevelStandardMod == 0) {
			NGUITools.SetActive (blackStar1, true);
			NGUITools.SetActive (blackStar2, true);
			NGUITools.SetActive (blackStar3, true);
			NGUITools.SetActive (blackStar4, true);
			NGUITools.SetActive (blackStar5, true);
		} else if (maxLevelStandardMod == 1) {
			NGUITools.SetActive (blackStar1, false);
			NGUITools.SetActive (blackStar2, true);
			NGUITools.SetActive (blackStar3, true);
			NGUITools.SetActive (blackStar4, true);
			NGUITools.SetActive (blackStar5, true);
		} else if (maxLevelStandardMod == 2) {
			NGUITools.SetActive (blackStar1, false);
			NGUITools.SetActive (blackStar2, false);
			NGUITools.SetActive (blackStar3, true);
			NGUITools.SetActive (blackStar4, true);
			NGUITools.SetActive (blackStar5, true);
		} else if (maxLevelStandardMod == 3) {
			NGUITools.SetActive (blackStar1, false);
			NGUITools.SetActive (blackStar2, false);
			NGUITools.SetActive (blackStar3, false);
			NGUITools.SetActive (blackStar4, true);
			NGUITools.SetActive (blackStar5, true);
		} else if (maxLevelStandardMod == 4) {
			NGUITools.SetActive (blackStar1, false);
			NGUITools.SetActive (blackStar2, false);
			NGUITools.SetActive (blackStar3, false);
			NGUITools.SetActive (blackStar4, false);
			NGUITools.SetActive (blackStar5, true);
		} else if (maxLevelStandardMod == 5) {
			NGUITools.SetActive (blackStar1, false);
			NGUITools.SetActive (blackStar2, false);
			NGUITools.SetActive (blackStar3, false);
			NGUITools.SetActive (blackStar4, false);
			NGUITools.SetActive (blackStar5, false);
		}


		// Because the panel deactivates itself here, Start only runs if the panel begins active;
		// when it is shown again later, the labels keep the values filled in now.
		NGUITools.SetActive (this.gameObject, false);
	}
	

}
