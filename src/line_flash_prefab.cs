/*
 * Animates the second point of a LineRenderer from a random height toward x = -44 and a random y,
 * while its end width grows toward a random target. Each Lerp by smoothDeltaTime times a factor
 * closes a fixed share of the remaining gap each frame, so the motion slows as it nears the
 * target.
 */
using UnityEngine;

public class line_flash_prefab : MonoBehaviour {

	LineRenderer line_renderer;
	
	float y_depart, y_max, x_depart, x_max,end_width,end_width_final;

	void Start () {
	
		line_renderer = GetComponent<LineRenderer>();

		// The integer overload is used, so the start y is a whole number from -7 to 6, and y_max
		// is a whole number from -2 to 1.
		y_depart = Random.Range(-7,7);

		y_max = Random.Range(-2,2);

		x_depart = 0;

		x_max = -44;

		end_width = Random.Range(0.47f,0.87f);

		end_width_final = Random.Range(0.67f,3.3f);

		line_renderer.SetPosition(1, new Vector3(x_depart,y_depart,0f));

		line_renderer.SetWidth(0.31f,end_width);


		Color c = Color.white;

		line_renderer.SetColors(c, c);

	}
	
	// Update is called once per frame
	void Update () {

		x_depart = Mathf.Lerp(x_depart, x_max, Time.smoothDeltaTime*5);

		y_depart = Mathf.Lerp(y_depart, y_max, Time.smoothDeltaTime*2);





		end_width = Mathf.Lerp(end_width, end_width_final, Time.smoothDeltaTime);

		line_renderer.SetPosition(1, new Vector3(x_depart,y_depart,0f));

		line_renderer.SetWidth(0.31f,end_width);



		
	}
}
