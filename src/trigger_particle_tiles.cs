/*
 * Sets particle emission from invert_public at Awake, then flips it on a Player trigger. With
 * invert_public false, the touch also sets is_touch on the parent's tiles_change_color_with_char,
 * so the parent recolours on its next Update.
 */
using UnityEngine;

public class trigger_particle_tiles : MonoBehaviour {


	public bool invert_public;



	// Use this for initialization
	void Awake () {


	
		if (invert_public) {
			
			// EmissionModule is a handle to the system, so setting enabled on this local changes
			// the particle system.
			ParticleSystem.EmissionModule em1 = GetComponent<ParticleSystem>().emission;
			
			em1.enabled = true;
			
			
		}
		else{

			ParticleSystem.EmissionModule em1 = GetComponent<ParticleSystem>().emission;
			
			em1.enabled = false;

		}


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D collider2d){



		if (collider2d.tag == "Player") {

			if (invert_public) {
				
				ParticleSystem.EmissionModule em1 = GetComponent<ParticleSystem>().emission;
				
				em1.enabled = false;
				
			}
			
			else{
				//invert false

				ParticleSystem.EmissionModule em1 = GetComponent<ParticleSystem>().emission;
				
				em1.enabled = true;

				transform.parent.GetComponent<tiles_change_color_with_char>().is_touch = true;

			}

		}

	}
}
