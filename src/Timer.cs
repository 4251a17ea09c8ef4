/*
 * Counts timer down by frame time and shows the remaining fraction as the Image fill, e.g. 10 s
 * left of 20 gives 0.5. Once below zero, it starts the "trans_end" transitions after 0.5 s and
 * loads the next build-index scene after 2.5 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
	public float timer;
	private float totalTime;
	// Use this for initialization
	void Start () {
		totalTime = timer;
	}
	
	// Update is called once per frame
	void Update () 
	{
		GetComponent<Image>().fillAmount = timer / totalTime;

		timer -= Time.deltaTime;
		if(timer < 0)
		{		
			StartCoroutine(LoadNextLevel(2.5f));
			StartCoroutine(Anim (0.5f));
		}
	}
	
	private IEnumerator Anim(float delay){
		yield return new WaitForSeconds(delay);	
	GameObject.Find ("trans_end").transform.FindChild ("Transition_droit").gameObject.SetActive(true);
		GameObject.Find ("trans_end").transform.FindChild ("Transition_gauche").gameObject.SetActive(true);
	}
	
	IEnumerator LoadNextLevel(float delay)
	{	
		yield return new WaitForSeconds(delay);	
		Application.LoadLevel(Application.loadedLevel +1);
	}
}
