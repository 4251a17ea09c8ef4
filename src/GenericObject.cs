using UnityEngine;

public class GenericObject : MonoBehaviour {
	public Sprite[] sprites;

	// Use this for initialization
	void Start () 
	{
		// Random.Range with ints excludes the max, so any index in the array can be picked; an
		// empty array throws.
		GetComponent<SpriteRenderer>().sprite = sprites[Random.Range(0, sprites.Length)];
	}

	// Update is called once per frame
	void Update () 
	{
	}
}
