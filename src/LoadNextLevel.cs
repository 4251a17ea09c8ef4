using UnityEngine;
using System.Collections;

/// <summary>
/// go() switches to Archimede five seconds after it is called, for use from UI events.
/// </summary>
public class LoadNextLevel : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	public void go()
	{
		StartCoroutine(LoadNextLevelMethod(5.0f));
	}
	
	IEnumerator LoadNextLevelMethod(float delay)
	{	
		yield return new WaitForSeconds(delay);
		Application.LoadLevel("Archimede");		
	}
}
