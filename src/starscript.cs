/*
 * Shows a level's star rating at Start by setting three Image sprites to the filled or empty
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class starscript : MonoBehaviour {
	
	public int number_stars;
	//nombre d'etoile
	

	public GameObject star1;
	//recuperer star 1
	
	public GameObject star2;
	//recuperer star 2
	
	public GameObject star3;
	//rechercher star 3


	public Sprite sprite_true;
	//acces à sprite1
	
	public Sprite sprite_false;
	//acces à sprite2
		
	
	
	void Awake(){
		
		
	
			
	}
	void Start () { 
		
		// manager_scroll sets index_level to the list position plus 4, so subtracting 4 maps it
		// back: index_level 6 reads all_levels[2].
		number_stars = game_manager.all_levels[transform.parent.GetComponent<gotolevelmenu>().index_level - 4].stars;

		if (number_stars == 1) {
			
			star1.GetComponent<Image>().sprite = sprite_true;
			star2.GetComponent<Image>().sprite = sprite_false;
			star3.GetComponent<Image>().sprite = sprite_false;
			
			
		}
		
		else if (number_stars == 2) {
			
			
			star1.GetComponent<Image>().sprite = sprite_true;
			star2.GetComponent<Image>().sprite = sprite_true;
			star3.GetComponent<Image>().sprite = sprite_false;
			
		}
		
		else if (number_stars == 3) {
			
			
			star1.GetComponent<Image>().sprite = sprite_true;
			star2.GetComponent<Image>().sprite = sprite_true;
			star3.GetComponent<Image>().sprite = sprite_true;
			
		}
		 
		else {
			
			
			// Any count other than 1, 2 or 3, including 0, leaves all three stars empty.
			star1.GetComponent<Image>().sprite = sprite_false;
			star2.GetComponent<Image>().sprite = sprite_false;
			star3.GetComponent<Image>().sprite = sprite_false;
			
			
		}
		
	}
	
	
	void Update () {
		
		
	}
}
