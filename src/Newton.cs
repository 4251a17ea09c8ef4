/*
 * Moves a character with a small state machine checked each frame against NewtonManager.state. It
 * waits in OUT until the manager reaches WAITING_FOR_SELECT, then paces between x = -6.4 and 6.4,
 * flipping its scale at each end. When a trigger enters, an object named "Apple" sends it into
 * WIN_OUTING and any other into LOSE_OUTING; either way it sets the manager to WIN or LOSE and
 * freezes it for 3 s. On reaching its exit target it calls NewtonManager.End with the result.
 */
using UnityEngine;
using System.Collections;

public class Newton : MonoBehaviour {

	public const int OUT = 0;
	public const int RUNNING_RIGHT = 1;
	public const int RUNNING_LEFT = 4;
	public const int WIN_OUTING = 2;
	public const int LOSE_OUTING = 3;

	private int state;

	public float target_x;
	public float target_y;
	public float speed;
	public float sprite_height;
	public float sprite_width;

	private float init_scale;
	private float idle;

	public AudioClip badImpact;

	// Use this for initialization
	void Start () {
		state = OUT;
		init_scale = transform.localScale.x;
	}
	
	// Update is called once per frame
	void Update () {
		// Freezes all movement until idle passes, used for the 3 s pause after an object lands.
		if(Time.time < idle)
			return;
		NewtonManager nm = FindObjectOfType<NewtonManager>();
		switch(state)
		{
		case OUT :
			if(nm.state == NewtonManager.WAITING_FOR_SELECT)
				state = RUNNING_RIGHT;
			break;
		case RUNNING_RIGHT :
			target_x = 6.4f;
			break;
		case RUNNING_LEFT :
			target_x = -6.4f;
			break;
		default :
			break;
		}
		if(state == RUNNING_LEFT || state == RUNNING_RIGHT || state == LOSE_OUTING || state == WIN_OUTING)
		{

			Vector2 pos = transform.position;
			// Arrival test: being within 1.1 steps on both axes snaps x, but not y, to the target.
			// E.g. with speed 0.1 at x 6.35, the gap of 0.05 is under 0.11, so x becomes 6.4 and
			// the walk turns.
			if(Mathf.Abs(pos.x - target_x) < speed * 1.1f && Mathf.Abs(pos.y - target_y) < speed * 1.1f)
			{
				pos.x = target_x;
				if(state == RUNNING_LEFT)
				{
					transform.localScale = new Vector3(init_scale, init_scale, init_scale);
					state = RUNNING_RIGHT;
				}
				else if(state == RUNNING_RIGHT)
				{
					transform.localScale = new Vector3(-init_scale, init_scale, init_scale);
					state = RUNNING_LEFT;
				}
				else if(state == WIN_OUTING)
				{
					nm.End(true);
				}
				else if(state == LOSE_OUTING)
				{
					nm.End(false);	
				}
			}
			else
			{
				// Steps a fixed speed per frame on each axis, so the pace follows the frame rate.
				if(pos.x < target_x) 
					pos.x += speed;
				if(pos.x > target_x) 
					pos.x -= speed;
				if(pos.y < target_y) 
					pos.y += speed;
				if(pos.y > target_y) 
					pos.y -= speed;
			}
			transform.position = pos;
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		NewtonManager nm = FindObjectOfType<NewtonManager>();
		if(other.gameObject.name == "Apple")
		{
			GetComponent<Animator>().SetTrigger("Happy");
			idle = Time.time + 3.0f;
			state = WIN_OUTING;
			nm.state = NewtonManager.WIN;
			audio.Play();
			StartCoroutine(GetOut(3.0f));
			StartCoroutine(Anim (2.0f));
		}
		else
		{
			GetComponent<Animator>().SetTrigger("Sad");
			idle = Time.time + 3.0f;
			state = LOSE_OUTING;
			// Lose exit target: straight down from the current x to -3.6 minus the sprite height.
			target_y = -3.6f - sprite_height;
			target_x = transform.position.x;
			nm.state = NewtonManager.LOSE;
			audio.clip = badImpact;
			audio.Play();
			StartCoroutine(Anim (2.0f));
		}
	}

	/// <summary>
	/// After a win and the 3 s pause, sends the WIN_OUTING walk off to the right.
	/// </summary>
	public IEnumerator GetOut(float delay)
	{
		yield return new WaitForSeconds(delay);
		target_x = 6.4f + sprite_width;
	}
	
	private IEnumerator Anim(float delay){
		yield return new WaitForSeconds(delay);	
		GameObject.Find ("trans_end").transform.FindChild ("Transition_droit").gameObject.SetActive(true);
		GameObject.Find ("trans_end").transform.FindChild ("Transition_gauche").gameObject.SetActive(true);
	}
}
