/*
 * Builds an end-of-round results screen in English or Russian. Start runs RezNew, which first
 * messages UI_Countroll, locks two buttons for 1.2 seconds, and reads the round's counts from
 * PlayerPrefs. It then works out hit and miss percentages, letters per second and a score. The
 * score is saved as "Scorei" and raises "Record" when beaten. The "TL" preference picks which set
 * of Text fields is filled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Results : MonoBehaviour {

	/// <summary>
	/// Fields ending in E are filled only when "TL" is 0, and those ending in R only when it is 1.
	/// </summary>
	public Text rightlE;
	public Text wronglE;
	public Text wordsE;
	public Text timeE;
	public Text temppE;
	public Text scoreE;

	public Text rightlR;
	public Text wronglR;
	public Text wordsR;
	public Text timeR;
	public Text temppR;
	public Text scoreR;

	public Text YouCanE;
	public Text YouCanR;

	/// <summary>
	/// Raw counts are copied from PlayerPrefs on each RezNew call, and scorei is derived from them.
	/// </summary>
	public int rightli;
	public int wrongli;
	public int wordsi;
	public int timei;
	public int scorei;

	public int perRi;
	public int perWi;
	public int summ;
	public int razn;

	public float pers;
	public float perRf;
	public float perWf;

	public float temppf;
	public float temppff;

	/// <summary>
	/// These buttons stay non-interactable until Interact re-enables them.
	/// </summary>
	public Button fff;
	public Button sss;

	public GameObject UI_Countroll;

	// Use this for initialization
	void Start () {

		RezNew ();

	}
		void RezNew ()
		{
		
	// SendMessage runs the "Stats" methods on that object synchronously, so whatever they do
	// finishes before the preference reads below.
	UI_Countroll.SendMessage("Stats");

		fff.interactable = false;
		sss.interactable = false;

		StartCoroutine (Interact());


		perRi = 0;
		perWi = 0;
		summ = 0;
		razn = 0;

		// "Time" 0 maps to 60 seconds and 1 to 30. Any other value leaves "Timei" as already
		// stored.
		if (PlayerPrefs.GetInt("Time") == 0) {
			PlayerPrefs.SetInt ("Timei", 60);
			PlayerPrefs.Save ();
		}

		if (PlayerPrefs.GetInt("Time") == 1) {
			PlayerPrefs.SetInt ("Timei", 30);
			PlayerPrefs.Save ();
		}
			
		rightli = PlayerPrefs.GetInt ("Rightli");
		wrongli = PlayerPrefs.GetInt ("Wrongli");
		wordsi = PlayerPrefs.GetInt ("Wordsi");
		timei = PlayerPrefs.GetInt ("Timei");

		summ = rightli + wrongli;

		// pers is the percent weight of one answer, and 0 when there are no answers, which avoids
		// dividing by zero. With 3 right and 1 wrong, pers is 25, so perRf is 75 and perWf is 25.
		pers = summ > 0 ? 100f / summ : 0f;

		perWf = pers * wrongli;
		perRf = pers * rightli;

		// Mathf.RoundToInt sends .5 to the even integer, so 12.5 shows as 12.
		perWi = Mathf.RoundToInt (perWf);
		perRi = Mathf.RoundToInt (perRf);

		razn = rightli - wrongli;

		temppf = ((float)rightli / (float)timei);
		// Casting to int cuts the value to two decimals rather than rounding it. For 37 right in
		// 60 seconds, 0.6166 becomes 61, which shows as 0.61.
		float temppRound = (int)(temppf * 100f) / 100f;

		// Clamping keeps the score at zero or above. For 8 right and 3 wrong, razn is 5 and the
		// score is 50, while 5 right and 7 wrong scores 0.
		if (razn <= 0) {
			razn = 0;
		}

		scorei = razn * 10;

		PlayerPrefs.SetInt ("Scorei", scorei);
		PlayerPrefs.Save ();

		// The record only ever rises, and a lower score leaves it unchanged.
		if (PlayerPrefs.GetInt("Record") < scorei) {
			PlayerPrefs.SetInt ("Record", scorei);
			PlayerPrefs.Save ();
		}


		if (PlayerPrefs.GetInt ("TL") == 0) {

			YouCanE.text = PlayerPrefs.GetString ("YouCanEng");

			rightlE.text = rightli + " ≈ " + perRi + " %";
			wronglE.text = wrongli + " ≈ " + perWi + " %";

			// Counts below 2, including 0, take the singular label.
			if (wordsi < 2) {
				wordsE.text = wordsi + " Word";
			}

			if (wordsi > 1) {
				wordsE.text = wordsi + " Words";
			}

			timeE.text = timei + " Seconds";
			temppE.text = temppRound + " Letters";
			scoreE.text = scorei + " Score";

		}

		if (PlayerPrefs.GetInt ("TL") == 1) {

			YouCanR.text = PlayerPrefs.GetString ("YouCanRu");

			rightlR.text = rightli + " ≈ " + perRi + " %";
			wronglR.text = wrongli + " ≈ " + perWi + " %";

			// Each count from 0 to 59 gets the Russian noun form by its last digits. A last digit
			// of 1 (except 11) takes "Слово", 2 to 4 (except 12 to 14) take "Слова", and the rest
			// take "Слов". A negative count matches no branch and leaves the text as it was.
			if (wordsi == 0) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 1) {
				wordsR.text = wordsi + " Слово";
			}

			if (wordsi == 2) {
				wordsR.text = wordsi + " Слова";
			}


			if (wordsi == 3) {
				wordsR.text = wordsi + " Слова";
			}

			if (wordsi == 4) {
				wordsR.text = wordsi + " Слова";
			}

			if (wordsi == 5) {
				wordsR.text = wordsi + " Слов";
			}


			if (wordsi == 6) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 7) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 8) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 9) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 10) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 11) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 12) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 13) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 14) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 15) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 16) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 17) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 18) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 19) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 20) {
				wordsR.text = wordsi + " Слов";
			}


			if (wordsi == 21) {
				wordsR.text = wordsi + " Слово";
				}

			if (wordsi == 22) {
				wordsR.text = wordsi + " Слова";
			}
			
			if (wordsi == 23) {
				wordsR.text = wordsi + " Слова";
			}

			if (wordsi == 24) {
				wordsR.text = wordsi + " Слова";
			}

			if (wordsi == 25) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 26) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 27) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 28) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 29) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 30) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 31) {
				wordsR.text = wordsi + " Слово";
			}

			if (wordsi == 32) {
				wordsR.text = wordsi + " Слова";
			}

			if (wordsi == 33) {
				wordsR.text = wordsi + " Слова";
			}

			if (wordsi == 34) {
				wordsR.text = wordsi + " Слова";
			}

			if (wordsi == 35) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 36) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 37) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 38) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 39) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 40) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 41) {
				wordsR.text = wordsi + " Слово";
			}

			if (wordsi == 42) {
				wordsR.text = wordsi + " Слова";
			}

			if (wordsi == 43) {
				wordsR.text = wordsi + " Слова";
			}

			if (wordsi == 44) {
				wordsR.text = wordsi + " Слова";
			}

			if (wordsi == 45) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 46) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 47) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 48) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 49) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 50) {
				wordsR.text = wordsi + " Слов";
			}


			if (wordsi == 51) {
				wordsR.text = wordsi + " Слово";
			}

			if (wordsi == 52) {
				wordsR.text = wordsi + " Слова";
			}

			if (wordsi == 53) {
				wordsR.text = wordsi + " Слова";
			}

			if (wordsi == 54) {
				wordsR.text = wordsi + " Слова";
			}

			if (wordsi == 55) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 56) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 57) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 58) {
				wordsR.text = wordsi + " Слов";
			}

			if (wordsi == 59) {
				wordsR.text = wordsi + " Слов";
			}

			// From 60 up, the form follows the same rule on the last digits.
			if (wordsi >= 60) {
				// For 63 this gives "Слова", for 71 "Слово", and for 112, since 112 % 100 is 12,
				// "Слов".
				wordsR.text = wordsi + (wordsi % 10 == 1 && wordsi % 100 != 11 ? " Слово" : wordsi % 10 >= 2 && wordsi % 10 <= 4 && (wordsi % 100 < 12 || wordsi % 100 > 14) ? " Слова" : " Слов");
			}


			// These three labels use one fixed word form whatever the number is.
			timeR.text = timei + " Секунд";
			temppR.text = temppRound + " Букв";
			scoreR.text = scorei + " Очков";

		}

	}

	IEnumerator Interact() {
		// WaitForSeconds counts scaled time, so if Time.timeScale is 0 the buttons stay locked.
		yield return new WaitForSeconds (1.2f);
		fff.interactable = true;
		sss.interactable = true;
	}

}
