/*
 * Runs the title scene: Start zeroes the "score" preference and starts Intro, which shows timed
 * intro texts and then reveals the menu objects, ui and a software cursor. A double-click in
 * Update jumps to that same end state, stopping Intro and swapping sounds. charged records that
 * the menu is showing, so the jump happens at most once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainStart : MonoBehaviour {
	public bool charged;
	public Texture2D cursor;
	public GameObject ui;
	/// <summary>
	/// Level time of the first click of a possible double-click; 0 means none is pending.
	/// </summary>
	private float time;
	
	// Use this for initialization
	void Start () {
		charged = false;
		PlayerPrefs.SetInt ("score", 0);
		// Started by name so that StopCoroutine("Intro") in Update can stop it.
		StartCoroutine ("Intro", 2.0f);
	}
	
	// Update is called once per frame
	void Update () {
		Screen.showCursor = true;
		if (Input.GetMouseButtonDown (0)) {
			// A first click stores its time, and a second within 1.2 s jumps to the menu unless
			// charged; otherwise the second click clears time. E.g. clicks at 3.0 and 3.8 s jump,
			// while at 3.0 and 4.4 s the second resets time and the next click starts over.
			if (time == 0)
				time = Time.timeSinceLevelLoad;
			else if (Time.timeSinceLevelLoad - time < 1.2f && !charged) {
				charged = true;
				ui.SetActive(true);
				GameObject.Find ("root_Adam").transform.FindChild ("Adam").gameObject.SetActive (true);
				GameObject.Find ("root_Dieu").transform.FindChild ("Dieu").gameObject.SetActive (true);
				GameObject.Find ("root_Hand").transform.FindChild ("Fond").gameObject.SetActive (true);
				GameObject.Find ("root_Hand").transform.FindChild ("Text_HowTo").gameObject.SetActive (true);
				GameObject.Find ("root_Hand").transform.FindChild ("Text_press").gameObject.SetActive (true);
				GameObject.Find ("root_IAMGOD").transform.FindChild ("Text").gameObject.SetActive (false);
				GameObject.Find ("root_IINVENTED").transform.FindChild ("Text").gameObject.SetActive (false);
				GameObject.Find ("root_SOTHEY").transform.FindChild ("Text").gameObject.SetActive (false);
				GameObject.Find ("root_ATRENDEMOUS").transform.FindChild ("Text").gameObject.SetActive (false);
				GameObject.Find ("root_BUT").transform.FindChild ("Text").gameObject.SetActive (false);
				GameObject.Find ("root_WHAT").transform.FindChild ("Text").gameObject.SetActive (false);
				// Intro deactivates root_TOULOUSE and Background and darkens the camera after 2 s,
				// and Find does not return inactive objects, so those two are null-checked here.
				if(GameObject.Find ("root_TOULOUSE") != null)
					GameObject.Find ("root_TOULOUSE").SetActive (false);
				if(GameObject.Find ("Background") != null)
					GameObject.Find ("Background").SetActive (false);
				GameObject.Find ("Main Camera").GetComponent<Camera> ().backgroundColor = new Color (0, 0, 0);
				GameObject.Find ("root_NOW").transform.FindChild ("Text").gameObject.SetActive (false);
				// Stopped so Intro cannot later replay Sound_second or redo the reveal.
				StopCoroutine ("Intro");
				GameObject.Find ("Sound_first").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("Sound_second").GetComponent<AudioSource> ().Play ();
				// Vector2.zero puts the cursor hotspot at the image's top-left corner.
				Cursor.SetCursor(cursor, Vector2.zero, CursorMode.ForceSoftware);
			}
			else
				time = 0;
		}
		// Drops a first click older than 1.5 s, so a later click starts a new pair.
		if (Time.timeSinceLevelLoad - time > 1.5f)
			time = 0;
	}

	public void newGame() {
		Application.LoadLevel ("Roue");
	}

	public void credits() {
		Application.LoadLevel ("Credits");
	}


	private IEnumerator Intro (float delay) {
		// Timeline after Start: background off at 2 s, IAMGOD text from 4.1 to 6.8 s, IINVENTED,
		// SOTHEY and ATRENDEMOUS at 7.8, 8.8 and 9.8 s, all gone at 11.3 s. BUT, WHAT and NOW
		// follow at 12.3, 13.8 and 15.0 s and are gone at 18.2 s, and the menu appears at 23.7 s.
		yield return new WaitForSeconds(2.0f);
		GameObject.Find ("Main Camera").GetComponent<Camera> ().backgroundColor = new Color (0, 0, 0);
		GameObject.Find ("Background").SetActive (false);
		GameObject.Find ("root_TOULOUSE").SetActive (false);
		yield return new WaitForSeconds(2.1f);
		GameObject.Find ("root_IAMGOD").transform.FindChild ("Text").gameObject.SetActive (true);
		yield return new WaitForSeconds(2.7f);
		GameObject.Find ("root_IAMGOD").transform.FindChild ("Text").gameObject.SetActive (false);
		yield return new WaitForSeconds(1.0f);
		GameObject.Find ("root_IINVENTED").transform.FindChild ("Text").gameObject.SetActive (true);
		yield return new WaitForSeconds(1.0f);
		GameObject.Find ("root_SOTHEY").transform.FindChild ("Text").gameObject.SetActive (true);
		yield return new WaitForSeconds(1.0f);
		GameObject.Find ("root_ATRENDEMOUS").transform.FindChild ("Text").gameObject.SetActive (true);
		yield return new WaitForSeconds(1.5f);
		GameObject.Find ("root_IINVENTED").transform.FindChild ("Text").gameObject.SetActive (false);
		GameObject.Find ("root_SOTHEY").transform.FindChild ("Text").gameObject.SetActive (false);
		GameObject.Find ("root_ATRENDEMOUS").transform.FindChild ("Text").gameObject.SetActive (false);
		yield return new WaitForSeconds(1.0f);
		GameObject.Find ("root_BUT").transform.FindChild ("Text").gameObject.SetActive (true);
		yield return new WaitForSeconds(1.5f);
		GameObject.Find ("root_WHAT").transform.FindChild ("Text").gameObject.SetActive (true);
		yield return new WaitForSeconds(1.2f);
		GameObject.Find ("root_NOW").transform.FindChild ("Text").gameObject.SetActive (true);
		yield return new WaitForSeconds(3.2f);
		GameObject.Find ("root_BUT").transform.FindChild ("Text").gameObject.SetActive (false);
		GameObject.Find ("root_WHAT").transform.FindChild ("Text").gameObject.SetActive (false);
		GameObject.Find ("root_NOW").transform.FindChild ("Text").gameObject.SetActive (false);
		yield return new WaitForSeconds(5.5f);
		GameObject.Find ("Sound_second").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("root_Adam").transform.FindChild ("Adam").gameObject.SetActive (true);
		GameObject.Find ("root_Dieu").transform.FindChild ("Dieu").gameObject.SetActive (true);
		GameObject.Find ("root_Hand").transform.FindChild ("Fond").gameObject.SetActive (true);
		GameObject.Find ("root_Hand").transform.FindChild ("Text_HowTo").gameObject.SetActive (true);
		GameObject.Find ("root_Hand").transform.FindChild ("Text_press").gameObject.SetActive (true);
		// Marks the menu as showing, which disables the double-click jump in Update.
		charged = true;
		ui.SetActive(true);
		Cursor.SetCursor(cursor, Vector2.zero, CursorMode.ForceSoftware);
	}
}
