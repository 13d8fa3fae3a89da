/*
 * Writes game_manager's total point count into this object's Text once, at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class totalpoint : MonoBehaviour {


	



	void Start()
	{

		GetComponent<Text>().text = game_manager.all_paremetres.total_point.ToString();



	}

	void Update()
	{






	}







}
