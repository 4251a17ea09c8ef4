using UnityEngine;
using System.Collections;

/// <summary>
/// Resets the score and starts this object's audio half a second after the scene loads.
/// </summary>
public class WaitAudio : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Resets the score just as MainStart does.
		PlayerPrefs.SetInt ("score", 0);
		StartCoroutine(Go(0.5f));
	}

	private IEnumerator Go(float delay){
		yield return new WaitForSeconds(delay);
		GetComponent<AudioSource> ().Play ();		
	}

	// Update is called once per frame
	void Update () {
	}
}
