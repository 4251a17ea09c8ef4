using UnityEngine;

/// <summary>
/// Plays the camera's "Move" animation when this object is clicked and released.
/// </summary>
public class MoveCamOnClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnMouseUp(){
		Camera.main.GetComponent<Animator>().SetTrigger("Move");
	}
}
