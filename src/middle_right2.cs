/*
 * When a level object enters this trigger, switches its appearance animation to the "up" state.
 * The tag selects one of five movement components, and each gets the same update: to_zero and
 * every down flag cleared, the alpha, position and size up flags taken from type1, type3 and
 * type2, then to_up set. A matching tag without the component is ignored.
 */
using UnityEngine;

public class middle_right2 : MonoBehaviour {

	private levels_manager lvl_manager;

	// Use this for initialization
	void Start () {
		lvl_manager = GameObject.Find ("main").GetComponent<levels_manager> ();
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "platformetag" || other.tag == "platformetag2") {
			if(other.GetComponent<objects_mouvement>()){
				objects_mouvement ob_mov = other.GetComponent<objects_mouvement>();
				// The chained assignment sets all four fields to false.
				ob_mov.to_zero = ob_mov.bool_alpha_down = ob_mov.bool_pos_down = ob_mov.bool_size_down = false;
				// The mapping of type1 to alpha, type3 to position and type2 to size repeats in
				// all five branches. Changing one branch alone would make that kind of object
				// animate differently.
				ob_mov.bool_alpha_up = ob_mov.type1;
				ob_mov.bool_pos_up = ob_mov.type3;
				ob_mov.bool_size_up = ob_mov.type2;
				ob_mov.to_up = true;
			}
		}else if(other.tag == "zig_enemy" || other.tag == "enemyup" || other.tag == "enemydown" || other.tag == "jumplikeflyup" || other.tag == "jumplikeflydown" || other.tag == "enemycarro"){
			if(other.GetComponent<enemy_mouvement>()){
				enemy_mouvement ob_mov = other.GetComponent<enemy_mouvement>();
				ob_mov.to_zero = ob_mov.bool_alpha_down = ob_mov.bool_pos_down = ob_mov.bool_size_down = false;
				ob_mov.bool_alpha_up = ob_mov.type1;
				ob_mov.bool_pos_up = ob_mov.type3;
				ob_mov.bool_size_up = ob_mov.type2;
				ob_mov.to_up = true;
			}
		}else if(other.tag == "flymode" || other.tag == "simplejumpmode" || other.tag == "modejumpminor" || other.tag == "zigzagmode"){
			if(other.GetComponent<mode_mouvement>()){
				mode_mouvement ob_mov = other.GetComponent<mode_mouvement>();
				ob_mov.to_zero = ob_mov.bool_alpha_down = ob_mov.bool_pos_down = ob_mov.bool_size_down = false;
				ob_mov.bool_alpha_up = ob_mov.type1;
				ob_mov.bool_pos_up = ob_mov.type3;
				ob_mov.bool_size_up = ob_mov.type2;
				ob_mov.to_up = true;
			}
		}else if(other.tag == "simple_direction" || other.tag == "invert_direction"){
			// Direction triggers use tags rather than a shared component, so each kind needs its
			// own branch.
			if(other.GetComponent<direction_cam_mouvement>()){
				direction_cam_mouvement ob_mov = other.GetComponent<direction_cam_mouvement>();
				ob_mov.to_zero = ob_mov.bool_alpha_down = ob_mov.bool_pos_down = ob_mov.bool_size_down = false;
				ob_mov.bool_alpha_up = ob_mov.type1;
				ob_mov.bool_pos_up = ob_mov.type3;
				ob_mov.bool_size_up = ob_mov.type2;
				ob_mov.to_up = true;
			}
		}else if(other.tag == "jumpinworld"){
			if(other.GetComponent<double_jumpmouvement>()){
				double_jumpmouvement ob_mov = other.GetComponent<double_jumpmouvement>();
				ob_mov.to_zero = ob_mov.bool_alpha_down = ob_mov.bool_pos_down = ob_mov.bool_size_down = false;
				ob_mov.bool_alpha_up = ob_mov.type1;
				ob_mov.bool_pos_up = ob_mov.type3;
				ob_mov.bool_size_up = ob_mov.type2;
				ob_mov.to_up = true;
			}
		}
	}
}
