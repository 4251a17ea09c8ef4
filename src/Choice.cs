/*
 * Drives a five-phase dialogue. Answer objects call answer(id), which hides the chosen child
 * sprite, triggers talk, plays a random line, and for the current phase plays a reaction, may show
 * a prop and moves point up or down. FinishTalk, two seconds later, restores the sprite, hides the
 * props and advances both children's phase. On phase 4 it instead ends with either endOk or the
 * ctulululu object. End adds one to the stored score when point is positive and loads BadEnd or
 * GoodEnd by whether the score reaches four.
 */
using UnityEngine;
using System.Collections;

public class Choice : MonoBehaviour {

	private int phase;
	private int hiddenChild;
	/// <summary>
	/// talk blocks further answers until FinishTalk clears it, so only one click per phase is
	/// processed.
	/// </summary>
	private bool talk;
	private int point;

	public GameObject ctulululu;
	public GameObject pluie;
	public GameObject charles;
	public GameObject mustache;
	public GameObject cthulhu;
	public GameObject marianne;
	public AudioClip[] audios;
	public AudioClip[] randA;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (!audio.isPlaying) {
			audio.clip = null;
		
		}
	}

	public void answer(int id){
		if (talk)
			return;
		Debug.Log (id);
		// Id 1 maps to child 1 and any other id to child 0; that child stays hidden until
		// FinishTalk re-enables it.
		hiddenChild = (id == 1) ? 1 : 0;
		transform.GetChild (hiddenChild).renderer.enabled = false;
		talk = true;
		StartCoroutine(FinishTalk(2.0f));
		transform.parent.GetComponent<Animator>().SetTrigger("talk");
		Speech ();

		// Phase is read from child 0 only; FinishTalk advances both children together. Id 2 lowers
		// point in phases 0, 1, 3 and 4, while in phase 2 any id other than 1 lowers it.
		if (transform.GetChild(0).GetComponent<answer>().phase == 0 && id == 2) {
			audio.clip = audios [1];
			audio.Play();
			pluie.SetActive(true);
			point--;
			
		} else if (transform.GetChild(0).GetComponent<answer>().phase == 0) {
			audio.clip = audios [0];
			audio.Play();
			point++;
			
		}
		if (transform.GetChild(0).GetComponent<answer>().phase == 1 && id == 2) {
			audio.clip = audios [1];
			audio.Play();
			mustache.SetActive(true);
			point--;
			
		} else if (transform.GetChild(0).GetComponent<answer>().phase == 1) {
			audio.clip = audios [0];
			audio.Play();
			point++;
			
		}
		
		
		if (transform.GetChild(0).GetComponent<answer>().phase == 2 && id == 1) {
			audio.clip = audios [0];
			audio.Play();
			charles.SetActive(true);
			point++;
			
		} else if (transform.GetChild(0).GetComponent<answer>().phase == 2) {
			audio.clip = audios [1];
			audio.Play();
			point--;
			
		}
		
		
		if (transform.GetChild(0).GetComponent<answer>().phase == 3 && id == 2) {
			transform.parent.GetComponent<Animator>().SetTrigger("kaboom");
			audio.clip = audios [3];
			audio.Play();
			transform.parent.audio.Stop();
			point--;
			
		} else if (transform.GetChild(0).GetComponent<answer>().phase == 3) {
			transform.parent.GetComponent<Animator>().SetTrigger("talk");
			audio.clip = audios [0];
			audio.Play();
			point++;
			
		}
		
		// Phase 4 is final: Anim starts the transition at four seconds and End loads the ending at
		// five.
		if (transform.GetChild(0).GetComponent<answer>().phase == 4 && id == 2) {
			cthulhu.SetActive(true);
			audio.clip = audios [2];
			audio.Play();
			StartCoroutine(Anim(4.0f));

			StartCoroutine(End (5.0f));
			point--;
			
		} else if (transform.GetChild(0).GetComponent<answer>().phase == 4) {
			marianne.SetActive(true);
			audio.clip = audios [0];
			audio.Play();
			StartCoroutine(Anim(4.0f));
			StartCoroutine(End (5.0f));
			point++;
			
		}
	}

	private IEnumerator Anim(float delay) {
		yield return new WaitForSeconds(delay);
		GameObject.Find("trans_end").transform.FindChild("Transition_droit").gameObject.SetActive(true);
		GameObject.Find("trans_end").transform.FindChild("Transition_gauche").gameObject.SetActive(true);
	}

	private IEnumerator End(float delay) {
		yield return new WaitForSeconds(delay);
		if (point > 0)
		{
			PlayerPrefs.SetInt("score",PlayerPrefs.GetInt("score")+1);
		}
		// A score under four, counted after this scene's possible increment, loads BadEnd;
		// otherwise GoodEnd.
		if (PlayerPrefs.GetInt("score") < 4)
		{
			Application.LoadLevel ("BadEnd");
		}else{
			Application.LoadLevel ("GoodEnd");
		}

	}

	private IEnumerator FinishTalk(float delay) {
		yield return new WaitForSeconds(delay);
		pluie.SetActive (false);
		charles.SetActive (false);
		mustache.SetActive (false);
		transform.GetChild (hiddenChild).renderer.enabled = true;
		if (transform.GetChild(0).GetComponent<answer>().phase == 4)
		{
			// hiddenChild is 1 only when id 1 was chosen in the last phase.
			if (hiddenChild == 1) {
				this.transform.parent.GetComponent<Animator> ().SetTrigger ("endOk");
			}else{
				transform.renderer.enabled = false;
				transform.GetChild(0).renderer.enabled = false;
				transform.GetChild(1).renderer.enabled = false;
				transform.GetChild(0).collider2D.enabled = false;
				transform.GetChild(1).collider2D.enabled = false;
				ctulululu.SetActive(true);
			}
		}
		else
		{
			transform.GetChild (0).GetComponent<answer> ().phase++;
			transform.GetChild (1).GetComponent<answer> ().phase++;
		}
		talk = false;
	}
	
	public void Speech(){

		this.transform.parent.audio.clip = randA [Random.Range(0, randA.Length)];
		this.transform.parent.audio.Play();
	}
}
