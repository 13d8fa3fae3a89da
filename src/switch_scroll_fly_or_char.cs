/*
 * Button handlers turn the pressed switch green, colour the other switch violet, and show one
 * panel while hiding the other.
 */
using UnityEngine;
using UnityEngine.UI;

public class switch_scroll_fly_or_char : MonoBehaviour {


	public GameObject panel_char,panel_fly;
	
	public void switch_fly(){
		
		GetComponent<Image>().color = Color.green;
		
		transform.parent.FindChild("jump_switch").GetComponent<Image>().color = new Color32(209,0,255,255);
		
		panel_char.SetActive(false);
		
		panel_fly.SetActive(true);
		
		
	}
	
	public void switch_jump(){
		
		GetComponent<Image>().color = Color.green;
		
		transform.parent.FindChild("fly_switch").GetComponent<Image>().color = new Color32(209,0,255,255);
		
		panel_char.SetActive(true);
		
		panel_fly.SetActive(false);
		
		
	}
}
