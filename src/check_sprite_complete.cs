using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the practice sprite for checkpoint runs and the complete sprite otherwise.
/// </summary>
public class check_sprite_complete : MonoBehaviour {

	public Sprite sprite_complete;
	public Sprite Sprite_practice;

	// Use this for initialization
	void Start () {
		print ("checkpoint : " + game_manager.is_checkpoint);
		if (game_manager.is_checkpoint == true) {
			GetComponent<Image> ().sprite = Sprite_practice;
		} else if (game_manager.is_checkpoint == false) {
			GetComponent<Image> ().sprite = sprite_complete;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
