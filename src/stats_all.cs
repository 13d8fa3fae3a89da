using UnityEngine;

/// <summary>
/// Serializable totals over every level, saved in their own file.
/// </summary>
[System.Serializable]
public class stats_all {

	public int total_stars;
	public int total_coins;
	public int total_attempts;
	public int total_jumps;
	public int complete_level_satats;
	public int complete_practice_level_satats;

}
