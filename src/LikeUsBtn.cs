/*
 * Sets this object's label to a request for a review: Ukrainian or Russian text when the system
 * language matches, English for every other language.
 */
using UnityEngine;

public class LikeUsBtn : MonoBehaviour {

	private string text;
	private string ruText = "Дорогой друг! Я прошу тебя поддержать наш бесплатный проект. Если тебе понравилась наша игра, оставь о ней положительный отзыв. Ты поможешь сделать эту игру более интересной и увлекательной.";
	private string enText = "Dear friend! I ask you to support our free project. Please leave a positive review about it or just like it If you like our game. You will help to make this game more interesting and exciting. Thanks!!!";
	private string ukrText = "Любий друже! Це вітчизняний безкоштовний ігровий проект. Я прошу тебе підтримати його. Якщо тобі сподобалась ця гра, будь-ласка залиш добрий відгук про неї або просто лайкни. Цим ти допоможеш зробити цю та багато інших вітчизняних ігор ще кращими. Дякую!";

	void Start () {
		if (Application.systemLanguage == SystemLanguage.Ukrainian) {
			text = ukrText;
		} else if (Application.systemLanguage == SystemLanguage.Russian) {
			text = ruText;
		} else {
			text = enText;
		}

		// This runs once in Start, so a language change during play is not picked up; the object
		// must carry a UILabel.
		gameObject.GetComponent<UILabel>().text = text;
	}
}
