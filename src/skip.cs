using UnityEngine;

/// <summary>
/// Double-click within 1.2 s jumps to Start; same timing as MainStart.
/// </summary>
public class skip : MonoBehaviour {
	private float time;
	// Use this for initialization
	void Start () {
		time = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			if(time == 0)
				time = Time.timeSinceLevelLoad;
			else if (Time.timeSinceLevelLoad - time < 1.2f)
 				Application.LoadLevel ("Start");
			else
				time = 0;
		}
		// A pending first click expires after 1.5 s.
		if (Time.timeSinceLevelLoad - time > 1.5f)
			time = 0;
	}
}
