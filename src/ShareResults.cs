using UnityEngine;
using System.Collections;


public class ShareResults : MonoBehaviour
{

	private string subject;
	/// <summary>
	/// Sent as EXTRA_TEXT, so the store link is shared while the score line goes in EXTRA_SUBJECT.
	/// </summary>
	private string body = "https://play.google.com/store/apps/details?id=com.VelbeRio.SpeedTyping";
	public int Score;



	/// <summary>
	/// Shares the last score, saved under "Scorei".
	/// </summary>
	public void OnAndroidTextSharingClick()
	{
		Score = PlayerPrefs.GetInt ("Scorei");
		// TL 1 picks Russian and 0 English; any other value leaves subject as it was, which is
		// null before the first share.
		if (PlayerPrefs.GetInt("TL") == 1) {
				
						subject = "Я набрал: " + Score + " Очков. Сможешь набрать больше? #Скорость_Набора_Текста_Allalor";
				}
		if (PlayerPrefs.GetInt("TL") == 0) {
			subject = "I got: " + Score + " Points. Can you get more? #Speed_Typing_Test_Allalor";
		}
		StartCoroutine(ShareAndroidText());
	}

	/// <summary>
	/// Shares the best score, saved under "Record".
	/// </summary>
	public void OnAndroidTextSharingClickRecord()
	{
		Score = PlayerPrefs.GetInt ("Record");
		if (PlayerPrefs.GetInt("TL") == 1) {
			
			subject = "Мой Рекорд: " + Score + " Очков. Сможешь набрать больше? #Скорость_Набора_Текста_Allalor";
		}
		if (PlayerPrefs.GetInt("TL") == 0) {
			subject =  "My HighScore: " + Score + " Points. Can you get more? #Speed_Typing_Test_Allalor";
		}
		StartCoroutine(ShareAndroidText());
	}


	private IEnumerator ShareAndroidText()
	{

		// The intent is built and started only after the current frame has finished.
		yield return new WaitForEndOfFrame();
		//First create a Intent object: for this we need to create an AndroidJavaClass object. 
		//Once we get a reference to the intent class we can then create an intentObject.
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

		//call setAction with ACTION_SEND parameter on the intentObject
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

		//Once we set the action, we need to prepare the data that needs to be shared and call setType to set the MIME type.
		//setType accepts a string as parameter.
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");

		//Now call putExtra to add the subject and text extras.
		//putExtra accepts two parameters: String key and String value.
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

		//Now that everything is prepared, use the currentActivity to get to startActivity method. To call startActivity
		//you need to pass along a reference to intent object, so the system can take care of firing the intent as needed.
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		// The chooser makes Android show its share menu titled "Share Via".
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
		currentActivity.Call("startActivity", jChooser);
	}
	



}
