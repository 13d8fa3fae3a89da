/*
 * Fades, shrinks and lowers an object with its circleguide, portal1 and portal2 children, or
 * brings them back, driven by public flags that other code sets. Awake records the starting
 * position and scale as rest targets. While to_up or to_zero is set, Update starts one coroutine
 * per active sub-flag each frame. Each coroutine waits, takes one Lerp step and clears its own
 * sub-flag near the target, and once all three are clear Update clears the direction flag. to_up
 * wins over to_zero, and nothing animates in test mode or low-effect mode.
 */
using UnityEngine;
using System.Collections;

public class direction_cam_mouvement : MonoBehaviour {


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
		// Captured before any movement, these are the values size_to_up and pos_up return to and
		// the height pos_down measures its drop from.
		first_pos = transform.position;
		first_size = transform.localScale;
		to_up = bool_alpha_up = bool_size_up = bool_size_up = bool_alpha_down = bool_pos_down = bool_size_down = false;
	}


	// Start 
	void Start ( ) {
		one_time = false;
		// Update reads lvl_manager every frame, so an object named main carrying a levels_manager
		// must exist by the time Start runs.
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
                    // Each coroutine does a single step and ends, so the animation advances only
                    // because Update starts a fresh one every frame while the sub-flag stays set.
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
		Color color_alpha = transform.FindChild ( "circleguide" ).GetComponent <SpriteRenderer> ( ).color;
		Color portal1 = transform.FindChild ( "portal1" ).GetComponent <SpriteRenderer> ( ).color;
		Color portal2 = transform.FindChild ( "portal2" ).GetComponent <SpriteRenderer> ( ).color;

		// Rechecking to_up at step time means a step that runs after the flag is cleared only
		// clears bool_alpha_up. Example at 60 fps: smoothDeltaTime is about 0.0167, so t is about
		// 0.23, and alpha 0 becomes 0.23, then about 0.41.
		if ( color_alpha.a < .9999998f && to_up ) {
			color_alpha.a = Mathf.Lerp ( color_alpha.a, 1, Time.smoothDeltaTime*14);
			// Both portals copy the circleguide alpha, so all three sprites stay matched.
			portal1.a = color_alpha.a;
			portal2.a = color_alpha.a;
			transform.FindChild ( "circleguide" ).GetComponent <SpriteRenderer> ( ).color = color_alpha;
			transform.FindChild ( "portal1" ).GetComponent <SpriteRenderer> ( ).color = portal1;
			transform.FindChild ( "portal2" ).GetComponent <SpriteRenderer> ( ).color = portal2;
		} else {
            bool_alpha_up = false;
		}
 
	}



	IEnumerator go_to_zero ( ) {
        yield return new WaitForSeconds ( 0 );
        Color color_alpha = transform.FindChild("circleguide").GetComponent <SpriteRenderer> ( ).color;
        Color portal1 = transform.FindChild("portal1").GetComponent<SpriteRenderer>().color;
        Color portal2 = transform.FindChild("portal2").GetComponent<SpriteRenderer>().color;

		// Lerp toward 0 gets very close without reaching it, so the step stops just above 0, as
		// go_to_up stops just below 1.
		if ( color_alpha.a > .0000002f && to_zero ) {
            color_alpha.a = Mathf.Lerp(color_alpha.a, 0, Time.smoothDeltaTime * 15);
            transform.FindChild("circleguide").GetComponent<SpriteRenderer>().color = color_alpha;
            portal1.a = color_alpha.a;
            portal2.a = color_alpha.a;
            transform.FindChild("circleguide").GetComponent<SpriteRenderer>().color = color_alpha;
            transform.FindChild("portal1").GetComponent<SpriteRenderer>().color = portal1;
            transform.FindChild("portal2").GetComponent<SpriteRenderer>().color = portal2;
		} else {
            bool_alpha_down = false;
		}

	}




	IEnumerator size_to_up ( ) {

		yield return new WaitForSeconds ( 0 );
		float x = transform.localScale.x;
		float new_x = Mathf.Lerp ( x,first_size.x, Time.smoothDeltaTime*10);
		float y = transform.localScale.y;
		float new_y = Mathf.Lerp ( y,first_size.y,Time.smoothDeltaTime*10 );
		float z = transform.localScale.z;
		float new_z = Mathf.Lerp ( z,first_size.z, Time.smoothDeltaTime*10);
		Vector3 new_scale = new Vector3 ( new_x, new_y, new_z );
		transform.localScale = new_scale;
		// Lerp toward first_size approaches from below and may never reach it exactly, so this
		// test, like the other end tests, allows a small margin.
		if ( new_scale.x >= first_size.x - .001f && new_scale.y >= first_size.y - .001f && new_scale.z >= first_size.z - .001f ) {
			bool_size_up = false;
		}

	}




	IEnumerator size_to_zero ( ) {
       
        yield return new WaitForSeconds(0);
       
        float x = transform.localScale.x;
		// Scale shrinks toward 0.1, not 0, so the object stays slightly visible. Example at 60
		// fps: t is about 0.17, so a scale of 1 becomes about 0.85 on the first step.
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
		// Mathf.Lerp clamps t to 1, so at this rate any frame of 0.04 s or longer snaps y straight
		// to first_pos.y.
		float new_y = Mathf.Lerp ( pos.y,first_pos.y,Time.smoothDeltaTime*25 );
		transform.position = new Vector3 ( pos.x, new_y, pos.z );

		if ( transform.position.y >= first_pos.y - .001f ) {
			bool_pos_up = false;
		}

	}




	IEnumerator pos_down ( ) {
		yield return new WaitForSeconds ( 0 );
		Vector3 pos = transform.position;
		// The target is 5 units below the rest height, measured from first_pos rather than from
		// the current y.
		float new_y = Mathf.Lerp ( pos.y, first_pos.y-5.0f, Time.smoothDeltaTime *10 );
		transform.position = new Vector3 ( pos.x, new_y, pos.z );

		if ( new_y <= (first_pos.y - 5.0f) + .001f ) {
			bool_pos_down = false;
		}

	}



	/// <summary>
	/// Public so other code can start it with StartCoroutine. It removes the whole object two
	/// seconds later.
	/// </summary>
	public IEnumerator dad_object ( ) {

		yield return new WaitForSeconds ( 2 );
		Destroy ( gameObject );
	}

}
