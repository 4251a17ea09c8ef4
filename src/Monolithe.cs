/*
 * Clicking this object hides scene and its own renderer, plays sys with its sound and silences the
 * "ambient" audio; after 3 s stopMono reverses each step.
 */
using UnityEngine;
using System.Collections;

public class Monolithe : MonoBehaviour {
    public ParticleSystem sys;
    public GameObject scene;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown()
    {
        scene.SetActive(false);
        renderer.enabled = false;
        sys.Play();
		// Looked up by name each time, so an object named "ambient" with an AudioSource must be in
		// the scene.
		GameObject.Find ("ambient").audio.Stop ();
		sys.audio.Play ();
        StartCoroutine(stopMono(3.0f));
    }

    IEnumerator stopMono(float delay)
    {
        yield return new WaitForSeconds(delay);
        scene.SetActive(true);
        renderer.enabled = true;
        sys.Stop ();
		GameObject.Find ("ambient").audio.Play ();
    }
}
