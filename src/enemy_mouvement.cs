/*
 * Fades, shrinks and shifts an enemy sprite out or back in, handling enemies flipped with a
 * negative y scale. Awake stores the starting position and scale. While to_up or to_zero is set
 * and neither test mode nor low-effect mode is on, Update starts one single-step coroutine per
 * active sub-flag each frame. Each coroutine clears its sub-flag near its target, and Update then
 * clears the direction flag. The sign of localScale.y picks the direction of the size and position
 * moves, so flipped enemies shrink toward -0.1 and move up rather than down.
 */
using UnityEngine;
using System.Collections;

public class enemy_mouvement : MonoBehaviour {

	[HideInInspector]
	public bool to_zero, to_up, type1, type2, type3;
	[HideInInspector]
	public bool bool_size_up, bool_size_down, bool_alpha_up, bool_alpha_down, bool_pos_up,bool_pos_down;
	private Vector3 first_size;
	private Vector3 first_pos;
	private levels_manager lvl_manager;




	// Awake 
	void Awake ( ) {
		first_pos = transform.position;
		first_size = transform.localScale;
		to_up = bool_alpha_up = bool_size_up = bool_size_up = bool_alpha_down = bool_pos_down = bool_size_down = false;
	}


	// Start 
	void Start ( ) {
		
		// Update dereferences lvl_manager every frame, so the object named main must carry a
		// levels_manager when Start runs.
		lvl_manager = GameObject.Find ( "main" ).GetComponent <levels_manager> ( );
		type1 = lvl_manager.p1_type1;
		type2 = lvl_manager.p1_type2;
		type3 = lvl_manager.p1_type3;
	}



	// Update 
	void Update ( ) {

        if (!lvl_manager.GetComponent<test_mode_scenes>().testmode && !game_manager.low_effect)
        {
            if (to_up)
            {
                if (bool_alpha_up)
                {
                      StartCoroutine(go_to_up());
                }

                if (bool_size_up)
                {
                    StartCoroutine(size_to_up());
                 
                }
                if (bool_pos_up)
                {
                    StartCoroutine(pos_up());
                }
                // to_up is dropped only when all three effects have finished, so the fastest one
                // does not cut off the others.
                if (!bool_alpha_up && !bool_size_up && !bool_pos_up)
                {
                    to_up = false;
                }
            }
            else if (to_zero)
            {
                if (bool_alpha_down)
                {
                        StartCoroutine(go_to_zero());
                }
                if (bool_size_down)
                {
                        StartCoroutine(size_to_zero());
                    
                }
                if (bool_pos_down)
                {
                    StartCoroutine(pos_down());
                  
                }
                if (!bool_alpha_down && !bool_size_down && !bool_pos_down)
                {
                    to_zero = false;
                }
            }
        }
    }




	IEnumerator go_to_up ( ) {

        yield return new WaitForSeconds(0);

        Color color_alpha = GetComponent <SpriteRenderer> ( ).color;

		if ( color_alpha.a < .9999998f && to_up ) {
			// Rate 35 is faster than the other steps. At 60 fps t is about 0.58, so alpha 0
			// reaches about 0.58, then about 0.82.
			color_alpha.a = Mathf.Lerp ( color_alpha.a, 1, Time.smoothDeltaTime*35);
			GetComponent <SpriteRenderer> ( ).color = color_alpha;
            // The named child only gates the update. The colour written is that of child index 0.
            if (transform.FindChild("enemy_final_backbox"))
            {
				Color color = transform.GetChild ( 0 ).GetComponent <SpriteRenderer> ( ).color;
				color.a = color_alpha.a;
				transform.GetChild ( 0 ).GetComponent <SpriteRenderer> ( ).color = color;
			}

		
		} else {
            bool_alpha_up = false;
		}
 
	}



	IEnumerator go_to_zero ( ) {

        yield return new WaitForSeconds(0);

        Color color_alpha = GetComponent <SpriteRenderer> ( ).color;


		if ( color_alpha.a > .0000002f && to_zero ) {
			color_alpha.a = Mathf.Lerp ( color_alpha.a, 0, Time.smoothDeltaTime* 35);
			GetComponent <SpriteRenderer> ( ).color = color_alpha;
            if (transform.FindChild("enemy_final_backbox"))
            {
				Color color = transform.GetChild ( 0 ).GetComponent <SpriteRenderer> ( ).color;
				color.a = color_alpha.a;
				transform.GetChild ( 0 ).GetComponent <SpriteRenderer> ( ).color = color;
			}

		} else {
            bool_alpha_down = false;
		}

	}




