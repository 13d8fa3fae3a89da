using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

/// <summary>
/// Looping level carousel: one card per level scene, wraps cards around when looping, recentres on
/// the card nearest "center", and zooms the selected card.
/// </summary>
public class manager_scroll : MonoBehaviour {


	change_color_cam color_script_cam;
	int set_nombre_level;

	public GameObject level_prefab;

	public GameObject background_point;
	
	[HideInInspector]
	public bool is_char_mode,right_click,left_click;
	[HideInInspector]
	public int width,height;
	[HideInInspector]
	public int width_zoom,height_zoom,past_button_index,next_button_index;


	bool isdrag,is_in_center;

	
	float min_level_ui;

	public int max_espace_ui;

	public int nombre_level,this_level_selected;

	public bool drag_return = true;
	
	float newx_localposition;

	float[] center_position_ui;

	float demi_items_x_position;


	void Awake(){

		color_script_cam = GameObject.Find("change_color").GetComponent<change_color_cam>();

		//recupere index niveau
		game_manager.index_past_level = SceneManager.GetActiveScene().buildIndex;

		// Level count is every build scene except 5 non-level scenes; card i opens scene i + 4.
		set_nombre_level =  SceneManager.sceneCountInBuildSettings-5;

		Debug.Log("set_nombre_level : "+set_nombre_level);

		for (int i =0 ; i<set_nombre_level ; i++) {

			GameObject comp_level_prefab = Instantiate(level_prefab); 

			//parent la prfab a this gameobject
			comp_level_prefab.transform.SetParent(this.transform);

			//attribu un nom au prefab
			transform.GetChild(i).name = "level_"+i; 
		
			//wire buttons sur sceen actuelle
			transform.GetChild(i).FindChild("right_button").GetComponent<Button>().onClick.AddListener(() => right());

			// Both the side button and its "cadre" child get the listener, so a tap on either one
			// moves the carousel.
			transform.GetChild(i).FindChild("right_button").FindChild("cadre").GetComponent<Button>().onClick.AddListener(() => right());
		
			transform.GetChild(i).FindChild("left_button").FindChild("cadre").GetComponent<Button>().onClick.AddListener(() => left());

			transform.GetChild(i).FindChild("left_button").GetComponent<Button>().onClick.AddListener(()=>left());

			//donne l'index du level a l'objet avec comme script "gotolevelmenu"
			transform.GetChild(i).GetComponent<gotolevelmenu>().index_level = i +4;

		}

		//vide les level de checkpoint
		game_manager.checkpoint_level.Clear();

		// Taken from childCount rather than set_nombre_level, so any extra child would also be
		// treated as a level card.
		nombre_level = transform.childCount;

		Debug.Log("set_nombre_level : "+nombre_level);

		center_position_ui = new float[nombre_level];


		//recupere nombre de level complet avec couleurs bonus et complet normale
		game_manager.all_stats.complete_level_satats = 0;

		game_manager.all_stats.complete_practice_level_satats = 0;

		// Cards are spaced max_espace_ui apart, starting at 0; all_levels must have at least
		// nombre_level entries.
		for (int j = 0 ; j<nombre_level ; j++){

			//position item
			transform.GetChild(j).transform.localPosition = new Vector2(j*max_espace_ui, transform.GetChild(j).transform.localPosition.y);
		
			//nombre de levels complet avec couleurs bonus
			if (game_manager.all_levels[j].complet_level_normale >=1) {

				game_manager.all_stats.complete_level_satats++;
			}

			//nombre de levels complet normale avec couleurs bonus
			if (game_manager.all_levels[j].complet_level_checkpoint >=1) {

				game_manager.all_stats.complete_practice_level_satats++;
			}

		}

		//save
		game_manager.save_all_stats();

		//donne 0 a la variable
		newx_localposition = 0;



		//caculer la  position horisontal de la moitier des items
		if (nombre_level%2==0) {

			demi_items_x_position = Mathf.Abs(transform.GetChild(nombre_level/2 -2).transform.position.x); // devisé en deux et soustraire par deux car liste commence par default en 0....
		}
		else{

			demi_items_x_position = Mathf.Abs(transform.GetChild(nombre_level/2 -1).transform.position.x); // devisé en deux 
		}
		


		if (!is_char_mode) {

			//change the wifth height of background level and sa positions


		

			for (int k = 0; k<nombre_level ; k++) {



				//recupere les RectTransform des composant du prefab
				RectTransform this_level_prefab = transform.GetChild(k).GetComponent<RectTransform>();

				GameObject background_star = transform.GetChild(k).transform.FindChild("background_stars").gameObject;

				GameObject panel_bar = transform.GetChild(k).transform.FindChild("Panel_bar").gameObject;
				
				GameObject button_go_level = transform.GetChild(k).transform.FindChild("button_go_level").gameObject;

				RectTransform left_button = this_level_prefab.FindChild("left_button").GetComponent<RectTransform>();

				RectTransform right_button = this_level_prefab.FindChild("right_button").GetComponent<RectTransform>();


				// Layout presets by screen aspect, widest first; below 3:2 no preset applies and
				// the prefab sizes are kept.
				if (Camera.main.aspect >= 2f) {

					donne_width_height_to_level_background(left_button, 50, 50, 77,-30);

					donne_width_height_to_level_background(right_button, 50, 50, -77,-30);
					
					donne_width_height_to_level_background(this_level_prefab, 750, 310,  transform.GetChild(k).transform.localPosition.x,-22.3f);

					donne_width_height_to_level_background(background_point.GetComponent<RectTransform>(), 300, 50, 0,170);

					donne_width_height_to_level_background(background_star.GetComponent<RectTransform>(), 200, 65,-105,-36);

					donne_width_height_to_level_background(button_go_level.GetComponent<RectTransform>(), 400, 90,0,-126);

					donne_width_height_to_level_background(panel_bar.GetComponent<RectTransform>(), 359, 129,165,145);
				}
				//(7/4)
				else if (Camera.main.aspect >= (17f/10f)) {

					donne_width_height_to_level_background(left_button, 50, 50, 77,-30);

					donne_width_height_to_level_background(right_button, 50, 50, -77,-30);
					
					donne_width_height_to_level_background(this_level_prefab, 750, 350, transform.GetChild(k).transform.localPosition.x,-22.3f);

					donne_width_height_to_level_background(background_point.GetComponent<RectTransform>(), 300, 50, 0,193);

					donne_width_height_to_level_background(background_star.GetComponent<RectTransform>(), 200, 65,-105,-40);

					donne_width_height_to_level_background(button_go_level.GetComponent<RectTransform>(), 400, 90,0,-145);

					donne_width_height_to_level_background(panel_bar.GetComponent<RectTransform>(), 359, 129,165,160);
					
				}
				//16/10
				else if (Camera.main.aspect >= (16f/10f)) {

					donne_width_height_to_level_background(left_button, 50, 50, 77,-30);

					donne_width_height_to_level_background(right_button, 50, 50, -77,-30);
					
					donne_width_height_to_level_background(this_level_prefab, 750, 400,  transform.GetChild(k).transform.localPosition.x,-22.3f);

					donne_width_height_to_level_background(background_point.GetComponent<RectTransform>(), 300, 50, 0,219);

					donne_width_height_to_level_background(background_star.GetComponent<RectTransform>(), 200, 65,-105,-47);

					donne_width_height_to_level_background(button_go_level.GetComponent<RectTransform>(), 400, 90,0,-165);

					donne_width_height_to_level_background(panel_bar.GetComponent<RectTransform>(), 359, 129,165,180);
					
					
				}
				//3/2
				else if (Camera.main.aspect >=(3f/2f)) {

					donne_width_height_to_level_background(left_button, 50, 50, 77,-30);

					donne_width_height_to_level_background(right_button, 50, 50, -77,-30);
					
					donne_width_height_to_level_background(this_level_prefab, 750, 400,  transform.GetChild(k).transform.localPosition.x,-30);

					donne_width_height_to_level_background(background_point.GetComponent<RectTransform>(), 300, 50, 0,222);

					donne_width_height_to_level_background(background_star.GetComponent<RectTransform>(), 200, 65,-105,-47);

					donne_width_height_to_level_background(button_go_level.GetComponent<RectTransform>(), 400, 90,0,-165);

					donne_width_height_to_level_background(panel_bar.GetComponent<RectTransform>(), 359, 129,165,180);
				}

				//set point
				if (game_manager.inter_point == game_manager.all_paremetres.total_point) {

					background_point.transform.FindChild("text_point").GetComponent<Text>().text = game_manager.all_paremetres.total_point.ToString();
				}
			}
		}
	}


