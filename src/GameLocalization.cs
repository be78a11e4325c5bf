/*
 * Picks the label language once, at scene start, from the device's system language. Each label
 * exists twice in the scene, as a Latin-script object and a Cyrillic-script object. SetLanguage
 * calls one per-language method, which hides both sets, shows its script's set and fills that
 * script's private string fields. SetLanguage then calls SetValuesLatin or SetValuesCirilic to
 * copy those strings into each object's UILabel. The per-language method has to run first, because
 * the string fields stay null until one of them fills them.
 */
using UnityEngine;

public class GameLocalization : MonoBehaviour {

	//Label objects
	public GameObject pausedLblLatin; 
	public GameObject continueLblLatin;
	public GameObject restartLblLatin;
	public GameObject mainMenuLblLatin;

	public GameObject goTextLblLatin;
	public GameObject readyTextLblLatin;
	public GameObject nextLevelTextLblLatin;
	public GameObject youScoreLblLatin;
	public GameObject highScoreLblLatin;
	public GameObject totalShotsLblLatin;
	public GameObject basketsLblLatin;
	public GameObject ratioLblLatin;
	public GameObject mainmenuBtnLblLatin;
	public GameObject nexnLevelBtnLblLatin;
	public GameObject playAgainBtnLblLatin;
	
	/// <summary>
	/// Cyrillic-script twins of the Latin objects above, shown in place of them for Ukrainian,
	/// Russian and Belarusian.
	/// </summary>
	public GameObject pausedLblCirilic; 
	public GameObject continueLblCirilic;
	public GameObject restartLblCirilic;
	public GameObject mainMenuLblCirilic;
	
	public GameObject goTextLblCirilic;
	public GameObject readyTextLblCirilic;
	public GameObject nextLevelTextLblCirilic;
	public GameObject youScoreLblCirilic;
	public GameObject highScoreLblCirilic;
	public GameObject totalShotsLblCirilic;
	public GameObject basketsLblCirilic;
	public GameObject ratioLblCirilic;
	public GameObject mainmenuBtnLblCirilic;
	public GameObject nexnLevelBtnLblCirilic;
	public GameObject playAgainBtnLblCirilic;



	//Label objects values
	private string pausedLblTEXTLatin;
	private string continueLblTEXTLatin;
	private string restartLblTEXTLatin;
	private string mainMenuLblTEXTLatin;
	
	private string goTextLblTEXTLatin;
	private string readyTextLblTEXTLatin;
	private string youScoreLblTEXTLatin;
	private string highScoreLblTEXTLatin;
	private string totalShotsLblTEXTLatin;
	private string basketsLblTEXTLatin;
	private string ratioLblTEXTLatin;
	private string mainmenuBtnLblTEXTLatin;
	private string nexnLevelBtnLblTEXTLatin;
	private string playAgainBtnLblTEXTLatin;
	

	/// <summary>
	/// Cyrillic strings, filled only by RUlanguage or UAlanguage. The Latin strings above are
	/// filled by the other four language methods, and the set of fields that is not chosen stays
	/// null.
	/// </summary>
	private string pausedLblTEXTCirilic;
	private string continueLblTEXTCirilic;
	private string restartLblTEXTCirilic;
	private string mainMenuLblTEXTCirilic;
	
	private string goTextLblTEXTCirilic;
	private string readyTextLblTEXTCirilic;
	private string youScoreLblTEXTCirilic;
	private string highScoreLblTEXTCirilic;
	private string totalShotsLblTEXTCirilic;
	private string basketsLblTEXTCirilic;
	private string ratioLblTEXTCirilic;
	private string mainmenuBtnLblTEXTCirilic;
	private string nexnLevelBtnLblTEXTCirilic;
	private string playAgainBtnLblTEXTCirilic;	
	
	