	IEnumerator size_to_up ( ) {

		yield return new WaitForSeconds ( 0 );
		float x = transform.localScale.x;
		float new_x = Mathf.Lerp ( x,first_size.x, Time.smoothDeltaTime*25);
		float y = transform.localScale.y;
		float new_y = Mathf.Lerp ( y, first_size.y,Time.smoothDeltaTime*25);
		float z = transform.localScale.z;
		float new_z = Mathf.Lerp ( z,first_size.z, Time.smoothDeltaTime*25);
		Vector3 new_scale = new Vector3 ( new_x, new_y, new_z );
		transform.localScale = new_scale;
		if ( new_scale.x >= first_size.x - .001f && new_scale.y >= first_size.y - .001f && new_scale.z >= first_size.z - .001f ) {
			bool_size_up = false;
		}

	}



	IEnumerator size_to_zero ( ) {
		yield return new WaitForSeconds ( 0 );
		float x = transform.localScale.x;
		float new_x = Mathf.Lerp ( x, .1f, Time.smoothDeltaTime *25);
		float y = transform.localScale.y;
		float new_y;
		// Keeping the sign of y means a flipped enemy stays flipped while shrinking. A y of
		// exactly 0 jumps to 0.1.
		if ( transform.localScale.y > 0 ) {
			new_y = Mathf.Lerp ( y, .1f, Time.smoothDeltaTime * 25 );
		} else 
			if ( transform.localScale.y < 0 )
				new_y = Mathf.Lerp ( y, -.1f, Time.smoothDeltaTime * 25 );
			else
				new_y = .1f;

		float z = transform.localScale.z;
		// z uses rate 10 while x and y use 25, so z can lag and keep the end test from passing a
		// little longer.
		float new_z = Mathf.Lerp ( z, .1f, Time.smoothDeltaTime * 10 );
		Vector3 new_scale = new Vector3 ( new_x, new_y, new_z );
		transform.localScale = new_scale;

		// The end test is mirrored for negative y: y must rise to about -0.1 or above.
		if ( transform.localScale.y > 0 ) {
			if ( new_scale.x <= .101f && new_scale.y <= .101f && new_scale.z <= .101f )
				bool_size_down = false;
				} else 
		if ( transform.localScale.y < 0 ) {
			if ( new_scale.x <= .101f && new_scale.y >= -.101f && new_scale.z <= .101f )
				bool_size_down = false;
		}
	}




	IEnumerator pos_up ( ) {
		yield return new WaitForSeconds ( 0 );
		Vector3 pos = transform.position;
		// Lerp clamps t to 1, so at rate 25 a frame of 0.04 s or longer snaps y straight to
		// first_pos.y.
		float new_y = Mathf.Lerp ( pos.y,first_pos.y,Time.smoothDeltaTime*25 );
		transform.position = new Vector3 ( pos.x, new_y, pos.z );

		// With a flipped enemy the return is tested from above, so the flag clears once y is down
		// to about first_pos.y.
		if ( transform.localScale.y > 0 ) {
			if ( transform.position.y >= first_pos.y - .001f )
				bool_pos_up = false;

		} else 
		if ( transform.localScale.y < 0 ) {
				if ( transform.position.y <= first_pos.y + .001f )
				bool_pos_up = false;
		}


	}




	IEnumerator pos_down ( ) {
		yield return new WaitForSeconds ( 0 );

		Vector3 pos = transform.position;
		if ( transform.localScale.y > 0 ) {
			// A normal enemy drops 5 units below its rest height. The guard stops stepping once it
			// is at or under that target.
			if ( pos.y > first_pos.y-5.0f  ) {
				float new_y = Mathf.Lerp ( pos.y, first_pos.y-5.0f, Time.smoothDeltaTime *5f );
				transform.position = new Vector3 ( pos.x, new_y, pos.z );
				if ( new_y <= (first_pos.y - 5.0f) + .001f )
					bool_pos_down = false;
			}
		} else 
		if ( transform.localScale.y < 0 ) {
				// A flipped enemy moves 5 units up instead, with the test mirrored. Example: a
				// first_pos.y of 2 gives a target of 7, and the flag clears once y reaches 6.999.
				if ( pos.y < first_pos.y+5.0f  ) {
					float new_y = Mathf.Lerp ( pos.y, first_pos.y+5.0f, Time.smoothDeltaTime *5f );
					transform.position = new Vector3 ( pos.x, new_y, pos.z );
					if ( new_y >= (first_pos.y + 5.0f) - .001f )
					bool_pos_down = false;
			}
		}




	}




	/// <summary>
	/// Other code starts this to remove the enemy two seconds later.
	/// </summary>
	public IEnumerator dad_object ( ) {

		yield return new WaitForSeconds ( 2 );
		Destroy ( gameObject );
	}


}
