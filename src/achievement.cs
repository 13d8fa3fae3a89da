using UnityEngine;

/// <summary>
/// Serializable so the achievement list is saved with the rest of the progress.
/// </summary>
[System.Serializable]
public class achievement {

	/// <summary>
	/// Each entry stores its title and text, the source of its image, whether it is done, the
	/// stars, coins, jumps or attempts it asks for, and the points it gives.
	/// </summary>
	public string title;
	public string description;
	public string source_image;
	public bool done;
	public int stars;
	public int coins;
	public int jumps;
	public int attempts;
	public int points;

	public achievement(){ }

	public achievement(string title, string description, string source_image, bool done, int stars, int coins, int jumps, int attempts, int points){

		this.title = title;
		this.description = description;
		this.source_image = source_image;
		this.done = done;
		this.stars = stars;
		this.coins = coins;
		this.jumps = jumps;
		this.attempts = attempts;
		this.points = points;

	}

}
