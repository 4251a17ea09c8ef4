using UnityEngine;

/// <summary>
/// Toggles the sprite on and off every delta_time seconds, starting from the inspector value of
/// visible.
/// </summary>
public class Clignoter : MonoBehaviour  {

	public float delta_time;
	public float temp_delta_time;
	public bool visible;

	// Use this for initialization
	void Start () {
		temp_delta_time = delta_time;

		GetComponent<SpriteRenderer> ().enabled = visible;
	}
	
	// Update is called once per frame
	void Update () {
		// With delta_time at zero or below, the sprite flips every frame.
		temp_delta_time -= Time.deltaTime;
		if (temp_delta_time <= 0) {
			visible = !visible;
			
			GetComponent<SpriteRenderer> ().enabled = visible;
			
			temp_delta_time = delta_time;
		}
	}
}
