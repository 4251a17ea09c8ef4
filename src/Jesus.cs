/*
 * Controls a character that fails on contact and succeeds once goal is set, as Rock does. Before
 * goal, a staying trigger other than "Floor" or one sharing its name sets the death animator
 * trigger, plays the particles once and shows "WASTED" with sound. It then shows the "trans_end"
 * transitions after 1.5 s and loads "Arthur" after 3 s. With goal set, it walks left and loads
 * "Arthur" 5 s later, until x reaches -1.5, and then it fades.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Jesus : MonoBehaviour {

	public Text text;
	
	public bool death;
	public bool goal;
	
	// Use this for initialization
	void Start () {
		particleSystem.Stop();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(goal)
		{
			rigidbody2D.fixedAngle = true;
			GetComponent<Animator>().SetTrigger("canMove");
			if(transform.position.x > -1.5f)
			{
				StartCoroutine(LoadNextLevel(5.0f));
				rigidbody2D.velocity = -Vector2.right + new Vector2(0.0f, rigidbody2D.velocity.y);
				
				// A layer-9 hit (mask 1 << 9) within 3.2 units below adds an upward push of 200.
				RaycastHit2D hit = Physics2D.Linecast(transform.position, transform.position + Vector3.down * 3.2f, 1 << 9);
				if(hit.transform != null)
				{
						rigidbody2D.AddForce(Vector2.up * 200.0f);
				}
			}
			else
			{
				GetComponent<SpriteRenderer>().sortingOrder = 0;
				// Alpha drops by deltaTime each frame, so a fully opaque sprite fades out in about
				// 1 s.
				GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 1.0f, GetComponent<SpriteRenderer>().color.a - Time.deltaTime);

				StartCoroutine(Anim(0.5f));	
			}
		}
	}
	
	void OnTriggerStay2D(Collider2D col)
	{
		if(!goal && col.name != "Floor" && col.name != name)
		{
			GetComponent<Animator>().SetTrigger("death");
			if(!death)
				particleSystem.Play();
			death = true;
			text.text = "WASTED";
			if(!text.audio.isPlaying){
				text.audio.Play();
			}
			StartCoroutine(Anim(1.5f));	
			StartCoroutine(LoadNextLevel(3.0f));
		}
	}
	
	
	IEnumerator LoadNextLevel(float delay)
	{	
		yield return new WaitForSeconds(delay);
		Application.LoadLevel("Arthur");
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawLine(transform.position, transform.position + Vector3.down * 3.2f);
	}
	
	public void PlayToc()
	{
		audio.Play ();
	}
	
	private IEnumerator Anim(float delay){
		yield return new WaitForSeconds(delay);	
		GameObject.Find ("trans_end").transform.FindChild ("Transition_droit").gameObject.SetActive(true);
		GameObject.Find ("trans_end").transform.FindChild ("Transition_gauche").gameObject.SetActive(true);
	}
}
