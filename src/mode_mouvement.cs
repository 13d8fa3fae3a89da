/*
 * Animates a mode object between its resting look and a faded, shrunken, lowered state, driven by
 * flags that the trigger components set. Awake records the starting position and scale as targets
 * for the upward phase, and Start loads the p1 type flags as defaults. Each frame Update starts
 * one coroutine per active effect flag; each coroutine applies one Lerp step and clears its flag
 * once close enough. When all three flags of a phase are clear, the phase flag is cleared too.
 */
using UnityEngine;
using System.Collections;

public class mode_mouvement : MonoBehaviour {
	[HideInInspector]
	public bool to_zero;
	[HideInInspector]
	public bool to_up;
	[HideInInspector]
	public bool type1;
	[HideInInspector]
	public bool type2;
	[HideInInspector]
	public bool type3;
	[HideInInspector]
	public bool bool_size_up;
	[HideInInspector]
	public bool bool_size_down;
	[HideInInspector]
	public bool bool_alpha_up;
	[HideInInspector]
	public bool bool_alpha_down;
	[HideInInspector]
	public bool bool_pos_up;
	[HideInInspector]
	public bool bool_pos_down;
	/// <summary>
	/// Captured in Awake before anything moves; size_to_up and pos_up return to these, and pos_down
	/// measures its 5-unit drop from first_pos.
	/// </summary>
	Vector3 first_size;
	Vector3 first_pos;
	levels_manager lvl_manager;
	void Awake(){
		first_pos = transform.position;
		first_size = transform.localScale;
		to_up = bool_alpha_up = bool_size_up =  bool_size_up = bool_alpha_down = bool_pos_down = bool_size_down = false;
	}
	void Start(){
		lvl_manager = GameObject.Find("main").GetComponent<levels_manager>();
		type1 = lvl_manager.p1_type1;
		type2 = lvl_manager.p1_type2;
		type3 = lvl_manager.p1_type3;
	}
	void Update () {
		// Nothing animates while test mode or low_effect is on; the flags are kept, so a pending
		// phase resumes when both turn off.
		if(!lvl_manager.GetComponent<test_mode_scenes>().testmode && !game_manager.low_effect){
			// to_up wins over to_zero: when both are set only the upward phase runs, and to_zero
			// waits until to_up clears.
			if(to_up){
				if(bool_alpha_up){
					StartCoroutine (go_to_up ());
				}
				if(bool_size_up){
					StartCoroutine (size_to_up ());
				}
				if(bool_pos_up){
					StartCoroutine (pos_up ());
				}
				// The phase ends only after every up flag has been cleared by its coroutine; since
				// each step runs after its yield, Update may launch several coroutines for a flag
				// before it clears.
				if(!bool_alpha_up)
				{
					if(!bool_size_up)
					{
						if(!bool_pos_up)
						{
							to_up = false;
						}
					}
				}
			}else if(to_zero){	
				if(bool_alpha_down){
					StartCoroutine (go_to_zero ());
				}
				if(bool_size_down){
					StartCoroutine (size_to_zero ());
				}
				if(bool_pos_down){
					StartCoroutine (pos_down ());
				}
				if(!bool_alpha_down)
				{
					if(!bool_size_down)
					{
						if(!bool_pos_down)
						{
							to_zero = false;
						}
					}
				}
			}
		}
	}

	IEnumerator go_to_up(){
		yield return new WaitForSeconds(0.0f);	
		Color color_alpha = transform.FindChild("circleguide").GetComponent<SpriteRenderer>().color;
		// Each step moves alpha a fraction t = smoothDeltaTime*14 toward 1: at 60 fps t is about
		// 0.23, so 0.5 becomes about 0.62. Reaching the threshold, or to_up being cleared
		// meanwhile, ends the effect by clearing the flag.
		if(color_alpha.a < 0.9999998f && to_up){
			color_alpha.a = Mathf.Lerp(color_alpha.a, 1f, Time.smoothDeltaTime*14);
			transform.FindChild("circleguide").GetComponent<SpriteRenderer>().color = color_alpha;
			// The first two children of the portal child, when present, copy the circleguide alpha
			// so they fade together.
			if(transform.FindChild("portal")){
				Color portal1 = transform.FindChild("portal").GetChild(0).GetComponent<SpriteRenderer>().color;
				Color portal2 = transform.FindChild("portal").GetChild(1).GetComponent<SpriteRenderer>().color;
				portal1.a = color_alpha.a;
				portal2.a = color_alpha.a;
				transform.FindChild("portal").GetChild(0).GetComponent<SpriteRenderer>().color = portal1;
				transform.FindChild("portal").GetChild(1).GetComponent<SpriteRenderer>().color = portal2;
			}
		}else{
			bool_alpha_up = false;				
		}
	}

