/*
 * Fills the stats texts under the "background" child with the attempts, jumps, stars and
 * completion percentages of the level selected in scroll_script's manager_scroll component, read
 * from game_manager.all_levels.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class info_level : MonoBehaviour {
	public GameObject scroll_script;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void off_to_repeat(){
	}

	/// <summary>
	/// Reads the level index before waiting, so the texts written after the delay describe the
	/// level that was selected when the coroutine started.
	/// </summary>
	IEnumerator  waitesecound(float secound){
		int index_level = scroll_script.GetComponent<manager_scroll>().this_level_selected;
		print("index_level " + index_level);
		yield return new WaitForSeconds(secound);
		transform.FindChild("background").FindChild("attempts_level_stats").GetComponent<Text>().text = "Total Attemps : " + game_manager.all_levels[index_level].attemps;
		transform.FindChild("background").FindChild("jump_level_stats").GetComponent<Text>().text = "Total Jumps : " + game_manager.all_levels[index_level].jumps;
		transform.FindChild("background").FindChild("stars_level_stats").GetComponent<Text>().text = "Total Stars : " + game_manager.all_levels[index_level].stars;
		// Completion fractions are multiplied by 100 and rounded, so 0.456 shows as "normal :
		// 46%".
		transform.FindChild("background").FindChild("normale_level_stats").GetComponent<Text>().text = "normal : " + (game_manager.all_levels[index_level].complet_level_normale * 100).ToString("0") + "%";
		transform.FindChild("background").FindChild("practice_level_stats").GetComponent<Text>().text = "Practice : " + (game_manager.all_levels[index_level].complet_level_checkpoint * 100).ToString("0") + "%";
	}

	/// <summary>
	/// Writes the same five stats as waitesecound, but at once and for the current selection.
	/// </summary>
	public void afficher_info(){
		int index_level = scroll_script.GetComponent<manager_scroll>().this_level_selected;
		print("index_level " + index_level);
		transform.FindChild("background").FindChild("attempts_level_stats").GetComponent<Text>().text = "Total Attemps : " + game_manager.all_levels[index_level].attemps;
		transform.FindChild("background").FindChild("jump_level_stats").GetComponent<Text>().text = "Total Jumps : " + game_manager.all_levels[index_level].jumps;
		transform.FindChild("background").FindChild("stars_level_stats").GetComponent<Text>().text = "Total Stars : " + game_manager.all_levels[index_level].stars;
		transform.FindChild("background").FindChild("normale_level_stats").GetComponent<Text>().text = "normal : " + (game_manager.all_levels[index_level].complet_level_normale * 100).ToString("0") + "%";
		transform.FindChild("background").FindChild("practice_level_stats").GetComponent<Text>().text = "Practice : " + (game_manager.all_levels[index_level].complet_level_checkpoint * 100).ToString("0") + "%";
	}
}
