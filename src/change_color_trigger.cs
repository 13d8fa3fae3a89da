/*
 * When a Player-tagged collider enters, aims the change_color_cam on "changecolorload" at this
 * index, sets lenght to 8 and starts blending.
 */
using UnityEngine;

public class change_color_trigger : MonoBehaviour {

	[Range(0, 19)]
	public int index;

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter2D(Collider2D collider2d){
		if (collider2d.tag == "Player") {
			GameObject.Find("changecolorload").GetComponent<change_color_cam>().index = index;
			GameObject.Find("changecolorload").GetComponent<change_color_cam>().lenght = 8f;
			GameObject.Find("changecolorload").GetComponent<change_color_cam>().chacol = true;
		}
	}
}
