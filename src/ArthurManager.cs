/*
 * Runs a timed key-combination minigame as a state machine inside Update. Each of five rounds
 * shows its key pairs on the Order text and waits for every pair within the round's time limit. It
 * then moves to WIN_ROUND or LOSE_ROUND, which pauses three seconds before READY starts the next
 * round. After the last round, END picks the sad or win animation and a coroutine loads the next
 * scene.
 */
using UnityEngine;
using System.Collections;

public class ArthurManager : MonoBehaviour
{
	/// <summary>
	/// Values for state; NO is handled by no case, so Update does nothing once END has run.
	/// </summary>
	public const int WAITING_KEYS = 0;
	public const int WIN_ROUND = 1;
	public const int LOSE_ROUND = 3;
	public const int READY = 4;
	public const int END = 2;
	public const int NO = 5;
	
	private const int ROUNDS_COUNT = 5;
	
	private int state;
	private int round;
	private int step;
	private int point;
	private float idle;
	private float roundStartTime;
	
	/// <summary>
	/// Each row holds up to three steps of two keys; cells never assigned stay KeyCode.None, the
	/// enum's zero value, which kdown and kup treat as already satisfied.
	/// </summary>
	private KeyCode[,] codes = new KeyCode[ROUNDS_COUNT, 6];
	
	public Transform arthur;
	public Transform[] gift;
	public AudioClip[] audios;
	
	void Start()
	{
		// codes[round, (step*2)+(0|1)]
		
		codes[0, 0] = KeyCode.Q; codes[0, 1] = KeyCode.E;
		codes[1, 0] = KeyCode.Space; codes[1, 1] = KeyCode.W;
		codes[2, 0] = KeyCode.S; codes[2, 1] = KeyCode.D; codes[2, 2] = KeyCode.F;
		codes[3, 0] = KeyCode.T; codes[3, 1] = KeyCode.G; codes[3, 2] = KeyCode.C; codes[3, 3] = KeyCode.M;
		codes[4, 0] = KeyCode.Space; codes[4, 1] = KeyCode.B;
		// Round 4 has three steps: Space+B, then W+C, then T+Y.
		codes[4, 2] = KeyCode.W;
		codes[4, 3] = KeyCode.C; codes[4, 4] = KeyCode.T; codes[4, 5] = KeyCode.Y;
		
		state = READY;
		// round starts at -1 so the first READY pass makes it 0; point starts at -1 so the first
		// win gives 0, the first gift and Animator value.
		round = -1;
		point = -1;
		// Update does nothing during the first four seconds.
		idle = Time.time + 4;
	}
	
	private float timeForRound(int _round){
		switch(_round){
		case 0:
		case 1:
			return 2.5f;
		case 2:
		case 3:
			return 3f;
		default:
			return 3f;
		}
	}
	
	private int KeyForRound(int _round){
		switch(_round){
		case 0: case 1: return 2;
		case 2: return 3;
		case 3: return 4;
		default: return 6;
		}
	}
	
	private int stepForRound(int _round){
		switch(_round){
		case 0: case 1: return 1;
		case 2: return 2;
		case 3: return 2;
		default: return 3;
		}
	}
	
	private bool waitForRelease;
	private bool t1_lock;
	private bool t2_lock;
	private bool t1_pressed;
	private bool t2_pressed;
	