	void Start(){

		// play audio music
		GameObject.Find("Audio Source music").GetComponent<AudioSource>().loop = true;

		//change song
		GameObject.Find("Audio Source music").GetComponent<AudioSource>().clip = audio_char_manager.audiocharmanager.sfxclip[6];

		// Only starts playback when stopped, so returning to this screen does not restart a track
		// that is already playing.
		if (!GameObject.Find("Audio Source music").GetComponent<AudioSource>().isPlaying){

			GameObject.Find("Audio Source music").GetComponent<AudioSource>().Play();
		}
		

		//remove banner
		ads_manager_script.ads_manager_static.remove_banner();

		//check nombre fois quitter niveau
		game_manager.all_paremetres.ads_select_level += 1;

		//si joueur quitter niveau x temp appeller pub

		if (game_manager.all_paremetres.ads_select_level >= 8) {

			//show ads
						ads_manager_script.ads_manager_static.show_intertital(SceneManager.GetActiveScene().buildIndex);
		}

		//disable is index dans le center
		is_in_center = false;


		//past level index
		past_button_index = nombre_level -1 ;

		//next level index
		next_button_index = 0;
			

		//apelle la fonction de size lerp
		lerp_size_change();

		//position initiale
		transform.localPosition = new Vector2(game_manager.index_level_selection * -max_espace_ui, transform.localPosition.y);
	}

