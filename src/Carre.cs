/*
 * Reacts to a collider named "roue" entering this trigger by playing audio, removing this
 * renderer, setting victory and win animator triggers, halting the collider's body and adding one
 * to the "score" preference. After 3 s it shows the "trans_end" transitions, and 2 s later it
 * loads "Archimede".
 */
using UnityEngine;
using System.Collections;

public class Carre : MonoBehaviour 
{
    public GameObject[] humans;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnTriggerEnter2D(Collider2D col)
    {
		if (col.name != "roue")
			return;
		audio.Play ();
		Destroy (renderer);
		humans [0].GetComponent<Animator> ().SetTrigger ("victory");
		humans [1].GetComponent<Animator> ().SetTrigger ("victory");
		GetComponent<Animator> ().SetTrigger ("win");
		// Locking rotation and zeroing velocity stops the entering body's spin and its current
		// motion.
		col.rigidbody2D.fixedAngle = true;
		col.rigidbody2D.velocity = Vector2.zero;
		PlayerPrefs.SetInt ("score", PlayerPrefs.GetInt ("score") + 1);
		StartCoroutine (this.LoadNextLevel (3.0f));
		StartCoroutine (Anim (1.0f));


    }
	
	private IEnumerator Anim(float delay){
		yield return new WaitForSeconds(delay);	
	}
	
	IEnumerator LoadNextLevel(float delay)
	{	
		yield return new WaitForSeconds(delay);	
		GameObject.Find ("trans_end").transform.FindChild ("Transition_droit").gameObject.SetActive(true);
		GameObject.Find ("trans_end").transform.FindChild ("Transition_gauche").gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);	
		Application.LoadLevel("Archimede");
	}
}
