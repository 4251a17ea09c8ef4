using UnityEngine;

/// <summary>
/// Shows the background sprite for the current phase; phases needs an entry for every phase value.
/// </summary>
public class Phase : MonoBehaviour {

	public Sprite[] phases;
	public answer a;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		GetComponent<SpriteRenderer>().sprite = phases[a.phase];
	}
}