	/// <summary>
	/// Runs every frame: animates the points counter, wraps cards, picks the nearest card,
	/// recentres or follows a click.
	/// </summary>
	void Update(){

		//set points
		if (game_manager.inter_point == game_manager.all_paremetres.total_point) {

			background_point.transform.FindChild("text_point").GetComponent<Text>().text = game_manager.all_paremetres.total_point.ToString();
		}
		else if (game_manager.inter_point != game_manager.all_paremetres.total_point) {

			//change text en temp
			//fonction qui fais l'animation
			StartCoroutine(wait_to_lerp());
		}




		

		//calcule position de chaque items par rapport  au center
		for (int i = 0 ; i<nombre_level ;i++) {

			// Distance of each card from the "center" object, which is looked up by name each
			// frame.
			center_position_ui[i] = Mathf.Abs(GameObject.Find("center").transform.position.x - transform.GetChild(i).transform.position.x);

			//si elements est plus petit que la position minimuim
			if (drag_return) {
				
				// A card past the left edge jumps right by the full strip width, so with 6 cards
				// at 800 spacing it moves by 4800.
				if (transform.GetChild(i).transform.position.x < -demi_items_x_position) {

					float x = transform.GetChild(i).transform.localPosition.x;
					
					float y = transform.GetChild(i).transform.localPosition.y;

					transform.GetChild(i).transform.localPosition = new Vector2(x + nombre_level*max_espace_ui, y); 
				}

				//si elements est plus grand que la position maximum
				else if (transform.GetChild(i).transform.position.x > demi_items_x_position ) {

					float x = transform.GetChild(i).transform.localPosition.x;
					
					float y = transform.GetChild(i).transform.localPosition.y;

					transform.GetChild(i).transform.localPosition = new Vector2(x - nombre_level*max_espace_ui, y); 
				}

		

		
			}
		}
		
		// Selection ties go to the last matching index, since the loop below keeps overwriting
		// this_level_selected.
		min_level_ui = Mathf.Abs(Mathf.Min(center_position_ui));
		
		
		//check si cell asigner est le plus pret au center
		for (int i = 0; i< nombre_level ;i++) {
			
			if (min_level_ui == center_position_ui[i]) {
				
				this_level_selected = i;
				
				// Only a change of nearest card rolls the pair forward and triggers a colour
				// change, so a steady selection does nothing.
				if (next_button_index != this_level_selected) {
					
					is_in_center = true;
				}
				
				if (is_in_center) {
					
					past_button_index = next_button_index;
					next_button_index = i;
					
					is_in_center = false;
				
				
					//debut change color
					color_script_cam.index = next_button_index;
					
					color_script_cam.chacol = true;
					
				}
				
			}
			
		}



		//faire bouger si le drag est false
		if (!isdrag) {

			//differentes facon de deplacer(normale et avec remise en place toujours a gauche)
			if (!drag_return) {

				// Without looping, card i sits at i * spacing, so the target is -i * spacing; when
				// looping the card's current local x is used because wrapping shifts it.
				lerp_to_center( this_level_selected*-max_espace_ui );
			}

			else if (drag_return) {

				lerp_to_center( -transform.GetChild(this_level_selected).transform.localPosition.x);
			}




			//zoom appropie pour chaque frame
			lerp_size_change();
			
		}
		else{

			//zoom appropie pour chaque frame pour le drag
			lerp_size_change();
		}


		//click gauche
		if (left_click) {

			mouvement_scrollrectall(newx_localposition);

			// A 2-unit tolerance ends the click move, since the lerp approaches the target without
			// ever reaching it exactly.
			if (transform.localPosition.x >= (newx_localposition - 2)) {

				left_click = false;
			}
			
		}

		//click droit
		else if (right_click) {

			mouvement_scrollrectall(newx_localposition);



			if (transform.localPosition.x <= (newx_localposition + 2)) {

				right_click = false;
			}
		}
	}




