/*
 * Lays out the character-select screen for the display's aspect ratio and shows the player's point
 * total. Start takes the first aspect band the main camera meets (≥ 2, ≥ 1.7, ≥ 1.6, ≥ 1.5) and
 * gives five RectTransforms fixed sizes and anchored positions. Below 1.5, the authored layout is
 * kept.
 */
using UnityEngine;
using UnityEngine.UI;

public class select_char_to_use : MonoBehaviour {

	public GameObject background_char_select;
	public GameObject background_affichage_char;
	public GameObject button_left;
	public GameObject button_right;
	public GameObject background_point;
	public GameObject switch_button;

	// Use this for initialization
	void Start () {

		// Found by name rather than by a field, and it keeps its own x position in every band.
		RectTransform background_char = GameObject.Find ("background_char").GetComponent<RectTransform> ();

		// For example, 16:9 (1.78) lands in the second band, 16:10 (1.6) in the third and 3:2
		// (1.5) in the fourth.
		if (Camera.main.aspect >= 2f) {

			donne_width_height_to_level_background (background_char, 674f, 310f, background_char.localPosition.x, -22.3f);
			donne_width_height_to_level_background (background_point.GetComponent<RectTransform> (), 220f, 50f, 0f, 170f);
			donne_width_height_to_level_background (background_char_select.GetComponent<RectTransform> (), 500f, 85f, 0f, -125f);
			donne_width_height_to_level_background (background_affichage_char.GetComponent<RectTransform> (), 130f, 130f, 0f, -22.7f);
			donne_width_height_to_level_background (switch_button.GetComponent<RectTransform> (), 260f, 70f, 0f, -55f);

		} else if (Camera.main.aspect >= 1.7f) {

			donne_width_height_to_level_background (background_char, 674f, 350f, background_char.localPosition.x, -22.3f);
			donne_width_height_to_level_background (background_point.GetComponent<RectTransform> (), 220f, 50f, 0f, 193f);
			donne_width_height_to_level_background (background_char_select.GetComponent<RectTransform> (), 500f, 80f, 0f, -145f);
			donne_width_height_to_level_background (background_affichage_char.GetComponent<RectTransform> (), 150f, 150f, 0f, -29f);
			donne_width_height_to_level_background (switch_button.GetComponent<RectTransform> (), 260f, 70f, 0f, -64f);

		} else if (Camera.main.aspect >= 1.6f) {

			donne_width_height_to_level_background (background_char, 674f, 400f, background_char.localPosition.x, -22.3f);
			donne_width_height_to_level_background (background_point.GetComponent<RectTransform> (), 200f, 37f, 0f, 221f);
			donne_width_height_to_level_background (background_char_select.GetComponent<RectTransform> (), 510f, 80f, 0f, -160f);
			donne_width_height_to_level_background (background_affichage_char.GetComponent<RectTransform> (), 180f, 180f, 0f, -29f);
			donne_width_height_to_level_background (switch_button.GetComponent<RectTransform> (), 260f, 70f, 0f, -67f);

		} else if (Camera.main.aspect >= 1.5f) {
			
			donne_width_height_to_level_background (background_char, 674f, 400f, background_char.localPosition.x, -30f);
			donne_width_height_to_level_background (background_point.GetComponent<RectTransform> (), 200f, 50f, 0f, 222f);
			donne_width_height_to_level_background (background_char_select.GetComponent<RectTransform> (), 510f, 80f, 0f, -160f);
			donne_width_height_to_level_background (background_affichage_char.GetComponent<RectTransform> (), 180f, 180f, 0f, -32.5f);
			donne_width_height_to_level_background (switch_button.GetComponent<RectTransform> (), 260f, 70f, 0f, -90f);

		}


		// The point text is written only when inter_point equals total_point; otherwise it is left
		// as it is.
		if (game_manager.inter_point == game_manager.all_paremetres.total_point) {
			background_point.transform.FindChild ("text_point").GetComponent<Text> ().text = game_manager.all_paremetres.total_point.ToString ();
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Width and height become the true size only when the element's anchors coincide, since
	/// sizeDelta is measured relative to the anchors. anchoredPosition is likewise relative to the
	/// anchors.
	/// </summary>
	private void donne_width_height_to_level_background(RectTransform transform_gameobject, float width, float height, float position_x, float position_y){
		transform_gameobject.sizeDelta = new Vector2 (width, height);
		transform_gameobject.anchoredPosition = new Vector2 (position_x, position_y);
	}
}