	/// <summary>
	/// Makes each Latin label object in this list visible, using NGUITools.SetActive on the object
	/// itself. The per-language methods call it only after both sets have been hidden.
	/// </summary>
	public void ActivateLatinText() {
		NGUITools.SetActive (pausedLblLatin, true);
		NGUITools.SetActive (continueLblLatin, true);
		NGUITools.SetActive (restartLblLatin, true);
		NGUITools.SetActive (mainMenuLblLatin, true);
		
		NGUITools.SetActive (readyTextLblLatin, true);
		NGUITools.SetActive (nextLevelTextLblLatin, true);
		NGUITools.SetActive (youScoreLblLatin, true);
		NGUITools.SetActive (highScoreLblLatin, true);
		NGUITools.SetActive (totalShotsLblLatin, true);
		NGUITools.SetActive (basketsLblLatin, true);
		NGUITools.SetActive (ratioLblLatin, true);
		NGUITools.SetActive (mainmenuBtnLblLatin, true);
		NGUITools.SetActive (nexnLevelBtnLblLatin, true);
		NGUITools.SetActive (playAgainBtnLblLatin, true);
	}

	/// <summary>
	/// Hides every Latin label object. Called together with DeactivateCirilicText, it leaves no
	/// label visible before one script's set is shown again.
	/// </summary>
	public void DeactivateLatinText() {
		NGUITools.SetActive (pausedLblLatin, false);
		NGUITools.SetActive (continueLblLatin, false);
		NGUITools.SetActive (restartLblLatin, false);
		NGUITools.SetActive (mainMenuLblLatin, false);
		
		NGUITools.SetActive (goTextLblLatin, false);
		NGUITools.SetActive (readyTextLblLatin, false);
		NGUITools.SetActive (nextLevelTextLblLatin, false);
		NGUITools.SetActive (youScoreLblLatin, false);
		NGUITools.SetActive (highScoreLblLatin, false);
		NGUITools.SetActive (totalShotsLblLatin, false);
		NGUITools.SetActive (basketsLblLatin, false);
		NGUITools.SetActive (ratioLblLatin, false);
		NGUITools.SetActive (mainmenuBtnLblLatin, false);
		NGUITools.SetActive (nexnLevelBtnLblLatin, false);
		NGUITools.SetActive (playAgainBtnLblLatin, false);
	}

	/// <summary>
	/// Cyrillic counterpart of ActivateLatinText, used by RUlanguage and UAlanguage after both sets
	/// are hidden.
	/// </summary>
	public void ActivateCirilicText() {
		NGUITools.SetActive (pausedLblCirilic, true);
		NGUITools.SetActive (continueLblCirilic, true);
		NGUITools.SetActive (restartLblCirilic, true);
		NGUITools.SetActive (mainMenuLblCirilic, true);
		
		NGUITools.SetActive (readyTextLblCirilic, true);
		NGUITools.SetActive (nextLevelTextLblCirilic, true);
		NGUITools.SetActive (youScoreLblCirilic, true);
		NGUITools.SetActive (highScoreLblCirilic, true);
		NGUITools.SetActive (totalShotsLblCirilic, true);
		NGUITools.SetActive (basketsLblCirilic, true);
		NGUITools.SetActive (ratioLblCirilic, true);
		NGUITools.SetActive (mainmenuBtnLblCirilic, true);
		NGUITools.SetActive (nexnLevelBtnLblCirilic, true);
		NGUITools.SetActive (playAgainBtnLblCirilic, true);
	}

	/// <summary>
	/// Hides every Cyrillic label object; each per-language method calls it, even one that then
	/// shows Latin, so whichever set was left active in the scene is cleared.
	/// </summary>
	public void DeactivateCirilicText() {
		NGUITools.SetActive (pausedLblCirilic, false);
		NGUITools.SetActive (continueLblCirilic, false);
		NGUITools.SetActive (restartLblCirilic, false);
		NGUITools.SetActive (mainMenuLblCirilic, false);
		
		NGUITools.SetActive (goTextLblCirilic, false);
		NGUITools.SetActive (readyTextLblCirilic, false);
		NGUITools.SetActive (nextLevelTextLblCirilic, false);
		NGUITools.SetActive (youScoreLblCirilic, false);
		NGUITools.SetActive (highScoreLblCirilic, false);
		NGUITools.SetActive (totalShotsLblCirilic, false);
		NGUITools.SetActive (basketsLblCirilic, false);
		NGUITools.SetActive (ratioLblCirilic, false);
		NGUITools.SetActive (mainmenuBtnLblCirilic, false);
		NGUITools.SetActive (nexnLevelBtnLblCirilic, false);
		NGUITools.SetActive (playAgainBtnLblCirilic, false);
	}