	/// <summary>
	/// Sets size and anchored position together; used by the aspect presets above.
	/// </summary>
	void donne_width_height_to_level_background(RectTransform transform_gameobject, float width, float height, float position_x, float position_y){

		transform_gameobject.sizeDelta = new Vector2(width,height) ;

		transform_gameobject.anchoredPosition = new Vector2(position_x,position_y);

	}


	/// <summary>
	/// Only in char mode: grows the selected card towards the zoom size and shrinks the previous
	/// one to its base size.
	/// </summary>
	void lerp_size_change(){
		
		if (is_char_mode) {

			
			//valeur lerp
			float changesize = 16.5f;
			
			//recupere precedent
			RectTransform previous_cell_rect = transform.GetChild(past_button_index).GetComponent<RectTransform>();
			
			//recupere cell suivant
			RectTransform next_cell_rect = transform.GetChild(next_button_index).GetComponent<RectTransform>();
			
			
			//lerp sequence articulé
			
			//valeurs lerp temporaire
			float tempwidth = Mathf.Lerp(next_cell_rect.sizeDelta.x, width_zoom-1, Time.smoothDeltaTime * changesize);
			float tempwidthsec = Mathf.Lerp(previous_cell_rect.sizeDelta.x, width, Time.smoothDeltaTime * changesize);
			
			// Height grows 3.6 times faster than width.
			float tempheight = Mathf.Lerp(next_cell_rect.sizeDelta.y, height_zoom-1, Time.smoothDeltaTime * changesize *3.6f); //si width > largeur 
			float tempheightsec = Mathf.Lerp(previous_cell_rect.sizeDelta.y, height, Time.smoothDeltaTime * changesize);
			
			
			//si temps est plus grade que la largeur
			if (tempwidth >= width_zoom) {
				tempwidth = width_zoom;
			}
			
			//si temps est plus grade que la largeur
			if (tempheight >= height_zoom) {
				tempheight = height_zoom;
			}
			
			//si temp est inferieur a largeur premiere
			if (tempwidthsec <= width) {
				tempwidthsec = width;
			}
			
			//si temps est inferieur a largeur normale
			if (tempheightsec <= height) {
				tempheightsec = height;
			}
			
			
			
			//donner les valeurs changer au premiere et au deuxieme
			next_cell_rect.sizeDelta = new Vector2(tempwidth , tempheight);
			previous_cell_rect.sizeDelta = new Vector2(tempwidthsec , tempheightsec);	
			
		}
		
		
	}

	//lerp to center en fonction de l'index
	void lerp_to_center(float position){

		// Frame-rate-smoothed easing: each frame covers about 7 * dt of the remaining distance.
		float newx_transformation = Mathf.Lerp(this.transform.localPosition.x, position, Time.smoothDeltaTime * 7);
		
		this.transform.localPosition = new Vector2(newx_transformation, this.transform.localPosition.y);

	}



	//fonction drag
	public void start_drag(){

		isdrag = true;
	}

	//fonction stop drag
	public void stop_drag(){

		isdrag = false;
	}




	//fonction click droit
	public void right(){

		// Without looping, the last card is an end stop; when looping the carousel may always
		// move.
		if (nombre_level-1 == this_level_selected && !drag_return) {

			right_click = false;
		}
		else{

			right_click = true;

			// Moves two thirds of a card width, e.g. 600 for a spacing of 900, and the centring
			// lerp then finishes the move.
			newx_localposition = transform.localPosition.x - (max_espace_ui - max_espace_ui/3);

		}
	}

	//fonction click gauche
	public void left(){

		if (this_level_selected ==0 && !drag_return) {

			left_click = false;
		}
		else{

			left_click = true;
			
			newx_localposition = transform.localPosition.x + (max_espace_ui - max_espace_ui/3);

		}
	}

	void mouvement_scrollrectall(float newx_localposition){
		
		// Faster easing (30 * dt) than recentring, so a click moves quickly before settling.
		float newx_transformation = Mathf.Lerp(this.transform.localPosition.x, newx_localposition,Time.smoothDeltaTime * 30);
		
		this.transform.localPosition = new Vector2(newx_transformation, this.transform.localPosition.y);
		
		
	}


    public void go_to_last_scene() {

        //load main menu
        SceneManager.LoadScene(1);
		
		
	}

	IEnumerator wait_to_lerp(){

		// Zero-second wait delays the update to a later frame rather than doing it now.
		yield return new WaitForSeconds(0f);

		//set text points
		background_point.transform.FindChild("text_point").GetComponent<Text>().text = game_manager.inter_point.ToString("0");

		//incremeant inter point to real point
		game_manager.inter_point = Mathf.Lerp(game_manager.inter_point, game_manager.all_paremetres.total_point, Time.smoothDeltaTime/0.2f);


	}
}
