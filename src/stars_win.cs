/*
 * Holds two sprites set in the inspector; Start and Update do nothing.
 */
using UnityEngine;

public class stars_win : MonoBehaviour {

    public Sprite sprite_true;
    public Sprite sprite_false;



	void Start () {
	  
	}
	

	void Update () {
	
	}
}
