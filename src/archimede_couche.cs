/*
 * Counts down delta_time seconds, then triggers the end transition and loads the next scene by
 * build index. Meanwhile it sinks this body slowly as long as tete_archimede exists and is not
 * awake.
 */
using UnityEngine;
using System.Collections;

public class archimede_couche : MonoBehaviour {

	public float delta_time = 20.0f;
	public float temp_delta_time = 20.0f;

	// Use this for initialization
	void Start () {

		temp_delta_time = delta_time;
	}
	
	// Update is called once per frame
	void Update () {
		temp_delta_time -= Time.deltaTime;
		
		if (temp_delta_time <= 0){
			StartCoroutine (LoadNextLevel (2.5f));
			StartCoroutine (Anim (0.5f));
		}

		if (GameObject.Find("tete_archimede") != null && !GameObject.Find("tete_archimede").GetComponent<Archimede>().awake)
		{
			Vector3 vec = transform.position;
			// Sinks 1/50 of a world unit per second, e.g. 0.4 units over the default 20 seconds.
			transform.position = new Vector3(vec.x, vec.y - Time.deltaTime/50.0f,vec.z);
		}
		
	}

	private IEnumerator Anim(float delay) {
		yield return new WaitForSeconds(delay);
		GameObject.Find("trans").GetComponent<Animator>().SetTrigger("end");
	}

	private IEnumerator LoadNextLevel(float delay) {
		yield return new WaitForSeconds(delay);
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
