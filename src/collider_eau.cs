using UnityEngine;

/// <summary>
/// Water surface that plays the splash sound on any collision.
/// </summary>
public class collider_eau : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D co){
		Debug.Log("Ok plouf");
		audio.Play();
	}
}
