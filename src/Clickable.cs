using UnityEngine;

/// <summary>
/// Swaps the cursor texture while the left mouse button is held; cursor needs at least two entries.
/// </summary>
public class Clickable : MonoBehaviour {

	public Texture2D[] cursor;
	// Use this for initialization
	void Start () {
		// The hotspot at zero puts the click point at the texture's top-left corner.
		Cursor.SetCursor (cursor[0], Vector2.zero, CursorMode.Auto);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			Cursor.SetCursor(cursor[1], Vector2.zero, CursorMode.Auto);
		}else if (Input.GetMouseButtonUp(0))
		{
			Cursor.SetCursor(cursor[0], Vector2.zero, CursorMode.Auto);
		}
		

	}
}
