using UnityEngine;

public class Music : MonoBehaviour {
	public AudioClip[] songs;
	private GameObject[] musicObject;
	public bool mmm;
	public int sss;
	// Use this for initialization
	void Start () {
		var  source = this.GetComponent<AudioSource>();
		// The integer overload excludes the upper bound, so sss is 0 to 5 and songs needs at
		// least six clips. A clip is picked with music off too, so turning it on has one to play.
		sss = Random.Range(0,6);
		source.clip = songs[sss];
		if (PlayerPrefs.GetInt ("Music") == 0){

			mmm = true;


		}
		if (PlayerPrefs.GetInt ("Music") == 1) {

			mmm = false;

		}

		musicObject = GameObject.FindGameObjectsWithTag ("GameMusic");
		if (musicObject.Length == 1) {
			// With music off the track is started paused, so that Update's UnPause can resume it.
			GetComponent<AudioSource> ().Play ();
			if (!mmm) {
				GetComponent<AudioSource> ().Pause ();
			}
		} 
		else {
			// The object kept from an earlier load plays on; this newer one removes itself.
			Destroy(gameObject);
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
