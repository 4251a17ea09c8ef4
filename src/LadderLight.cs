/*
 * Swaps this sprite to on when ArthurManager calls On.
 */
using UnityEngine;

public class LadderLight : MonoBehaviour {
	
    public Sprite on;

	// Use this for initialization
	void Start () {
	
	}

    public void On()
    {
        GetComponent<SpriteRenderer>().sprite = on;
    }
}