	/// <summary>
	/// Russian strings, also used for Belarusian. Hiding both sets before showing the Cyrillic one
	/// means a Latin set left active in the scene cannot overlap it. The strings set here reach the
	/// screen only when SetValuesCirilic runs afterwards.
	/// </summary>
	private void RUlanguage(){

		DeactivateLatinText();
		DeactivateCirilicText();

		ActivateCirilicText();

		pausedLblTEXTCirilic = "ПАУЗА";
		continueLblTEXTCirilic = "ПРОДОЛЖИТЬ";
		restartLblTEXTCirilic = "НАЧАТЬ ЗАНОВО";
		mainMenuLblTEXTCirilic = "ГЛАВНОЕ МЕНЮ";
		
		goTextLblTEXTCirilic = "СТАРТ!";
		readyTextLblTEXTCirilic = "ВНИМАНИЕ";

		youScoreLblTEXTCirilic = "РЕЗУЛЬТАТ УРОВНЯ:";
		highScoreLblTEXTCirilic = "ЛУЧШИЙ РЕЗУЛЬТАТ:";
		totalShotsLblTEXTCirilic = "БРОСКОВ В УРОВНЕ:";
		basketsLblTEXTCirilic = "ПОПАДАНИЙ В УРОВНЕ:";
		ratioLblTEXTCirilic = "ТОЧНОСТЬ:";
		mainmenuBtnLblTEXTCirilic = "ГЛАВНОЕ МЕНЮ";
		nexnLevelBtnLblTEXTCirilic = "ДАЛЕЕ";
		playAgainBtnLblTEXTCirilic = "ПОВТОРИТЬ";
	}
	/// <summary>
	/// Same steps as RUlanguage but with Ukrainian strings. Both write the same Cyrillic fields, so
	/// only the last one to run decides what SetValuesCirilic copies.
	/// </summary>
	private void UAlanguage(){

		DeactivateLatinText();
		DeactivateCirilicText();

		ActivateCirilicText();

		pausedLblTEXTCirilic = "ПАУЗА";
		continueLblTEXTCirilic = "ПРОДОВЖИТИ";
		restartLblTEXTCirilic = "ПОЧАТИ З ПОЧАТКУ";
		mainMenuLblTEXTCirilic = "ГОЛОВНЕ МЕНЮ";
		
		goTextLblTEXTCirilic = "СТАРТ!";
		readyTextLblTEXTCirilic = "УВАГА";

		youScoreLblTEXTCirilic = "РЕЗУЛЬТАТ РІВНЯ:";
		highScoreLblTEXTCirilic = "КРАЩИЙ РЕЗУЛЬТАТ:";
		totalShotsLblTEXTCirilic = "КИДКІВ У РІВНІ:";
		basketsLblTEXTCirilic = "ВЛУЧЕНЬ У РІВНІ:";
		ratioLblTEXTCirilic = "ВЛУЧНІСТЬ:";
		mainmenuBtnLblTEXTCirilic = "ГОЛОВНЕ МЕНЮ";
		nexnLevelBtnLblTEXTCirilic = "ДАЛІ";
		playAgainBtnLblTEXTCirilic = "ГРАТИ ЩЕ";

	}

	/// <summary>
	/// English strings, also the fallback for any system language that SetLanguage does not list.
	/// It shows the Latin set and fills the Latin fields that SetValuesLatin reads.
	/// </summary>
	private void ENlanguage(){
		
		DeactivateLatinText();
		DeactivateCirilicText();
		
		ActivateLatinText();

		pausedLblTEXTLatin = "PAUSED";
		continueLblTEXTLatin = "CONTINUE";
		restartLblTEXTLatin = "RESTART";
		mainMenuLblTEXTLatin = "MAIN MENU";
		
		goTextLblTEXTLatin = "GO!";
		readyTextLblTEXTLatin = "READY";
		
		youScoreLblTEXTLatin = "YOUR SCORE:";
		highScoreLblTEXTLatin = "BEST SCORE:";
		totalShotsLblTEXTLatin = "TOTAL SHOTS:";
		basketsLblTEXTLatin = "BASKETS:";
		ratioLblTEXTLatin = "RATIO:";
		mainmenuBtnLblTEXTLatin = "MAIN MENU";
		nexnLevelBtnLblTEXTLatin = "NEXT LEVEL";
		playAgainBtnLblTEXTLatin = "PLAY AGAIN";

	}