	void Update()
	{
		if (Time.time < idle) return;
		
		switch(state){
		case READY:
			round++;
			if (round >= ROUNDS_COUNT) {
				state = END;
			}else{
				roundStartTime = Time.time;
				step = 0;
				// A round lost halfway leaves latched presses or the release wait behind; clear them.
				t1_pressed = false; t2_pressed = false; waitForRelease = false;
				state = WAITING_KEYS;
				// Builds the prompt, e.g. round 2 shows "S+D  F" because codes[2,3] is None and
				// its plus sign is left out.
				string key = codes[round, 0] + "+" + codes[round, 1];
				for (int i=1; i<stepForRound(round); ++i)
					key += "  " + codes[round, (0+i*2)] + (codes[round, (1+i*2)]!=KeyCode.None ? "+"+codes[round, (1+i*2)] : string.Empty);
				GameObject.Find("Order").GetComponent<TextMesh>().text = key;
			}
			break;
		case WAITING_KEYS:
			// The limit is measured from roundStartTime and checked before any key is read, so a
			// pair finished on the frame the limit runs out still loses.
			if (Time.time - roundStartTime >= timeForRound(round)) {
				state = LOSE_ROUND;
				break;
			}

			// s is the column of the current step's first key; steps already done are wrapped in
			// green rich-text color tags.
			int s = step*2;
			string k;
			if(s >= 2){
				k = "<color=#00ff00>" + codes[round, 0] + "+" + codes[round, 1] + "</color>";
			}else{
				k = codes[round, 0] + "+" + codes[round, 1];
			}
			
			for (int i=1; i<stepForRound(round); ++i){
				if (s >= (2+i*2)) k += "  <color=#00ff00>" + codes[round, (0+i*2)] + (codes[round, (1+i*2)]!=KeyCode.None ? "+"+codes[round, (1+i*2)] : string.Empty) + "</color>";
				else k += "  " + codes[round, (0+i*2)] + (codes[round, (1+i*2)]!=KeyCode.None ? "+"+codes[round, (1+i*2)] : string.Empty);
			}
			GameObject.Find("Order").GetComponent<TextMesh>().text = k;
			
			// After a non-final step, both of its keys must go up before step advances, so keys
			// still held cannot count toward the next step.
			if (waitForRelease){
				if (kup(codes[round,(0+s)])) {
					t1_lock = false;
				}
				if (kup(codes[round,(1+s)])) {
					t2_lock = false;
				}
				
				if (!t1_lock && !t2_lock) {
					waitForRelease = false;
					step++;
				}
			}else{
				// Presses latch, so the two keys may go down on different frames and in either
				// order; the step completes only once both are latched.
				if (kdown(codes[round,(0+s)])) t1_pressed = true;
				if (kdown(codes[round,(1+s)])) t2_pressed = true;
				
				if (t1_pressed)
				if (t2_pressed){
					t1_pressed = false;
					t2_pressed = false;
					// On the last step the round is won: point rises, the gift index is clamped to
					// 0..4, and the object named Light plus point+1 is lit if it exists.
					if (step+1 >= stepForRound(round)){
						point++;
						arthur.GetComponent<Animator>().SetInteger("points", point);
						Instantiate(gift[point<0?0:point>4?4:point], new Vector2(0, 10), Quaternion.identity);
						
						GameObject go = GameObject.Find("Light"+(point+1));
						if (go != null) go.GetComponent<LadderLight>().On();
						
						state = WIN_ROUND;
						break;
					}else{
						waitForRelease = true;
						t1_lock = true;
						t2_lock = true;
					}
				}
			}
			
			break;
		case WIN_ROUND:
			GameObject.Find("Order").GetComponent<TextMesh>().text = string.Empty;
			idle = Time.time+3;
			state = READY;
			audio.clip = audios[0];
			audio.Play();
			break;
		case LOSE_ROUND:
			GameObject.Find("Order").GetComponent<TextMesh>().text = string.Empty;
			idle = Time.time+3;
			state = READY;
			audio.clip = audios[1];
			audio.Play();
			break;
		case END:
			// point counts wins minus one, so point < 2 means fewer than three rounds won.
			if (point < 2){
				arthur.GetComponent<Animator>().SetTrigger("Sad");
				StartCoroutine (Anim (1.0f));
			}else{
				audio.clip = audios[2];
				audio.Play();
				arthur.GetComponent<Animator>().SetTrigger("Win");
				StartCoroutine (Anim (1.0f));
			}
			StartCoroutine(GoOn());
			state = NO;
			break;
		}
	}
	
	private IEnumerator GoOn() {
		yield return new WaitForSeconds(3);
		Application.LoadLevel("Newton");
	}
	
	private IEnumerator Anim(float delay) {
		yield return new WaitForSeconds(delay);
		GameObject.Find("trans_end").transform.FindChild("Transition_droit").gameObject.SetActive(true);
		GameObject.Find("trans_end").transform.FindChild("Transition_gauche").gameObject.SetActive(true);
	}
	
	
	/// <summary>
	/// A None key counts as pressed or released at once, so a step with one real key passes on that
	/// key alone.
	/// </summary>
	private bool kup(KeyCode _c){
		return _c==KeyCode.None || Input.GetKeyUp(_c);
	}
	
	private bool kdown(KeyCode _c){
		return _c==KeyCode.None || Input.GetKeyDown(_c);
	}
}
