/*
 * Lets the mouse drag this object: OnMouseDown and OnMouseUp toggle isDragging, and while the left
 * button is held Update moves the object to the cursor's world position at z 0.
 */
using UnityEngine;

public class Dragable : MonoBehaviour
{
	private bool isDragging = false;

	private Vector3 old_mouse_position;

    // Use this for initialization
    void Start()
	{

    }

    // Update is called once per frame
    void Update()
	{
		if (isDragging) {
            if (Input.GetMouseButton(0))
            {
				Vector3 vec = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				// The object moves only while that point lies inside the main camera's pixel
				// rectangle.
				if (Camera.main.pixelRect.Contains(Camera.main.WorldToScreenPoint(vec))){				
					transform.position = new Vector3(vec.x, vec.y, 0);
				}
            }
        }
    }

    void OnMouseDown(){
        isDragging = true;
   }

    void OnMouseUp(){
        isDragging = false;
    }

    public bool getDrag(){
        return isDragging;
    }
}
