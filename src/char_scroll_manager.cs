/*
 * Runs a looping carousel of character choices that works like the fly carousel, but uses
 * source_simple sprites, the type field and game_manager.all_paremetres.index_char. Buttons are
 * resized through RectTransform sizeDelta, between width/height and width_zoom/height_zoom,
 * instead of by scale. Start also loops a music clip and removes the ad banner before placing the
 * strip. Update wraps children, selects the one nearest "center", refreshes the preview and snaps
 * the strip. The UI callbacks handle dragging, stepping, selecting and buying.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class char_scroll_manager : MonoBehaviour {
	public GameObject ecran_affichage;
	public bool right_click;
	public bool left_click;
	/// <summary>
	/// Size of an unselected button. The zoom pair is the size the selected button grows to.
	/// </summary>
	public int width;
	public int height;
	public int width_zoom;
	public int height_zoom;
	public int past_button_index;
	public int next_button_index;
	bool isdrag;
	bool is_in_center;
	float min_level_ui;
	public int max_espace_ui;
	/// <summary>
	/// Public, but Awake overwrites it with the child count.
	/// </summary>
	public int nombre_level;
	public int this_level_selected;
	float newx_localposition;
	float[] center_position_ui;
	float demi_items_x_position;
	public bool drag_return = true;
	void Awake(){
		GetComponent<select_char_to_use>().background_point.transform.FindChild("text_point").GetComponent<Text>().text = game_manager.all_paremetres.total_point.ToString();
		// Sprites and price labels are set for every game_manager.all_char entry, so there must be
		// at least that many children.
		for(int i = 0;i < game_manager.all_char.Count;i++){
			transform.GetChild(i).GetComponent<Image>().sprite = Resources.Load<Sprite>(game_manager.all_char[i].source_simple);
			if(game_manager.all_char[i].type != "open"){
				transform.GetChild(i).FindChild("Text").GetComponent<Text>().text = game_manager.all_char[i].price.ToString();
			}else{
				transform.GetChild(i).FindChild("Text").gameObject.SetActive(false);
			}
		}
		nombre_level = transform.childCount;
		center_position_ui = new float[nombre_level];
		for(int i = 0;i < nombre_level;i++){
			transform.GetChild(i).transform.localPosition =new Vector2(i * max_espace_ui,transform.GetChild(i).transform.localPosition.y);
		}
		newx_localposition = 0;
		// For 10 children this reads child 4, and for 9 children child 5. That child's world x
		// becomes the right wrap edge.
		if(nombre_level % 2 == 0){
			demi_items_x_position = Mathf.Abs(transform.GetChild(nombre_level / 2 - 1).transform.position.x);
		}else{
			demi_items_x_position = Mathf.Abs(transform.GetChild(nombre_level / 2 + 1).transform.position.x);
		}
	}
	void Start () {
		GameObject.Find("Audio Source music").GetComponent<AudioSource>().loop = true;
		// Uses clip 6 of audio_char_manager.audiocharmanager.sfxclip, and calls Play only when the
		// source is not already playing.
		GameObject.Find("Audio Source music").GetComponent<AudioSource>().clip = audio_char_manager.audiocharmanager.sfxclip[6];
		if(!GameObject.Find("Audio Source music").GetComponent<AudioSource>().isPlaying){
			GameObject.Find("Audio Source music").GetComponent<AudioSource>().Play();
		}
		ads_manager_script.ads_manager_static.remove_banner();
		is_in_center = false;
		past_button_index = nombre_level - 1;
		// The last child counts as the previously enlarged one and child 0 as the current one, so
		// the first resize has two buttons to work on.
		next_button_index = 0;
		lerp_size_change();
		lerp_size_min();
		// Places the saved child at the strip origin; index 3 with spacing 250 gives x -750.
		transform.localPosition = new Vector2(game_manager.all_paremetres.index_char * -max_espace_ui,transform.localPosition.y);
	}

	void Update () {
		if(game_manager.inter_point == game_manager.all_paremetres.total_point){
			GetComponent<select_char_to_use>().background_point.transform.FindChild("text_point").GetComponent<Text>().text = game_manager.all_paremetres.total_point.ToString();
		}else if(game_manager.inter_point != game_manager.all_paremetres.total_point){
			// While the animated counter differs from the real total, a new wait_to_lerp starts
			// each frame.
			StartCoroutine(wait_to_lerp());
		}
		for(int i = 0;i < nombre_level;i++){
			center_position_ui[i] = Mathf.Abs(GameObject.Find("center").transform.position.x - transform.GetChild(i).transform.position.x);

			// Wrapping moves a child by the whole strip length, child count × max_espace_ui. With
			// 8 children at spacing 250 that is 2000, so the row never runs out.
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
		// The nearest child to "center" wins; when distances tie, the later index is chosen.
		min_level_ui = Mathf.Abs(Mathf.Min(center_position_ui));
		for(int i = 0;i < nombre_level;i++){
			if(min_level_ui == center_position_ui[i]){
				this_level_selected = i;
				// Only a change of selection moves the old index into past_button_index, which
				// makes lerp_size_change shrink it.
				if(next_button_index != this_level_selected){
					is_in_center = true;
					past_button_index = next_button_index;
					next_button_index = i;
					is_in_center = false;
				}
			}

			// Inside the loop, earlier iterations still see last frame's selection. The last
			// iteration leaves the panel colour, lock icon and preview for the current one.
			if(this_level_selected == game_manager.all_paremetres.index_char){
				ecran_affichage.transform.parent.GetComponent<Image>().color = Color.green;
			}else{
				ecran_affichage.transform.parent.GetComponent<Image>().color = Color.white;
			}
			if(game_manager.all_char[this_level_selected].type == "open"){
				ecran_affichage.transform.parent.GetComponent<Button>().interactable = true;
				ecran_affichage.transform.parent.GetChild(1).gameObject.SetActive(false);
			}else{
				// An unaffordable locked choice disables the button and tints the lock child
				// black. An affordable one tints it white.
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
		}
		// Without a drag, the strip eases toward either the index's fixed slot or the selected
		// child's current local x, depending on drag_return.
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
		// A click animation ends when the strip is within 2 units of its target.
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

	/// <summary>
	/// Lerps each button toward width and height and never lets it go below them. Because it is
	/// only called from Start, a smaller button is set straight to base size.
	/// </summary>
	void lerp_size_min(){
		float speed = 16.5f;
		for(int i = 0;i < nombre_level;i++){
			RectTransform buttonrect = transform.GetChild(i).GetComponent<RectTransform>();
			float newy = Mathf.Lerp(buttonrect.sizeDelta.y,height,Time.smoothDeltaTime *speed);
			float newx = Mathf.Lerp(buttonrect.sizeDelta.x,width,Time.smoothDeltaTime *speed);
			if(newx <= width){
				newx = width;
			}
			if(newy <= height){
				newy = height;
			}
			transform.GetChild(i).GetComponent<RectTransform>().sizeDelta = new Vector2(newx,newy);
		}
	}

	/// <summary>
	/// The current button's width moves at smoothDeltaTime × 16.5, while its height and both of the
	/// previous button's sides move 2.2 times faster. At 60 fps those factors are about 0.28 and
	/// 0.6.
	/// </summary>
	void lerp_size_change(){
		float speed = 16.5f;
		RectTransform past_button = transform.GetChild(past_button_index).GetComponent<RectTransform>();
		RectTransform next_button = transform.GetChild(next_button_index).GetComponent<RectTransform>();
		float newx_next = Mathf.Lerp(next_button.sizeDelta.x,width_zoom,Time.smoothDeltaTime * speed);
		float new_scale_pastx = Mathf.Lerp(past_button.sizeDelta.x,width,Time.smoothDeltaTime * speed * 2.2f);
		float newy = Mathf.Lerp(next_button.sizeDelta.y,height_zoom,Time.smoothDeltaTime * speed * 2.2f);
		float new_scale_pasty = Mathf.Lerp(past_button.sizeDelta.y,height,Time.smoothDeltaTime * speed * 2.2f);
		// If either side comes within 0.5 of the zoom size, both sides snap to it; with width_zoom
		// 300, a width of 299.6 becomes 300.
		if(newx_next > width_zoom - 0.5f || newy > height_zoom - 0.5f){
			newy = height_zoom;
			newx_next = width_zoom;
			next_button.sizeDelta = new Vector2(newx_next,newy);
		}else{
			next_button.sizeDelta = new Vector2(newx_next,newy);
		}
		// The shrinking button snaps to base size once within 0.5 of it.
		if(new_scale_pastx < width + 0.5f || new_scale_pasty < height + 0.5f){
			new_scale_pasty = height;
			new_scale_pastx = width;
			past_button.sizeDelta = new Vector2(new_scale_pastx,new_scale_pasty);
		}else{
			past_button.sizeDelta = new Vector2(new_scale_pastx,new_scale_pasty);
		}
	}

	void lerp_to_center(float position){
		// Moves the strip smoothDeltaTime × 8 of the remaining distance each frame.
		float newx_localpositiontransition = Mathf.Lerp(transform.localPosition.x,position,Time.smoothDeltaTime * 8f);
		transform.localPosition = new Vector2(newx_localpositiontransition,transform.localPosition.y);
	}

	public void start_drag(){
		isdrag = true;
	}

	public void stop_drag(){
		isdrag = false;
	}

	/// <summary>
	/// Does nothing at the last child when drag_return is false. Otherwise it steps two thirds of a
	/// spacing left using integer division: 250 - 83 = 167.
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
	/// An open character is saved as the selection. A locked one opens the unlock panel three
	/// parents up, hides switch_button and shows the price.
	/// </summary>
	public void select_char_onclick(){
		if(game_manager.all_char[this_level_selected].type == "open"){
			game_manager.all_paremetres.index_char = this_level_selected;
			game_manager.save();
		}else{
			transform.parent.parent.parent.FindChild("unlock_panel").gameObject.SetActive(true);
			GetComponent<select_char_to_use>().switch_button.SetActive(false);
			Text unlock_text = transform.parent.parent.parent.FindChild("unlock_panel").FindChild("main_ui").FindChild("background_setting").FindChild("text-unlock").GetComponent<Text>();
			unlock_text.text = game_manager.all_char[this_level_selected].price + " point \n to unlock this jump char";
		}
	}

	/// <summary>
	/// Only runs when total_point covers the price. It pays, opens, selects and saves, then hides
	/// the panel and the child's price label and plays the camera animation. The shown total then
	/// counts down through inter_point.
	/// </summary>
	public void unlock_char_onclick(){		
		if(game_manager.all_paremetres.total_point >= game_manager.all_char[this_level_selected].price){
			game_manager.all_paremetres.total_point -= game_manager.all_char[this_level_selected].price;
			game_manager.all_char[this_level_selected].type = "open";
			game_manager.all_paremetres.index_char = this_level_selected;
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
	/// After 0.2 s this shows the counter rounded to a whole number, then moves it smoothDeltaTime
	/// / 0.2 of the way to total_point.
	/// </summary>
	IEnumerator wait_to_lerp(){
		yield return new WaitForSeconds(0.2f);
		GetComponent<select_char_to_use>().background_point.transform.FindChild("text_point").GetComponent<Text>().text = game_manager.inter_point.ToString("0");
		game_manager.inter_point = Mathf.Lerp(game_manager.inter_point,game_manager.all_paremetres.total_point,Time.smoothDeltaTime/0.2f);
	}

	/// <summary>
	/// Keeps the camera Animator's "iswin" flag true for one second.
	/// </summary>
	IEnumerator zom_camera_win(){
		Animator cam_anim = GameObject.Find("Main Camera").GetComponent<Animator>();
		cam_anim.SetBool("iswin",true);
		yield return new WaitForSeconds(1f);
		cam_anim.SetBool("iswin",false);
	}
}
