using UnityEngine;

/// <summary>
/// Body part of the lying bather; the other scripts reach it by object name.
/// </summary>
public class corps_archimede : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
