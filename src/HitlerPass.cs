/*
 * Turns this object into a hover-and-click button. Hovering grows it toward a scale of 1.25 and
 * plays its clip, and leaving shrinks it back toward 1. Releasing the click hides GunAdolf, plays
 * soundFinish after 0.8 seconds and loads the next scene eight seconds after the click.
 */
using UnityEngine;
using System.Collections;

public class HitlerPass : MonoBehaviour {

	public bool onIt;
	public AudioClip soundFinish;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (onIt)
		{
			// Only the x scale is compared, since all three axes change by the same amount.
			if (transform.localScale.x < 1.25f)
			{
				transform.localScale += Time.deltaTime*Vector3.one;
			}
		}else{
			if (transform.localScale.x > 1)
			{
				transform.localScale -= Time.deltaTime*Vector3.one;
			}
		}
	}

	void OnMouseEnter(){
		onIt = true;
		audio.Play();
	}

	void OnMouseExit(){
		onIt = false;
	}

	void OnMouseUp(){
		GameObject.Find("GunAdolf").SetActive(false);
		StartCoroutine (GoOn());
		StartCoroutine (Anim (5.0f));
	}



	private IEnumerator GoOn() {
		yield return new WaitForSeconds(0.8f);
		GameObject.Find("Sound").audio.clip = soundFinish;
		GameObject.Find("Sound").audio.Play();

		yield return new WaitForSeconds(7.2f);
		Application.LoadLevel("Degaulle");
	}
	
	private IEnumerator Anim(float delay) {
		yield return new WaitForSeconds(delay);

	}
}