	/// <summary>
	/// Spanish version of the ENlanguage steps; it writes the same Latin fields, so the display
	/// depends only on which method ran before SetValuesLatin.
	/// </summary>
	private void SPlanguage(){
		
		DeactivateLatinText();
		DeactivateCirilicText();
		
		ActivateLatinText();
	
		pausedLblTEXTLatin = "PAUSA";
		continueLblTEXTLatin = "CONTINUAR";
		restartLblTEXTLatin = "REANUDAR";
		mainMenuLblTEXTLatin = "menu PRINCIPAL";
		
		goTextLblTEXTLatin = "ir!";
		readyTextLblTEXTLatin = "preparado";
		
		youScoreLblTEXTLatin = "SUS RESULTADOS:";
		highScoreLblTEXTLatin = "MEJOR RESULTADO:";
		totalShotsLblTEXTLatin = "SHOOTS TOTALES:";
		basketsLblTEXTLatin = "CESTAS:";
		ratioLblTEXTLatin = "PROPORCION:";
		mainmenuBtnLblTEXTLatin = "MENU PRINCIPAL";
		nexnLevelBtnLblTEXTLatin = "SIGUIENTE NIVEL";
		playAgainBtnLblTEXTLatin = "JUGAR DE NUEVO";
		
	}

	/// <summary>
	/// French version of the ENlanguage steps, writing the shared Latin fields.
	/// </summary>
	private void FRlanguage(){
		
		DeactivateLatinText();
		DeactivateCirilicText();
		
		ActivateLatinText();
		
		pausedLblTEXTLatin = "PAUSE";
		continueLblTEXTLatin = "CONTINUER";
		restartLblTEXTLatin = "REDEMARRAGE";
		mainMenuLblTEXTLatin = "MENU PRINCIPAL";
		
		goTextLblTEXTLatin = "ALLER!";
		readyTextLblTEXTLatin = "PRET";
		
		youScoreLblTEXTLatin = "VOTRE SCORE:";
		highScoreLblTEXTLatin = "MEILLEURE SCORE:";
		totalShotsLblTEXTLatin = "TOTAL DE LANCERS:";
		basketsLblTEXTLatin = "PANIERS:";
		ratioLblTEXTLatin = "RATIO:";
		mainmenuBtnLblTEXTLatin = "MENU PRINCIPAL";
		nexnLevelBtnLblTEXTLatin = "SUIVANT NIVEAU";
		playAgainBtnLblTEXTLatin = "REJOUER";
		
	}

	/// <summary>
	/// German version of the ENlanguage steps, writing the shared Latin fields.
	/// </summary>
	private void GERlanguage(){
		
		DeactivateLatinText();
		DeactivateCirilicText();
		
		ActivateLatinText();
		
		pausedLblTEXTLatin = "PAUSE";
		continueLblTEXTLatin = "VORGEHEN";
		restartLblTEXTLatin = "NEUSTART";
		mainMenuLblTEXTLatin = "Hauptmenu";
		
		goTextLblTEXTLatin = "gehen!";
		readyTextLblTEXTLatin = "bereit";
		
		youScoreLblTEXTLatin = "Ihre Gaste:";
		highScoreLblTEXTLatin = "beste Ergebnis:";
		totalShotsLblTEXTLatin = "GESAMT SCHUSSE:";
		basketsLblTEXTLatin = "Baskets:";
		ratioLblTEXTLatin = "RATIO:";
		mainmenuBtnLblTEXTLatin = "Hauptmenu";
		nexnLevelBtnLblTEXTLatin = "nachste Stufe";
		playAgainBtnLblTEXTLatin = "wieder spielen";
		
	}
	
