using UnityEngine;

/// <summary>
/// Removes the clicked object outright.
/// </summary>
public class KillOnClick : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown()
	{
		Destroy(gameObject);
	}
}
