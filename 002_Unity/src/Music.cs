using UnityEngine;

public class Music : MonoBehaviour {
	public AudioClip[] songs;
	private GameObject[] musicObject;
	public bool mmm;
	public int sss;
	// Use this for initialization
	void Start () {
		var  source = this.GetComponent<AudioSource>();
		if (PlayerPrefs.GetInt ("Music") == 0){

			mmm = true;

			// The integer overload excludes the upper bound, so sss is 0 to 5 and songs needs at
			// least six clips.
			sss = Random.Range(0,6);
			source.clip = songs[sss];


		}
		if (PlayerPrefs.GetInt ("Music") == 1) {

			mmm = false;

		}

		musicObject = GameObject.FindGameObjectsWithTag ("GameMusic");
		if (musicObject.Length == 1) {
			if (mmm) {
				GetComponent<AudioSource> ().Play ();
			}
		} 
		else {
			// Only the first tagged object found is kept; every later one is destroyed.
			for (var i = 1; i<musicObject.Length; i++)
				Destroy(musicObject[i]);
		}
	}

	void Awake() {
		DontDestroyOnLoad(gameObject);

	}

	// Update is called once per frame
	void Update () {
		// Read every frame, so a changed setting pauses or resumes the track at once.
		if (PlayerPrefs.GetInt ("Music") == 0) {
						mmm = true;

						GetComponent<AudioSource> ().UnPause ();
				}
		if (PlayerPrefs.GetInt ("Music") == 1) {

						mmm = false;

						GetComponent<AudioSource> ().Pause ();
				}
	}
}
