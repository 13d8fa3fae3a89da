/*
 * Recolours a tile from loadallcolors.co at index_color once the player touches it. The touch can
 * come from a Player trigger on this object or from trigger_particle_tiles on a child. The next
 * Update applies the colour and then clears is_touch, so each touch recolours once.
 */
using UnityEngine;

public class tiles_change_color_with_char : MonoBehaviour {


	[Header("active change color ")]
	public bool active_color_when_touch;

	[Range(0,19)]
	public int index_color;
			

	
	
	[Space]
	[Header("select type changing")]
	public bool type1;
	public bool type2;

	
	[Space]
	GameObject g;

	[HideInInspector]
	public bool is_touch;
	// Use this for initialization
	void Start () {

		is_touch = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (active_color_when_touch && is_touch) {

			color_change_when_touch();

		}
	}


	void color_change_when_touch(){

		// type1 is checked first and recolours the backbox child; type2 colours the first
		// SpriteRenderer GetComponentInChildren finds, which can be one on this object.
		if (type1) {
			
			transform.FindChild("backbox").GetComponent<SpriteRenderer>().color = loadallcolors.co[index_color,0];
			
		}
		
		else if (type2) {
			
			transform.GetComponentInChildren<SpriteRenderer>().color = loadallcolors.co[index_color,0];					
			
		}
		
		
		//change color particle system
		
		if (transform.FindChild("Particle System")) {
			
			// The particles copy the backbox colour, not the colour chosen by type2.
			transform.FindChild("Particle System").GetComponent<ParticleSystem>().startColor = transform.FindChild("backbox").GetComponent<SpriteRenderer>().color;
			
			
		}

		is_touch = false;
	}

	void OnTriggerEnter2D(Collider2D collider2d){

		if (	collider2d.tag == "Player") {


			is_touch = true;
			


		}
	}
}
