/*
 * Same fade, scale and drop scheme as the other movement scripts, applied to the object's own
 * SpriteRenderer and, when present, a circleguide child. Awake keeps the starting position and
 * scale as rest targets. While to_up or to_zero is set and neither test mode nor low-effect mode
 * is on, Update starts one single-step coroutine per active sub-flag each frame. Each coroutine
 * clears its sub-flag near its target, and Update clears the direction flag once all three are
 * clear, with to_up taking precedence.
 */
using UnityEngine;
using System.Collections;

public class double_jumpmouvement : MonoBehaviour {

	[HideInInspector]
	public bool to_zero, to_up, type1, type2, type3;
	[HideInInspector]
	public bool bool_size_up, bool_size_down, bool_alpha_up, bool_alpha_down, bool_pos_up,bool_pos_down;
	private bool one_time;
	private Vector3 first_size;
	private Vector3 first_pos;
	private levels_manager lvl_manager;




	// Awake
	void Awake ( ) {

		first_pos = transform.position;
		first_size = transform.localScale;
		to_up = bool_alpha_up = bool_size_up = bool_size_up = bool_alpha_down = bool_pos_down = bool_size_down = false;
	}

	void Start ( ) {
		one_time = false;
		lvl_manager = GameObject.Find ( "main" ).GetComponent <levels_manager> ( );
		type1 = lvl_manager.p1_type1;
		type2 = lvl_manager.p1_type2;
		type3 = lvl_manager.p1_type3;
	}



	// Update 
	void Update ( ) {

        // lvl_manager is set in Start, so this relies on Start having found the object named main
        // with a levels_manager.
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
                      // to_up is cleared only after every sub-flag ends, so slower effects can
                      // finish after faster ones.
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
		yield return new WaitForSeconds ( 0 );
		Color color_alpha = GetComponent <SpriteRenderer> ( ).color;
		// At 60 fps t is about 0.25, so each step closes a quarter of the gap to full alpha. The
		// to_up test means a step that runs after the flag is cleared only ends the fade.
		if ( color_alpha.a < .9999998f && to_up ) {
			color_alpha.a = Mathf.Lerp ( color_alpha.a, 1, Time.smoothDeltaTime*15);
			GetComponent <SpriteRenderer> ( ).color = color_alpha;
			// The circleguide child is optional. When it is present, its alpha follows the main
			// sprite's.
			if ( transform.FindChild ( "circleguide" ) ) {
				Color color_backbox = transform.FindChild ( "circleguide" ).GetComponent <SpriteRenderer> ( ).color;
				color_backbox.a = color_alpha.a;
				transform.FindChild ( "circleguide" ).GetComponent <SpriteRenderer> ( ).color = color_backbox;
			}

		} else {
			bool_alpha_up = false;
		}
 
	}



	IEnumerator go_to_zero ( ) {
		yield return new WaitForSeconds ( 0 );
		Color color_alpha = GetComponent <SpriteRenderer> ( ).color;
		// The fade stops once alpha is all but 0 or to_zero goes false.
		if ( color_alpha.a > .0000002f && to_zero ) {
			color_alpha.a = Mathf.Lerp ( color_alpha.a, 0, Time.smoothDeltaTime *15);
			GetComponent <SpriteRenderer> ( ).color = color_alpha;
			if ( transform.FindChild ( "circleguide" ) ) {
				Color color_backbox = transform.FindChild ( "circleguide" ).GetComponent <SpriteRenderer> ( ).color;
				color_backbox.a = color_alpha.a;
				transform.FindChild ( "circleguide" ).GetComponent <SpriteRenderer> ( ).color = color_backbox;
			}
			
		} else {
			bool_alpha_down = false;
		}

	}




	IEnumerator size_to_up ( ) {

		yield return new WaitForSeconds ( 0 );
		float x = transform.localScale.x;
		// Rate 10 gives t of about 0.17 at 60 fps, so a scale of 0.1 returning to 1 becomes about
		// 0.25 on the first step.
		float new_x = Mathf.Lerp ( x,first_size.x, Time.smoothDeltaTime*10);
		float y = transform.localScale.y;
		float new_y = Mathf.Lerp ( y,first_size.y,Time.smoothDeltaTime*10 );
		float z = transform.localScale.z;
		float new_z = Mathf.Lerp ( z,first_size.z, Time.smoothDeltaTime*10);
		Vector3 new_scale = new Vector3 ( new_x, new_y, new_z );
		transform.localScale = new_scale;
		if ( new_scale.x >= first_size.x - .001f && new_scale.y >= first_size.y - .001f && new_scale.z >= first_size.z - .001f ) {
			bool_size_up = false;
		}

	}




	IEnumerator size_to_zero ( ) {
		yield return new WaitForSeconds ( 0 );
		float x = transform.localScale.x;
		// The floor is 0.1, so the end test at 0.101 leaves a small margin above the Lerp target.
		float new_x = Mathf.Lerp ( x, .1f, Time.smoothDeltaTime * 10 );
		float y = transform.localScale.y;
		float new_y = Mathf.Lerp ( y, .1f, Time.smoothDeltaTime * 10 );
		float z = transform.localScale.z;
		float new_z = Mathf.Lerp ( z, .1f, Time.smoothDeltaTime * 10 );
		Vector3 new_scale = new Vector3 ( new_x, new_y, new_z );
		transform.localScale = new_scale;

		if ( new_scale.x <= .101f && new_scale.y <= .101f && new_scale.z <= .101f ) {
			bool_size_down = false;
		}
	}




	IEnumerator pos_up ( ) {
		yield return new WaitForSeconds ( 0 );
		Vector3 pos = transform.position;
		// Moves only while below the rest height, so an object already at or above first_pos.y is
		// never pushed down.
		if ( pos.y < first_pos.y ) {
			float new_y = Mathf.Lerp ( pos.y,first_pos.y,Time.smoothDeltaTime*25 );
			transform.position = new Vector3 ( pos.x, new_y, pos.z );
			if ( transform.position.y >= first_pos.y - .001f ) {
				bool_pos_up = false;
			}
		}
	}





	IEnumerator pos_down ( ) {
		yield return new WaitForSeconds ( 0 );
		Vector3 pos = transform.position;
		// Drops toward 5 units under first_pos.y. Because Lerp clamps t to 1, a frame of 0.1 s or
		// more lands exactly on the target.
		float new_y = Mathf.Lerp ( pos.y, first_pos.y-5.0f, Time.smoothDeltaTime *10 );
		transform.position = new Vector3 ( pos.x, new_y, pos.z );

		if ( new_y <= (first_pos.y - 5.0f) + .001f ) {
			bool_pos_down = false;
		}
	}




	/// <summary>
	/// Started by other code, it destroys this object after a two-second delay.
	/// </summary>
	public IEnumerator dad_object ( ) {

		yield return new WaitForSeconds ( 2 );
		Destroy ( gameObject );
	}

}
