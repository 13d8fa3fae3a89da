/*
 * When a tagged object leaves this trigger, it schedules the object's destruction and switches its
 * animation to the downward phase. Each tag group maps to one movement component. That component's
 * dad_object coroutine destroys the object after its own delay. The flags set here drive the
 * component's Update, which runs the fade, shrink or drop steps chosen by type1, type2 and type3.
 */
using UnityEngine;

public class middle_left : MonoBehaviour {
	void Start () {
	}

	/// <summary>
	/// Tag groups are tested in order and only the first match runs; an object whose tag fits no
	/// group, or that lacks the expected component, is left untouched.
	/// </summary>
	void OnTriggerExit2D(Collider2D other) {
		if(other.tag == "platformetag" || other.tag == "platformetag2"){
			if(other.GetComponent<objects_mouvement>()){
				objects_mouvement go_to_platform = other.GetComponent<objects_mouvement>();
				// The coroutine is started on this component, so in Unity it belongs to this
				// MonoBehaviour; if this object is disabled or destroyed before the delay ends,
				// the target stays alive.
				StartCoroutine (go_to_platform.dad_object ());
				// In mode_mouvement and objects_mouvement, Update checks to_up before to_zero, so
				// clearing it here is what lets the downward phase run.
				go_to_platform.to_up = go_to_platform.bool_alpha_up = go_to_platform.bool_pos_up = go_to_platform.bool_size_up = false;
				go_to_platform.to_zero = true;
				// Each down effect follows one type flag: alpha from type1, position from type3,
				// size from type2.
				go_to_platform.bool_alpha_down = go_to_platform.type1;
				go_to_platform.bool_pos_down = go_to_platform.type3;
				go_to_platform.bool_size_down = go_to_platform.type2;
			}
		}else if(other.tag == "zig_enemy" || other.tag == "enemyup" || other.tag == "enemydown" || other.tag == "jumplikeflyup" || other.tag == "jumplikeflydown" || other.tag == "enemycarro"){
			if(other.GetComponent<enemy_mouvement>()){
				enemy_mouvement go_to_enemy = other.GetComponent<enemy_mouvement>();
				StartCoroutine (go_to_enemy.dad_object ());
				go_to_enemy.to_zero = true;
				go_to_enemy.bool_alpha_down = go_to_enemy.type1;
				go_to_enemy.bool_pos_down = go_to_enemy.type3;
				go_to_enemy.bool_size_down = go_to_enemy.type2;
				go_to_enemy.to_up = go_to_enemy.bool_alpha_up = go_to_enemy.bool_pos_up = go_to_enemy.bool_size_up = false;
			}
		}else if(other.tag == "flymode" || other.tag == "simplejumpmode" || other.tag == "modejumpminor" || other.tag == "zigzagmode"){
			if(other.GetComponent<mode_mouvement>()){
				mode_mouvement go_to_mode = other.GetComponent<mode_mouvement>();
				StartCoroutine (go_to_mode.dad_object ());
				go_to_mode.to_up = go_to_mode.bool_alpha_up = go_to_mode.bool_pos_up = go_to_mode.bool_size_up = false;
				go_to_mode.to_zero = true;
				go_to_mode.bool_alpha_down = go_to_mode.type1;
				go_to_mode.bool_pos_down = go_to_mode.type3;
				go_to_mode.bool_size_down = go_to_mode.type2;
			}
		}else if(other.tag == "simple_direction" || other.tag == "invert_direction"){
			if(other.GetComponent<direction_cam_mouvement>()){
				direction_cam_mouvement go_to_direct = other.GetComponent<direction_cam_mouvement>();
				StartCoroutine (go_to_direct.dad_object ());
				go_to_direct.to_up = go_to_direct.bool_alpha_up = go_to_direct.bool_pos_up = go_to_direct.bool_size_up = false;
				go_to_direct.to_zero = true;
				go_to_direct.bool_alpha_down = go_to_direct.type1;
				go_to_direct.bool_pos_down = go_to_direct.type3;
				go_to_direct.bool_size_down = go_to_direct.type2;
			}
		}else if(other.tag == "jumpinworld" ){
			if(other.GetComponent<double_jumpmouvement>()){
				double_jumpmouvement go_to_double_jump = other.GetComponent<double_jumpmouvement>();
				StartCoroutine (go_to_double_jump.dad_object ());
				go_to_double_jump.to_up = go_to_double_jump.bool_alpha_up = go_to_double_jump.bool_pos_up = go_to_double_jump.bool_size_up = false;
				go_to_double_jump.to_zero = true;
				go_to_double_jump.bool_alpha_down = go_to_double_jump.type1;
				go_to_double_jump.bool_pos_down = go_to_double_jump.type3;
				go_to_double_jump.bool_size_down = go_to_double_jump.type2;
			}
		}
	}
}
