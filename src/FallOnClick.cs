using UnityEngine;

/// <summary>
/// Lets a kinematic body fall once it is clicked.
/// </summary>
public class FallOnClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

    void OnMouseUp()
    {
		GetComponent<Rigidbody2D>().isKinematic = false;
    }
}
