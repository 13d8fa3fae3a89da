/*
 * When a tagged object enters this trigger, it picks the object's effect set from the level
 * manager according to the current fill of the life bar, then starts that object's downward phase.
 * The fill is scaled to 0–100 and split into four bands that select the p1 to p4 type flags. These
 * are copied onto the object's type1, type2 and type3, and the component's Update later runs the
 * fade, shrink or drop steps they enable. Nothing here schedules destruction.
 */
using UnityEngine;

public class middle_right1 : MonoBehaviour {
	/// <summary>
	/// Set in Start; every branch below reads the life bar and the band flags through it.
	/// </summary>
	levels_manager lvl_manager;
	void Start () {
		// Requires a scene object named "main" carrying levels_manager; otherwise Find returns
		// null and this call throws, leaving the field unset for every later trigger.
		lvl_manager = GameObject.Find("main").GetComponent<levels_manager>();
	}

	/// <summary>
	/// Tag groups are tested in order and only the first match runs; each group repeats the same
	/// band selection for its own component type.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {
		if(other.tag == "platformetag" || other.tag == "platformetag2"){
			if(other.GetComponent<objects_mouvement>()){
				objects_mouvement go_to_platform = other.GetComponent<objects_mouvement>();
				// fillAmount is read fresh on every entry and scaled by 100, so a fill of 0.6
				// gives 60.
				float qte_life = lvl_manager.barline.fillAmount*100;
				// Bands: below 25 picks p1, 25 to below 50 picks p2, 50 to below 75 picks p3, 75
				// to 100 picks p4. For 60 the first two tests fail and p3 is used. A value above
				// 100 matches no band, so the type fields keep what they held, by default the p1
				// values set in objects_mouvement.Start.
				if(qte_life < 25){
					go_to_platform.type1 = go_to_platform.bool_alpha_down = lvl_manager.p1_type1;
					// The chained assignment stores the same band value in type2 and in
					// bool_pos_down; the down flags are reassigned after the bands.
					go_to_platform.type2 = go_to_platform.bool_pos_down = lvl_manager.p1_type2;
					go_to_platform.type3 = go_to_platform.bool_size_down = lvl_manager.p1_type3;
				}else if(qte_life < 50){
					go_to_platform.type1 = go_to_platform.bool_alpha_down = lvl_manager.p2_type1;
					go_to_platform.type2 = go_to_platform.bool_pos_down = lvl_manager.p2_type2;
					go_to_platform.type3 = go_to_platform.bool_size_down = lvl_manager.p2_type3;
				}else if(qte_life < 75){
					go_to_platform.type1 =go_to_platform.bool_alpha_down = lvl_manager.p3_type1;
					go_to_platform.type2 =go_to_platform.bool_pos_down = lvl_manager.p3_type2;
					go_to_platform.type3 =go_to_platform.bool_size_down = lvl_manager.p3_type3;
				}else if(qte_life <= 100){
					go_to_platform.type1 = go_to_platform.bool_alpha_down = lvl_manager.p4_type1;
					go_to_platform.type2 = go_to_platform.bool_pos_down = lvl_manager.p4_type2;
					go_to_platform.type3 = go_to_platform.bool_size_down = lvl_manager.p4_type3;
				}
				// Clearing to_up matters because objects_mouvement.Update tests to_up before
				// to_zero; with it still set the downward branch would not run.
				go_to_platform.to_up = go_to_platform.bool_alpha_up = go_to_platform.bool_pos_up = go_to_platform.bool_size_up = false;
				go_to_platform.to_zero = true;
				// These reassignments replace the down flags set in the band branch: position now
				// follows type3 and size follows type2, the same pairing middle_left uses.
				go_to_platform.bool_alpha_down = go_to_platform.type1;
				go_to_platform.bool_pos_down = go_to_platform.type3;
				go_to_platform.bool_size_down = go_to_platform.type2;
			}
		}else if(other.tag == "zig_enemy" || other.tag == "enemyup" || other.tag == "enemydown" || other.tag == "jumplikeflyup" || other.tag == "jumplikeflydown" || other.tag == "enemycarro"){
			if(other.GetComponent<enemy_mouvement>()){
				enemy_mouvement go_to_enemy = other.GetComponent<enemy_mouvement>();
				// Same banding as for platforms, applied to the enemy component; a fill of 0.2,
				// i.e. 20, selects the p1 flags.
				float qte_life = lvl_manager.barline.fillAmount*100;
				if(qte_life < 25){
					go_to_enemy.type1 = go_to_enemy.bool_alpha_down = lvl_manager.p1_type1;
					go_to_enemy.type2 = go_to_enemy.bool_pos_down = lvl_manager.p1_type2;
					go_to_enemy.type3 = go_to_enemy.bool_size_down = lvl_manager.p1_type3;
				}else if(qte_life < 50){
					go_to_enemy.type1 = go_to_enemy.bool_alpha_down = lvl_manager.p2_type1;
					go_to_enemy.type2 = go_to_enemy.bool_pos_down = lvl_manager.p2_type2;
					go_to_enemy.type3 = go_to_enemy.bool_size_down = lvl_manager.p2_type3;
				}else if(qte_life < 75){
					go_to_enemy.type1 = go_to_enemy.bool_alpha_down = lvl_manager.p3_type1;
					go_to_enemy.type2 = go_to_enemy.bool_pos_down = lvl_manager.p3_type2;
					go_to_enemy.type3 = go_to_enemy.bool_size_down = lvl_manager.p3_type3;
				}else if(qte_life <= 100){
					go_to_enemy.type1 = go_to_enemy.bool_alpha_down = lvl_manager.p4_type1;
					go_to_enemy.type2 = go_to_enemy.bool_pos_down = lvl_manager.p4_type2;
					go_to_enemy.type3 = go_to_enemy.bool_size_down = lvl_manager.p4_type3;
				}
				// As for platforms, the lines after this decide the final down flags.
				go_to_enemy.to_up = go_to_enemy.bool_alpha_up = go_to_enemy.bool_pos_up = go_to_enemy.bool_size_up = false;
				go_to_enemy.to_zero = true;
				go_to_enemy.bool_alpha_down = go_to_enemy.type1;
				go_to_enemy.bool_pos_down = go_to_enemy.type3;
				go_to_enemy.bool_size_down = go_to_enemy.type2;
			}
		}else if(other.tag == "flymode" || other.tag == "simplejumpmode" || other.tag == "modejumpminor" || other.tag == "zigzagmode"){
			if(other.GetComponent<mode_mouvement>()){
				mode_mouvement go_to_mode = other.GetComponent<mode_mouvement>();
				// Same banding for mode objects; mode_mouvement applies the alpha effect to its
				// circleguide child.
				float qte_life = lvl_manager.barline.fillAmount*100;
				if(qte_life < 25){
					go_to_mode.type1 = go_to_mode.bool_alpha_down = lvl_manager.p1_type1;
					go_to_mode.type2 = go_to_mode.bool_pos_down = lvl_manager.p1_type2;
					go_to_mode.type3 = go_to_mode.bool_size_down = lvl_manager.p1_type3;
				}else if(qte_life < 50){
					go_to_mode.type1 = go_to_mode.bool_alpha_down = lvl_manager.p2_type1;
					go_to_mode.type2 = go_to_mode.bool_pos_down = lvl_manager.p2_type2;
					go_to_mode.type3 = go_to_mode.bool_size_down = lvl_manager.p2_type3;
				}else if(qte_life < 75){
					go_to_mode.type1 = go_to_mode.bool_alpha_down = lvl_manager.p3_type1;
					go_to_mode.type2 = go_to_mode.bool_pos_down = lvl_manager.p3_type2;
					go_to_mode.type3 = go_to_mode.bool_size_down = lvl_manager.p3_type3;
				}else if(qte_life <= 100){
					go_to_mode.type1 = go_to_mode.bool_alpha_down = lvl_manager.p4_type1;
					go_to_mode.type2 = go_to_mode.bool_pos_down = lvl_manager.p4_type2;
					go_to_mode.type3 = go_to_mode.bool_size_down = lvl_manager.p4_type3;
				}
				go_to_mode.to_up = go_to_mode.bool_alpha_up = go_to_mode.bool_pos_up = go_to_mode.bool_size_up = false;
				go_to_mode.to_zero = true;
				go_to_mode.bool_alpha_down = go_to_mode.type1;
				go_to_mode.bool_pos_down = go_to_mode.type3;
				go_to_mode.bool_size_down = go_to_mode.type2;
			}
		}else if(other.tag == "simple_direction" || other.tag == "invert_direction"){
			if(other.GetComponent<direction_cam_mouvement>()){
				direction_cam_mouvement go_to_direct = other.GetComponent<direction_cam_mouvement>();
				float qte_life = lvl_manager.barline.fillAmount*100;
				if(qte_life < 25){
					go_to_direct.type1 = go_to_direct.bool_alpha_down = lvl_manager.p1_type1;
					go_to_direct.type2 = go_to_direct.bool_pos_down = lvl_manager.p1_type2;
					go_to_direct.type3 = go_to_direct.bool_size_down = lvl_manager.p1_type3;
				}else if(qte_life < 50){
					go_to_direct.type1 = go_to_direct.bool_alpha_down = lvl_manager.p2_type1;
					go_to_direct.type2 = go_to_direct.bool_pos_down = lvl_manager.p2_type2;
					go_to_direct.type3 = go_to_direct.bool_size_down = lvl_manager.p2_type3;
				}else if(qte_life < 75){
					go_to_direct.type1 = go_to_direct.bool_alpha_down = lvl_manager.p3_type1;
					go_to_direct.type2 = go_to_direct.bool_pos_down = lvl_manager.p3_type2;
					go_to_direct.type3 = go_to_direct.bool_size_down = lvl_manager.p3_type3;
				}else if(qte_life <= 100){
					go_to_direct.type1 = go_to_direct.bool_alpha_down = lvl_manager.p4_type1;
					go_to_direct.type2 = go_to_direct.bool_pos_down = lvl_manager.p4_type2;
					go_to_direct.type3 = go_to_direct.bool_size_down = lvl_manager.p4_type3;
				}
				go_to_direct.to_up = go_to_direct.bool_alpha_up = go_to_direct.bool_pos_up = go_to_direct.bool_size_up = false;
				go_to_direct.to_zero = true;
				go_to_direct.bool_alpha_down = go_to_direct.type1;
				go_to_direct.bool_pos_down = go_to_direct.type3;
				go_to_direct.bool_size_down = go_to_direct.type2;
			}
		}else if(other.tag == "jumpinworld" ){
			if(other.GetComponent<double_jumpmouvement>()){
				double_jumpmouvement go_to_double_jump = other.GetComponent<double_jumpmouvement>();
				// Same banding for the jump object; at exactly 75 the third test fails and p4 is
				// used.
				float qte_life = lvl_manager.barline.fillAmount*100;
				if(qte_life < 25){
					go_to_double_jump.type1 = go_to_double_jump.bool_alpha_down = lvl_manager.p1_type1;
					go_to_double_jump.type2 = go_to_double_jump.bool_pos_down = lvl_manager.p1_type2;
					go_to_double_jump.type3 = go_to_double_jump.bool_size_down = lvl_manager.p1_type3;
				}else if(qte_life < 50){
					go_to_double_jump.type1 = go_to_double_jump.bool_alpha_down = lvl_manager.p2_type1;
					go_to_double_jump.type2 = go_to_double_jump.bool_pos_down = lvl_manager.p2_type2;
					go_to_double_jump.type3 = go_to_double_jump.bool_size_down = lvl_manager.p2_type3;
				}else if(qte_life < 75){
					go_to_double_jump.type1 = go_to_double_jump.bool_alpha_down = lvl_manager.p3_type1;
					go_to_double_jump.type2 = go_to_double_jump.bool_pos_down = lvl_manager.p3_type2;
					go_to_double_jump.type3 = go_to_double_jump.bool_size_down = lvl_manager.p3_type3;
				}else if(qte_life <= 100){
					go_to_double_jump.type1 = go_to_double_jump.bool_alpha_down = lvl_manager.p4_type1;
					go_to_double_jump.type2 = go_to_double_jump.bool_pos_down = lvl_manager.p4_type2;
					go_to_double_jump.type3 = go_to_double_jump.bool_size_down = lvl_manager.p4_type3;
				}
				go_to_double_jump.to_up = go_to_double_jump.bool_alpha_up = go_to_double_jump.bool_pos_up = go_to_double_jump.bool_size_up = false;
				go_to_double_jump.to_zero = true;
				go_to_double_jump.bool_alpha_down = go_to_double_jump.type1;
				go_to_double_jump.bool_pos_down = go_to_double_jump.type3;
				go_to_double_jump.bool_size_down = go_to_double_jump.type2;
			}
		}
	}
}
