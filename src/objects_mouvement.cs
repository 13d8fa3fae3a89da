/*
 * Runs the same flag-driven animation as the mode object, for platforms: alpha acts on the
 * object's own sprite and an optional backbox child, and size and position handle flipped or
 * inverted platforms. Awake stores the resting position and scale, Start copies the p1 type flags,
 * and Update launches one Lerp step per active flag each frame until every flag of the current
 * phase has cleared. The trigger components set these flags; dad_object destroys the object 1.5
 * seconds after being started.
 */
using UnityEngine;
using System.Collections;

public class objects_mouvement : MonoBehaviour {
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
		if(!lvl_manager.GetComponent<test_mode_scenes>().testmode && !game_manager.low_effect){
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
		Color color_alpha = GetComponent<SpriteRenderer>().color;
		if(color_alpha.a < 0.9999998f && to_up){
			// Alpha moves a fraction smoothDeltaTime*15 of the remaining gap per step, and the
			// backbox child, if any, copies the new value.
			color_alpha.a = Mathf.Lerp(color_alpha.a, 1f, Time.smoothDeltaTime*15);
			GetComponent<SpriteRenderer>().color = color_alpha;
			if(transform.FindChild("backbox")){
				Color color_backbox = transform.FindChild("backbox").GetComponent<SpriteRenderer>().color;
				color_backbox.a = color_alpha.a;
				transform.FindChild("backbox").GetComponent<SpriteRenderer>().color = color_backbox;
			}
		}else{
			bool_alpha_up = false;				
		}
	}

	IEnumerator go_to_zero(){
		yield return new WaitForSeconds(0.0f);
		Color color_alpha = GetComponent<SpriteRenderer>().color;
		if(color_alpha.a > 0.0000002f && to_zero){
			color_alpha.a = Mathf.Lerp(color_alpha.a, 0f, Time.smoothDeltaTime*15);
			GetComponent<SpriteRenderer>().color = color_alpha;
			if(transform.FindChild("backbox")){
				Color color_backbox = transform.FindChild("backbox").GetComponent<SpriteRenderer>().color;
				color_backbox.a = color_alpha.a;
				transform.FindChild("backbox").GetComponent<SpriteRenderer>().color = color_backbox;
			}
		}else{
			bool_alpha_down = false;				
		}
	}

	IEnumerator size_to_up(){
		yield return new WaitForSeconds(0.0f);
		float x = transform.localScale.x;
		// Growth uses t = smoothDeltaTime*10, about 0.17 at 60 fps, so a scale of 0.1 heading to 1
		// reaches about 0.25 in one step.
		float new_x = Mathf.Lerp(x, first_size.x, Time.smoothDeltaTime*10);
		float y = transform.localScale.y;
		float new_y = Mathf.Lerp(y, first_size.y, Time.smoothDeltaTime*10);
		float z = transform.localScale.z;
		float new_z = Mathf.Lerp(z, first_size.z, Time.smoothDeltaTime*10);
		Vector3 new_scale = new Vector3(new_x, new_y, new_z);
		transform.localScale = new_scale;
		if(new_scale.x >= first_size.x - 0.001f && new_scale.y >= first_size.y - 0.001f && new_scale.z >= first_size.z - 0.001f){
			bool_size_up = false;
		}
	}

	IEnumerator size_to_zero(){
		yield return new WaitForSeconds(0.0f);
		float x = transform.localScale.x;
		float new_x = Mathf.Lerp(x, 0.1f, Time.smoothDeltaTime*25);
		float y = transform.localScale.y;
		// A y scale of exactly 0 is set to 0.1; a negative y, a vertically flipped sprite, is
		// driven toward -0.1 so the flip is kept while shrinking.
		float new_y = 0.1f;
		if(transform.localScale.y > 0){
			new_y = Mathf.Lerp(y, 0.1f, Time.smoothDeltaTime*25);
		}else if(transform.localScale.y < 0){
			new_y = Mathf.Lerp(y, -0.1f, Time.smoothDeltaTime*25);
		}
		float z = transform.localScale.z;
		// z shrinks with the slower factor 10, yet it still has to reach about 0.1 before the flag
		// clears.
		float new_z = Mathf.Lerp(z, 0.1f, Time.smoothDeltaTime*10);
		Vector3 new_scale = new Vector3(new_x, new_y, new_z);
		transform.localScale = new_scale;
		// The completion test follows the sign of the new y: about 0.1 or less when positive,
		// about -0.1 or more when negative.
		if(transform.localScale.y > 0){
			if(new_scale.x <= 0.101f  && new_scale.y <= 0.101f && new_scale.z <= 0.101f){
				bool_size_down = false;
			}
		}else if(transform.localScale.y < 0){
			if(new_scale.x <= 0.101f  && new_scale.y >= -0.101f && new_scale.z <= 0.101f){
				bool_size_down = false;
			}
		}
	}

	IEnumerator pos_up(){
		yield return new WaitForSeconds(0.0f);	
		Vector3 new_pos = transform.position;
		float new_y = Mathf.Lerp(new_pos.y, first_pos.y, Time.smoothDeltaTime * 35);
		new_pos = new Vector3(new_pos.x, new_y, new_pos.z);
		transform.position = new_pos;
		// For platformetag the flag clears once y is within 0.001 below the start; for
		// platformetag2, which pos_down moves upward, once within 0.001 above it. Any other tag
		// leaves the flag set, so to_up stays on.
		if(tag=="platformetag" || tag == "zig_enemy" ){
			if(transform.position.y >= first_pos.y - 0.001f){
				bool_pos_up = false;
			}
		}else if(tag=="platformetag2" || tag == "zig_enemy" ){
			if(transform.position.y <= first_pos.y + 0.001f){
				bool_pos_up = false;
			}
		}
	}

	IEnumerator pos_down(){
		yield return new WaitForSeconds(0.0f);
		Vector3 new_pos = transform.position;
		// platformetag objects drop toward 5 units below the start with t = smoothDeltaTime*10;
		// the guard stops further steps once y is at or under that target.
		if(tag =="platformetag" || tag == "zig_enemy"){
			if(new_pos.y > first_pos.y-5){
				float new_y = Mathf.Lerp(new_pos.y, first_pos.y-5, Time.smoothDeltaTime * 10);
				new_pos = new Vector3(new_pos.x, new_y, new_pos.z);
				transform.position = new_pos;
				if(transform.position.y <= first_pos.y-5 + 0.001f){
					bool_pos_down = false;
				}
			}
		}
		// This is a separate if, not an else: platformetag2 objects rise to 5 units above the
		// start instead, and a tag listed in both blocks runs both steps in order.
		if(tag =="platformetag2" || tag == "zig_enemy"){
			if(new_pos.y < first_pos.y + 5){
				float new_y = Mathf.Lerp(new_pos.y, first_pos.y+5, Time.smoothDeltaTime * 10);
				new_pos = new Vector3(new_pos.x, new_y, new_pos.z);
				transform.position = new_pos;
				if(transform.position.y >= first_pos.y+5 - 0.001f){
					bool_pos_down = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Waits 1.5 seconds on whichever component started it, then destroys this object.
	/// </summary>
	public IEnumerator dad_object(){
		yield return new WaitForSeconds(1.5f);	
		Destroy (gameObject);
	}
}
