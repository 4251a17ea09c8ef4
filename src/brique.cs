/*
 * Handles the brick hitting tete_archimede. It hides the sleep markers if the head was still
 * asleep, plays its clip, and makes the head a light body under full gravity. It then shows the
 * blood object and starts MyLoadLevel.
 */
using UnityEngine;
using System.Collections;

public class brique : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D co){
		if (co.gameObject.name == "tete_archimede")
		{
			// The existence check matters because GameObject.Find returns null for inactive
			// objects, and Archimede deactivates archi_Zzzzzzzzzzz when it wakes.
			if (!GameObject.Find("tete_archimede").GetComponent<Archimede>().awake
			    && GameObject.Find("archi_Zzzzzzzzzzz") != null)
			{

				GameObject.Find("archi_Zzzzzzzzzzz").SetActive(false);
				GameObject.Find("archi_zzzzzz").SetActive(false);
			}

			audio.Play();
			GameObject.Find("tete_archimede").rigidbody2D.gravityScale = 1;
			GameObject.Find("tete_archimede").rigidbody2D.mass = 0.01f;
			GameObject.Find("root_Sang").transform.FindChild("Sang").gameObject.SetActive(true);
			StartCoroutine(MyLoadLevel(5.0f));
		}
	}

	private IEnumerator MyLoadLevel(float delay) {
		// Waits two seconds, opens both transition halves, then loads the next scene two seconds
		// later, four seconds after impact in all.
		yield return new WaitForSeconds(2.0f);
		GameObject.Find("trans_end").transform.FindChild("Transition_droit").gameObject.SetActive(true);
		GameObject.Find("trans_end").transform.FindChild("Transition_gauche").gameObject.SetActive(true);
		yield return new WaitForSeconds(2f);
		Application.LoadLevel("Jesus");
	}
}
