/*
 * Lets the player roll this body sideways by holding the mouse on it: while held, it moves at
 * speed toward the pointer's x unless within 0.5 units, and y is pinned each frame. Once x passes
 * -5.4 while jesus.death is false, it sets jesus.goal, adds one to "score", destroys rock's
 * Dragable component and removes itself.
 */
using UnityEngine;

public class Rock : MonoBehaviour 
{
    private bool isRolling;
    public float speed;
    private Vector3 _mousePos;
	public Jesus jesus;
	public Dragable rock;


	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
		if(transform.position.x < -5.4f && !jesus.death)
		{
			jesus.goal = true;
			audio.Play();
			rigidbody2D.isKinematic = true;
			Destroy(rock.GetComponent<Dragable>());
			rock.gameObject.layer = LayerMask.NameToLayer ("Dontcare");
			PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score")+1);
			Destroy(this);
		}
		Vector3 temp = transform.position;
		temp.y = -1.155035f;
		transform.position = temp;
        if (!jesus.goal && isRolling == true)
        {
            if (Mathf.Abs(transform.position.x - Camera.main.ScreenToWorldPoint(Input.mousePosition).x) > 0.5f)
            {				
				Vector3 temp2 = rigidbody2D.velocity;
				temp2.y = -1f;
				// The sign of rock x minus pointer x picks the direction, so a pointer to the
				// right gives +speed.
				temp2.x = transform.position.x - Camera.main.ScreenToWorldPoint (Input.mousePosition).x > 0 ? -speed : speed;
				rigidbody2D.velocity = temp2;
            }
            else
            {
				Vector3 temp2 = rigidbody2D.velocity;
				temp2.x = 0;
				rigidbody2D.velocity = temp2;
            }
        }
        else 
        {
			Vector3 temp2 = rigidbody2D.velocity;
			temp2.x = 0;
			rigidbody2D.velocity = temp2;
        }
    }

    void OnMouseDown()
    {
        isRolling = true;

    }

    void OnMouseUp()
    {
		Vector3 temp = rigidbody2D.velocity;
		temp.x = 0;
		rigidbody2D.velocity = temp;
        isRolling = false;
    }
}
