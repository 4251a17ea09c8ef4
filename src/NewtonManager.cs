/*
 * Start spawns a jittered 8 by 2 grid of Resources prefabs, exactly one named "Apple", then sets
 * state to WAITING_FOR_SELECT for Newton to see. End adds one to "score" on a win and loads
 * "Hitler" either way.
 */
using UnityEngine;

public class NewtonManager : MonoBehaviour {

	public const int INIT = 0;
	public const int WAITING_FOR_SELECT = 1;
	public const int FALLING = 2;
	public const int WIN = 3;
	public const int LOSE = 4;
	public int state;

	private float startTime;


	// Use this for initialization
	void Start () 
	{
		startTime = Time.time;

		// Integer Range excludes its maximum, so ran is 1 to 16 and picks one cell.
		int ran = Random.Range (1, 8 * 2 + 1);

		int count = 0;

		for(int i=0; i<8; i++)
		{
			for(int j=0; j<2; j++)
			{
				count++;
				if(count == ran)
				{
					GameObject apple = Instantiate(Resources.Load("Apple"), new Vector2(-5.4f + i * 1.4f + Random.Range(-0.4f,0.4f), j * 1.6f+ Random.Range(-0.4f,0.4f)), Quaternion.identity) as GameObject;
					apple.name = "Apple";
				}
				else
					Instantiate(Resources.Load("GenericObject"), new Vector2(-5.4f + i * 1.4f + Random.Range(-0.4f,0.4f), j * 1.6f+ Random.Range(-0.4f,0.4f)), Quaternion.identity);
			}
		}
		state = WAITING_FOR_SELECT;
	}

	// Update is called once per frame
	void Update () 
	{
	}

	public void End(bool win)
	{
		if(win)
		{
			 PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score", 0)+1);
		}
		Application.LoadLevel("Hitler");
	}
}