	IEnumerator go_to_zero(){
		yield return new WaitForSeconds(0.0f);
		Color color_alpha = transform.FindChild("circleguide").GetComponent<SpriteRenderer>().color;
		if(color_alpha.a > 0.0000002f && to_zero){
			color_alpha.a = Mathf.Lerp(color_alpha.a, 0f, Time.smoothDeltaTime*15);
			transform.FindChild("circleguide").GetComponent<SpriteRenderer>().color = color_alpha;
			if(transform.FindChild("portal")){
				Color portal1 = transform.FindChild("portal").GetChild(0).GetComponent<SpriteRenderer>().color;
				Color portal2 = transform.FindChild("portal").GetChild(1).GetComponent<SpriteRenderer>().color;
				portal1.a = color_alpha.a;
				portal2.a = color_alpha.a;
				transform.FindChild("portal").GetChild(0).GetComponent<SpriteRenderer>().color = portal1;
				transform.FindChild("portal").GetChild(1).GetComponent<SpriteRenderer>().color = portal2;
			}
		}else{
			bool_alpha_down = false;				
		}
	}

	IEnumerator size_to_up(){
		yield return new WaitForSeconds(0.0f);
		float x = transform.localScale.x;
		// Mathf.Lerp clamps t to 1, so a frame of 0.04 s or longer snaps the scale straight to
		// first_size.
		float new_x = Mathf.Lerp(x, first_size.x, Time.smoothDeltaTime*25);
		float y = transform.localScale.y;
		float new_y = Mathf.Lerp(y, first_size.y, Time.smoothDeltaTime*25);
		float z = transform.localScale.z;
		float new_z = Mathf.Lerp(z, first_size.z, Time.smoothDeltaTime*25);
		Vector3 new_scale = new Vector3(new_x, new_y, new_z);
		transform.localScale = new_scale;
		if(new_scale.x >= first_size.x - 0.001f && new_scale.y >= first_size.y - 0.001f && new_scale.z >= first_size.z - 0.001f){
			bool_size_up = false;
		}
	}

	IEnumerator size_to_zero(){
		yield return new WaitForSeconds(0.0f);
		float x = transform.localScale.x;
		// Shrinks toward 0.1 rather than 0. The flag clears once every axis is at or about 0.1.
		float new_x = Mathf.Lerp(x, 0.1f, Time.smoothDeltaTime*25);
		float y = transform.localScale.y;
		float new_y = Mathf.Lerp(y, 0.1f, Time.smoothDeltaTime*25);
		float z = transform.localScale.z;
		float new_z = Mathf.Lerp(z, 0.1f, Time.smoothDeltaTime*25);
		Vector3 new_scale = new Vector3(new_x, new_y, new_z);
		transform.localScale = new_scale;
		if(new_scale.x <= 0.101f  && new_scale.y <= 0.101f && new_scale.z <= 0.101f){
			bool_size_down = false;
		}
	}

	IEnumerator pos_up(){
		yield return new WaitForSeconds(0.0f);	
		Vector3 new_pos = transform.position;
		float new_y = Mathf.Lerp(new_pos.y, first_pos.y, Time.smoothDeltaTime * 25);
		new_pos = new Vector3(new_pos.x, new_y, new_pos.z);
		transform.position = new_pos;
		if(transform.position.y >= first_pos.y - 0.001f){
			bool_pos_up = false;
		}
	}

	IEnumerator pos_down(){
		yield return new WaitForSeconds(0.0f);
		Vector3 new_pos = transform.position;
		// The drop target is 5 units below the starting y; the flag clears within 0.001 of it.
		float new_y = Mathf.Lerp(new_pos.y, first_pos.y-5, Time.smoothDeltaTime * 25);
		new_pos = new Vector3(new_pos.x, new_y, new_pos.z);
		transform.position = new_pos;
		if(new_y <= first_pos.y-5 + 0.001f){
			bool_pos_down = false;
		}
	}
	
	/// <summary>
	/// middle_left starts this on its own component, so the two-second wait runs there and the
	/// destroy happens only if that component lasts that long.
	/// </summary>
	public IEnumerator dad_object(){
		yield return new WaitForSeconds(2.0f);	
		Destroy (gameObject);
	}
}
