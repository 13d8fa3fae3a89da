/*
 * Spins the object about z at rotate degrees per second, but only while its sprite is visible to a
 * camera.
 */
using UnityEngine;

public class rotatebackgroung : MonoBehaviour {
 
	[Range(-350 , 350)]
	public int rotate;
   
   

    void Start()
    {
        // Adds a renderer if one is missing, so the lookup in Update never returns null.
        if (!GetComponent<SpriteRenderer>())
        {
            gameObject.AddComponent<SpriteRenderer>();
        }
    }

    void Update()
    {
        if (GetComponent<SpriteRenderer>().isVisible)
        {
            // With rotate = 90 at 60 frames per second, each frame turns about 1.5 degrees.
            transform.Rotate(new Vector3(0, 0, rotate * Time.smoothDeltaTime));
        }
    }

	
}
