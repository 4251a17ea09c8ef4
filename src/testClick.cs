using UnityEngine;

/// <summary>
/// Turns the clicked object's material red.
/// </summary>
public class testClick : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        
    }
    
    // Update is called once per frame
    void Update () 
    {
       
    }

    void OnMouseDown()
    {
        renderer.material.color = Color.red;
    }
}
