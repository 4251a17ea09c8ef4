using UnityEngine;
using System.Collections;

/// <summary>
/// Boat that gives the eureka ending when it lands in the water while the bather is awake and
/// unhurt.
/// </summary>
public class Bateau : MonoBehaviour {

	public Sprite eurekaArchimede;
	public AudioClip ohyeah;
	private bool ohyeahbegin;
	// Use this for initialization
	void Start () {
		ohyeahbegin = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D co){
		// The head is looked up three times; the null check must come first because Find returns
		// null once the head is deactivated.
		if (co.gameObject.name == "collider_eau"
		    && GameObject.Find("tete_archimede") != null 
		    && GameObject.Find("tete_archimede").GetComponent<Archimede>().awake
		    && !GameObject.Find("tete_archimede").GetComponent<Archimede>().dead
		    && !ohyeahbegin)
		{
			// ohyeahbegin is set by the first contact, so later splashes do not start the ending
			// again.
			StartCoroutine(MyLoadLevel (5.0f));
			StartCoroutine(Anim (5.0f));
		}
	}

	/// <summary>
	/// Shows the eureka face, raises the water to y = -0.08, swaps to the standing figure after 3.4
	/// s, adds one to the saved score, then loads "Jesus" 5 s later, 8.4 s in all.
	/// </summary>
	private IEnumerator MyLoadLevel(float delay) {
		GameObject.Find("tete_archimede").GetComponent<SpriteRenderer>().sprite = eurekaArchimede;
		Vector3 vec = GameObject.Find("archi_water").transform.position;
		GameObject.Find("archi_water").transform.position = new Vector3(vec.x, -0.08f,vec.z);
		// Set on the first contact; OnCollisionEnter2D checks it so the ending runs once.
		if (ohyeahbegin == false)
		{
			ohyeahbegin = true;
			GameObject.Find("tete_archimede").audio.clip = ohyeah;
			GameObject.Find("tete_archimede").audio.Play();
		}
		yield return new WaitForSeconds(3.4f);
		// Once the head is inactive, later Find calls for it return null, which also ends further
		// triggers from the condition above.
		GameObject.Find("tete_archimede").SetActive(false);
		GameObject.Find("corps_archimede_couche").SetActive(false);
		GameObject go = GameObject.Find("root_archimede_debout");
				go.transform.FindChild("archimede_debout").gameObject.SetActive(true);
		GameObject.Find("archi_tete_kiss").audio.Play();
		PlayerPrefs.SetInt("score",PlayerPrefs.GetInt("score")+1);
		yield return new WaitForSeconds(delay);
		Application.LoadLevel("Jesus");
	}
	
	/// <summary>
	/// The transition halves appear 5 s after contact, shortly before the scene change at 8.4 s.
	/// </summary>
	private IEnumerator Anim(float delay) {
		yield return new WaitForSeconds(delay);
		GameObject.Find("trans_end").transform.FindChild("Transition_droit").gameObject.SetActive(true);
		GameObject.Find("trans_end").transform.FindChild("Transition_gauche").gameObject.SetActive(true);
	}
}
