/*
 * Runs a looping horizontal carousel of "fly" character choices and the purchase flow behind it.
 * Awake gives the children their sprites and prices and spaces them out. Start moves the strip to
 * the saved game_manager.all_paremetres.index_char_fly. Each Update wraps children that leave the
 * visible band, picks the child nearest the "center" object, refreshes the preview and its button,
 * and eases the strip toward that child. The public methods are UI callbacks: drag start and stop
 * pause snapping, left and right nudge the strip, and select and unlock change and save
 * game_manager state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class char_fly_scroll_manager : MonoBehaviour {
	public GameObject ecran_affichage;
	public bool right_click;
	public bool left_click;
	public int past_button_index;
	public int next_button_index;
	/// <summary>
	/// Set by start_drag and stop_drag. While it is true, Update still resizes buttons but does not
	/// pull the strip toward the selection.
	/// </summary>
	bool isdrag;
	bool is_in_center;
	float min_level_ui;
	/// <summary>
	/// Spacing between neighbouring children in local units. It also sets the wrap distance (child
	/// count times this) and the step used by left and right.
	/// </summary>
	public int max_espace_ui;
	int nombre_level;
	int this_level_selected;
	float newx_localposition;
	float[] center_position_ui;
	/// <summary>
	/// Absolute world x of a child right of the middle, used as the right edge of the band before a
	/// child wraps. The left edge is a third of it on the negative side.
	/// </summary>
	float demi_items_x_position;
	/// <summary>
	/// False snaps the strip to fixed slot positions and blocks left and right at the ends. True
	/// follows the child's current, possibly wrapped, position.
	/// </summary>
	public bool drag_return = true;
	void Awake(){
		GetComponent<select_char_to_use>().background_point.transform.FindChild("text_point").GetComponent<Text>().text = game_manager.all_paremetres.total_point.ToString();
		// Only the first ten children get sprites here, so the hierarchy and game_manager.all_char
		// need at least ten entries.
		for (int i = 0; i < 10; i++) {
			transform.GetChild(i).GetComponent<Image>().sprite = Resources.Load<Sprite>(game_manager.all_char[i].source_fly);
			transform.GetChild(i).GetComponent<Image>().SetNativeSize();
		}
		nombre_level = transform.childCount;
		center_position_ui = new float[nombre_level];
		for(int i = 0;i < nombre_level;i++){
			// Lays the children out from local x 0; with max_espace_ui 200, child 3 sits at x 600.
			transform.GetChild(i).transform.localPosition =new Vector2(i * max_espace_ui,transform.GetChild(i).transform.localPosition.y);
			if(game_manager.all_char[i].type_fly != "open"){
				transform.GetChild(i).FindChild("Text").GetComponent<Text>().text = game_manager.all_char[i].price.ToString();
			}else{
				transform.GetChild(i).FindChild("Text").gameObject.SetActive(false);
			}
		}
		newx_localposition = 0;
		// For 10 children this reads child 4, and for 9 children child 5. It is read after the
		// layout above.
		if(nombre_level % 2 == 0){
			demi_items_x_position = Mathf.Abs(transform.GetChild(nombre_level / 2 - 1).transform.position.x);
		}else{
			demi_items_x_position = Mathf.Abs(transform.GetChild(nombre_level / 2 + 1).transform.position.x);
		}
	}
	void Start () {
		is_in_center = false;
		past_button_index = nombre_level - 1;
		next_button_index = this_level_selected;
		lerp_size_change();
		// Runs after lerp_size_change, so every child starts at scale 0.55 and grows over later
		// frames.
		lerp_size_min();
		// Places the saved child at the strip's local origin; index 2 with spacing 200 gives x
		// -400.
		transform.localPosition = new Vector2(game_manager.all_paremetres.index_char_fly * -max_espace_ui,transform.localPosition.y);
	}

	void Update () {
		// Once the animated counter equals the real total, the total is shown. Until then a new
		// wait_to_lerp starts every frame.
		if(game_manager.inter_point == game_manager.all_paremetres.total_point){
			GetComponent<select_char_to_use>().background_point.transform.FindChild("text_point").GetComponent<Text>().text = game_manager.all_paremetres.total_point.ToString();
		}else if(game_manager.inter_point != game_manager.all_paremetres.total_point){
			StartCoroutine(wait_to_lerp());
		}
		for(int i = 0;i < nombre_level;i++){
			center_position_ui[i] = Mathf.Abs(GameObject.Find("center").transform.position.x - transform.GetChild(i).transform.position.x);

			// A child past the left edge jumps right by the full strip length, and one past the
			// right edge jumps left. With 10 children at spacing 200 the jump is 2000, so the row
			// never runs out.
			if(transform.GetChild(i).transform.position.x < -demi_items_x_position/3){
				float x = transform.GetChild(i).transform.localPosition.x;
				float y = transform.GetChild(i).transform.localPosition.y;
				transform.GetChild(i).transform.localPosition = new Vector2(x + (nombre_level  * max_espace_ui),y);
			}else if(transform.GetChild(i).transform.position.x > demi_items_x_position){
				float x = transform.GetChild(i).transform.localPosition.x;
				float y = transform.GetChild(i).transform.localPosition.y;
				transform.GetChild(i).transform.localPosition = new Vector2(x - (nombre_level  * max_espace_ui),y);
			}
		}
		min_level_ui = Mathf.Abs(Mathf.Min(center_position_ui));
		for(int i = 0;i < nombre_level;i++){
			if(min_level_ui == center_position_ui[i]){
				this_level_selected = i;
				// next_button_index holds the previous selection. When it changes, it becomes
				// past_button_index, so lerp_size_change shrinks it and grows the new one.
				if(next_button_index != this_level_selected){
					is_in_center = true;
				}
				if(is_in_center){
					past_button_index = next_button_index;
					next_button_index = i;
					is_in_center = false;
				}
			}
			// This block is inside the loop, so iterations before the nearest child is found still
			// use last frame's selection. The final iteration sets the current state.
			if(this_level_selected == game_manager.all_paremetres.index_char_fly){
				ecran_affichage.transform.parent.GetComponent<Image>().color = Color.green;
			}else{
				ecran_affichage.transform.parent.GetComponent<Image>().color = Color.white;
			}
			if(game_manager.all_char[this_level_selected].type_fly == "open"){
				ecran_affichage.transform.parent.GetComponent<Button>().interactable = true;
				ecran_affichage.transform.parent.GetChild(1).gameObject.SetActive(false);
			}else{
				// A locked choice the player cannot afford disables the select button and tints
				// the panel's second child black.
				if(game_manager.all_char[this_level_selected].price > game_manager.all_paremetres.total_point){
					ecran_affichage.transform.parent.GetComponent<Button>().interactable = false;
					ecran_affichage.transform.parent.GetChild(1).GetComponent<Image>().color = Color.black;

				}else{
					ecran_affichage.transform.parent.GetComponent<Button>().interactable = true;
					ecran_affichage.transform.parent.GetChild(1).GetComponent<Image>().color = Color.white;

				}
				ecran_affichage.transform.parent.GetChild(1).gameObject.SetActive(true);
			}
			ecran_affichage.GetComponent<Image>().sprite = transform.GetChild(this_level_selected).transform.GetComponent<Image>().sprite;
			ecran_affichage.GetComponent<Image>().SetNativeSize();
		}
		// The target is either the index's fixed slot or the negative of the child's current local
		// x. The second puts the child at the strip origin even after wrapping.
		if(!isdrag){
			if(drag_return == false){
				lerp_to_center(this_level_selected * -max_espace_ui);
				lerp_size_change();
			}else{
				lerp_to_center(-transform.GetChild(this_level_selected).transform.localPosition.x);
				lerp_size_change();
			}
		}else{
			lerp_size_change();
		}
		// Runs on top of the snapping lerp and ends once the strip is within 2 units of the
		// target.
		if(left_click == true){
			mouvement_scrollrectall(newx_localposition);
			if(transform.localPosition.x >= newx_localposition - 2){
				left_click = false;
			}
		}else if(right_click == true){
			mouvement_scrollrectall(newx_localposition);
			if(transform.localPosition.x <= newx_localposition + 2){
				right_click = false;
			}
		}
	}

	void lerp_size_min(){
		for(int i = 0;i < nombre_level;i++){
			transform.GetChild(i).GetComponent<RectTransform>().localScale = new Vector2(0.55f,0.55f);
		}
	}

	/// <summary>
	/// Eases the previous selection toward scale 0.5 and the current one toward 1.1, or 0.87 for
	/// child 3. The factor is smoothDeltaTime × 36.3, about 0.6 at 60 fps.
	/// </summary>
	void lerp_size_change(){
		float speed = 16.5f;
		RectTransform past_button = transform.GetChild(past_button_index).GetComponent<RectTransform>();
		RectTransform next_button = transform.GetChild(next_button_index).GetComponent<RectTransform>();
		float newx_next = 0;
		float new_scale_past = Mathf.Lerp(past_button.localScale.x,0.5f,Time.smoothDeltaTime * speed * 2.2f);
		if(next_button_index != 3){
			newx_next = Mathf.Lerp(next_button.localScale.x,1.1f,Time.smoothDeltaTime * speed * 2.2f);
		}else{
			newx_next = Mathf.Lerp(next_button.localScale.x,0.87f,Time.smoothDeltaTime * speed * 2.2f);
		}

		past_button.localScale = new Vector3(new_scale_past,new_scale_past,new_scale_past);

		next_button.localScale = new Vector3(newx_next,newx_next,newx_next);
	}

	void lerp_to_center(float position){
		float newx_localpositiontransition = Mathf.Lerp(transform.localPosition.x,position,Time.smoothDeltaTime * 7f);
		transform.localPosition = new Vector2(newx_localpositiontransition,transform.localPosition.y);
	}

	public void start_drag(){
		isdrag = true;
	}

	public void stop_drag(){
		isdrag = false;
	}

	/// <summary>
	/// Does nothing at the last child when drag_return is false. Otherwise it targets two thirds of
	/// a spacing to the left using integer division: spacing 300 gives 300 - 100 = 200.
	/// </summary>
	public void right(){
		if(nombre_level-1 == this_level_selected && drag_return == false){
			right_click = false;
		}else{
			right_click = true;
			newx_localposition = transform.localPosition.x - (max_espace_ui - max_espace_ui / 3);
		}
	}

	public void left(){
		if(this_level_selected == 0 && drag_return == false){
			left_click = false;
		}else{
			left_click = true;
			newx_localposition = transform.localPosition.x + (max_espace_ui - max_espace_ui / 3);
		}
	}

	void mouvement_scrollrectall(float newx_localposition){
		float newx_localpositiontransition = Mathf.Lerp(transform.localPosition.x,newx_localposition,Time.smoothDeltaTime * 30f);
		transform.localPosition = new Vector2(newx_localpositiontransition,transform.localPosition.y);
	}

	/// <summary>
	/// An open choice is saved as the selection at once. A locked one opens unlock_panel, found
	/// three parents up, and shows its price.
	/// </summary>
	public void select_char_onclick(){
		if(game_manager.all_char[this_level_selected].type_fly == "open"){
			game_manager.all_paremetres.index_char_fly = this_level_selected;
			game_manager.save();
		}else{
			transform.parent.parent.parent.FindChild("unlock_panel").gameObject.SetActive(true);
			GetComponent<select_char_to_use>().switch_button.SetActive(false);
			Text unlock_text = transform.parent.parent.parent.FindChild("unlock_panel").FindChild("main_ui").FindChild("background_setting").FindChild("text-unlock").GetComponent<Text>();
			unlock_text.text = game_manager.all_char[this_level_selected].price + " point \n to unlock this \n fly char";
		}
	}

	/// <summary>
	/// Does nothing without enough points. Otherwise it pays, opens, selects and saves the choice,
	/// then hides the panel and the child's price label. Lowering total_point leaves inter_point
	/// behind, so Update then counts the shown number down.
	/// </summary>
	public void unlock_char_onclick(){		
		if(game_manager.all_paremetres.total_point >= game_manager.all_char[this_level_selected].price){
			game_manager.all_paremetres.total_point -= game_manager.all_char[this_level_selected].price;
			game_manager.all_char[this_level_selected].type_fly = "open";
			game_manager.all_paremetres.index_char_fly = this_level_selected;
			game_manager.save();
			GetComponent<select_char_to_use>().background_point.transform.FindChild("text_point").GetComponent<Text>().text = game_manager.all_paremetres.total_point.ToString();
			transform.parent.parent.parent.FindChild("unlock_panel").gameObject.SetActive(false);
			GameObject.Find("scroolrectall").transform.GetChild(this_level_selected).FindChild("Text").gameObject.SetActive(false);
			StartCoroutine(zom_camera_win());
		}
	}

	public void go_to_last_scene(){
		SceneManager.LoadScene(1);
	}

	/// <summary>
	/// After 0.2 s this shows the counter rounded to a whole number. It then moves the counter
	/// smoothDeltaTime / 0.2 of the way to the real total, about 0.08 at 60 fps.
	/// </summary>
	IEnumerator wait_to_lerp(){
		yield return new WaitForSeconds(0.2f);
		GetComponent<select_char_to_use>().background_point.transform.FindChild("text_point").GetComponent<Text>().text = game_manager.inter_point.ToString("0");
		game_manager.inter_point = Mathf.Lerp(game_manager.inter_point,game_manager.all_paremetres.total_point,Time.smoothDeltaTime/0.2f);
	}

	/// <summary>
	/// Holds the camera Animator's "iswin" flag true for one second.
	/// </summary>
	IEnumerator zom_camera_win(){
		Animator cam_anim = GameObject.Find("Main Camera").GetComponent<Animator>();
		cam_anim.SetBool("iswin",true);
		yield return new WaitForSeconds(1f);
		cam_anim.SetBool("iswin",false);
	}
}
