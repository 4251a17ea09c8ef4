using UnityEngine;

/// <summary>
/// Clickable answer button; its phase picks the sprite and is raised by Choice after each reply.
/// </summary>
public class answer : MonoBehaviour {

	public int id;
	public int phase;
	public Sprite[] sprites;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// sprites needs one entry per phase, 0 to 4.
		GetComponent<SpriteRenderer>().sprite = sprites[phase];
	}

	/// <summary>
	/// The parent must hold a Choice component.
	/// </summary>
	void OnMouseDown(){
		transform.parent.GetComponent<Choice> ().answer (id);
	}
}
