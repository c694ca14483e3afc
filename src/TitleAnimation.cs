/*
 * Times the title animation: 8.8 s after Start the intro object is destroyed, and 0.1 s later the
 * loop object is switched on.
 */
using UnityEngine;

public class TitleAnimation : MonoBehaviour {

	public GameObject startAnime;
	public GameObject loopAnime;

	// Use this for initialization
	void Start () {
		Invoke ("startAnimeDelete",8.8f);

	}

	void startAnimeDelete(){

		Destroy(startAnime);
		Invoke("loopAnimeOn",0.1f);
	}

	void loopAnimeOn(){

		loopAnime.SetActive (true);
	}
}
