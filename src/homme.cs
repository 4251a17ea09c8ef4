/*
 * Any trigger entering shows blood and plays the sound unless it is already playing. After 4 s it
 * activates the "trans_end" transitions, and 2 s later it loads "Archimede".
 */
using UnityEngine;
using System.Collections;

public class homme : MonoBehaviour {
    public GameObject blood;

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D()
    {
        blood.SetActive(true);
		// The isPlaying check keeps repeated entries from restarting the sound.
		if(!audio.isPlaying)
		{
			audio.Play();
		}
		StartCoroutine(LoadNextLevel(4.0f));	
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
