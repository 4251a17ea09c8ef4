/*
 * Reacts to collisions on this body: the first hit by savon wakes it, swapping the sprite,
 * sleeping both rigidbodies, hiding the sleep markers and playing the hurt clip; brique plays the
 * same clip and sets dead; collider_noyade only sleeps both bodies.
 */
using UnityEngine;

public class Archimede : MonoBehaviour {

	public bool awake;
	public bool dead;
	public Sprite awakeArchimede;
	public AudioClip hurt;
	public AudioClip kiss;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter2D(Collision2D co){

		// The awake check makes waking happen once, while the brique and collider_noyade tests are
		// separate ifs that act whether or not the head is awake.
		if (co.gameObject.name == "savon" 
		    && !awake)
		{
			awake = true;
			GetComponent<SpriteRenderer>().sprite = awakeArchimede;
			co.gameObject.GetComponent<SpriteRenderer>().sortingOrder = 0;
			co.gameObject.layer = LayerMask.NameToLayer("Player");
			rigidbody2D.Sleep();
			GameObject.Find("corps_archimede_couche").rigidbody2D.Sleep();
			GameObject.Find("archi_Zzzzzzzzzzz").SetActive(false);
			GameObject.Find("archi_zzzzzz").SetActive(false);
			audio.clip = hurt;
			audio.Play();
			audio.loop = false;

		}if (co.gameObject.name == "brique")
		{
			audio.clip = hurt;
			audio.Play();
			audio.loop = false;
			dead = true;
		}if (co.gameObject.name == "collider_noyade"){
			rigidbody2D.Sleep();
			GameObject.Find("corps_archimede_couche").rigidbody2D.Sleep();
		}
	}
	
	
	
}