	/// <summary>
	/// Copies each Cyrillic string field into the UILabel on its matching object, looking the
	/// component up on every call. Every object field here has to be assigned and has to carry a
	/// UILabel, or the assignment throws. If it runs before RUlanguage or UAlanguage, the labels
	/// get null text.
	/// </summary>
	void SetValuesCirilic(){
		pausedLblCirilic.GetComponent<UILabel>().text = pausedLblTEXTCirilic;
		continueLblCirilic.GetComponent<UILabel>().text = continueLblTEXTCirilic;
		restartLblCirilic.GetComponent<UILabel>().text = restartLblTEXTCirilic;
		mainMenuLblCirilic.GetComponent<UILabel>().text = mainMenuLblTEXTCirilic;

		goTextLblCirilic.GetComponent<UILabel>().text = goTextLblTEXTCirilic;
		readyTextLblCirilic.GetComponent<UILabel>().text = readyTextLblTEXTCirilic;
		youScoreLblCirilic.GetComponent<UILabel>().text = youScoreLblTEXTCirilic;
		highScoreLblCirilic.GetComponent<UILabel>().text = highScoreLblTEXTCirilic;
		totalShotsLblCirilic.GetComponent<UILabel>().text = totalShotsLblTEXTCirilic;
		basketsLblCirilic.GetComponent<UILabel>().text = basketsLblTEXTCirilic;
		ratioLblCirilic.GetComponent<UILabel>().text = ratioLblTEXTCirilic;
		mainmenuBtnLblCirilic.GetComponent<UILabel>().text = mainmenuBtnLblTEXTCirilic;
		nexnLevelBtnLblCirilic.GetComponent<UILabel>().text = nexnLevelBtnLblTEXTCirilic;
		playAgainBtnLblCirilic.GetComponent<UILabel>().text = playAgainBtnLblTEXTCirilic;
	}

	/// <summary>
	/// Latin counterpart of SetValuesCirilic. It reads the fields filled by ENlanguage, SPlanguage,
	/// FRlanguage or GERlanguage, and has the same requirement that each object is assigned and has
	/// a UILabel.
	/// </summary>
	void SetValuesLatin(){
		pausedLblLatin.GetComponent<UILabel>().text = pausedLblTEXTLatin;
		continueLblLatin.GetComponent<UILabel>().text = continueLblTEXTLatin;
		restartLblLatin.GetComponent<UILabel>().text = restartLblTEXTLatin;
		mainMenuLblLatin.GetComponent<UILabel>().text = mainMenuLblTEXTLatin;

		goTextLblLatin.GetComponent<UILabel>().text = goTextLblTEXTLatin;
		readyTextLblLatin.GetComponent<UILabel>().text = readyTextLblTEXTLatin;
		youScoreLblLatin.GetComponent<UILabel>().text = youScoreLblTEXTLatin;
		highScoreLblLatin.GetComponent<UILabel>().text = highScoreLblTEXTLatin;
		totalShotsLblLatin.GetComponent<UILabel>().text = totalShotsLblTEXTLatin;
		basketsLblLatin.GetComponent<UILabel>().text = basketsLblTEXTLatin;
		ratioLblLatin.GetComponent<UILabel>().text = ratioLblTEXTLatin;
		mainmenuBtnLblLatin.GetComponent<UILabel>().text = mainmenuBtnLblTEXTLatin;
		nexnLevelBtnLblLatin.GetComponent<UILabel>().text = nexnLevelBtnLblTEXTLatin;
		playAgainBtnLblLatin.GetComponent<UILabel>().text = playAgainBtnLblTEXTLatin;
	}

	/// <summary>
	/// Example: on a device set to Belarusian the second branch matches, so RUlanguage fills the
	/// Cyrillic fields and shows that set, and SetValuesCirilic writes the labels while the Latin
	/// set stays hidden. On a Portuguese device no branch matches, so the else branch shows
	/// English.
	/// </summary>
	private void SetLanguage(){				
		
		if(Application.systemLanguage == SystemLanguage.Ukrainian){
			UAlanguage();
			SetValuesCirilic();
		}else if(Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian){
			RUlanguage();
			SetValuesCirilic();
		}else if(Application.systemLanguage == SystemLanguage.Spanish){
			SPlanguage();
			SetValuesLatin();
		}else if(Application.systemLanguage == SystemLanguage.French){
			FRlanguage();
			SetValuesLatin();
		}else if(Application.systemLanguage == SystemLanguage.German){
			GERlanguage();
			SetValuesLatin();
		}else{
			ENlanguage();
			SetValuesLatin();
		}
	}

	/// <summary>
	/// The language is chosen once per scene load. SetLanguage is private and is called only here,
	/// so a change to the system language while the scene is open does not update the labels.
	/// </summary>
	void Start () {
		SetLanguage();
	}
}
