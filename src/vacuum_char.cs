/*
 * Launches the Rigidbody2D that parents the object named "char" toward the object named "target"
 * once is_vacuum is set. Update spins the char every frame and, on the first such frame, calls
 * jump_finish. That call freezes the char's own body and picks an upward or downward launch from
 * typejump and height.
 */
using UnityEngine;

public class vacuum_char : MonoBehaviour {
	public bool is_vacuum;
	public bool first_go;
	public bool secound_go;
	bool one;
	controleur char_;
	Rigidbody2D player;
	Transform target;
	float x, y, h = 22, gravity = -0.5f;

	void Start () {
		player = GameObject.Find ("char").transform.parent.GetComponent<Rigidbody2D> ();
		target = GameObject.Find ("target").transform;
		is_vacuum = false;
		first_go = false;
		secound_go = false;
		one = false;
		char_ = GameObject.Find ("char").GetComponent<controleur> ();

		player.velocity = char_.reg.velocity;
	}

	void Update (){
		if(is_vacuum){
			char_.transform.Rotate(new Vector3(0,0,-90) * Time.smoothDeltaTime * 4);

			// The one flag limits jump_finish to a single call per component instance, while
			// rotation continues each frame.
			if(!one){
				one = true;
				jump_finish();
			}
		}
	}

	public void jump_finish(){
		
		char_.reg.isKinematic = true;

		char_.reg.velocity = Vector2.zero;
		player.velocity = Vector2.zero;

		if(char_.typejump == 0){
			player.gravityScale = 0.2f;
			player.velocity = vv_up();
		}else if(char_.typejump == 2){
			player.gravityScale = -0.2f;
			player.velocity = vv_down();
		}else if(char_.typejump == 1 || char_.typejump == 4){

			// For typejump 1 or 4, a local y below 2.3 launches upward; otherwise it launches
			// downward with negative gravity scale.
			if(player.transform.localPosition.y < 2.3f){
				player.gravityScale = 0.2f;
				player.velocity = vv_up();
			}else{
				player.gravityScale = -0.2f;
				player.velocity = vv_down();
			}
		}

		char_.reg.mass = 1f;
		char_.reg.gravityScale = 0;
	}
		
	public Vector3 vv_up (){
		float displacementY = target.position.y - player.position.y;
		Vector3 displacementXZ = new Vector3 (target.position.x - player.position.x, 0, target.position.z - player.transform.position.z);
		Vector3 velocityY = Vector2.up * Mathf.Sqrt(-2 * gravity * h);
		// Horizontal speed is displacement times 30 over a rise term plus a fall term. With
		// gravity -0.5 and h 22, the rise term is sqrt(22), about 4.69. The fall term is real only
		// while the target lies less than 22 above the player.
		Vector3 velocityXZ = displacementXZ * (30f) / (Mathf.Sqrt (-2 * gravity * h)+ Mathf.Sqrt (2 * (displacementY - h)/gravity));
		return (velocityY + velocityXZ);
	}

	public Vector3 vv_down (){
		float displacementY = target.position.y - player.position.y;
		Vector3 displacementXZ = new Vector3 (target.position.x - player.position.x, 0, target.position.z - player.transform.position.z);
		// Same as vv_up with the vertical part flipped; the horizontal term is unchanged.
		Vector3 velocityY = Vector2.down * Mathf.Sqrt(-2 * gravity * h);
		Vector3 velocityXZ = displacementXZ * (30f) / (Mathf.Sqrt (-2 * gravity * h)+ Mathf.Sqrt (2 * (displacementY - h)/gravity));
		return (velocityY + velocityXZ);
	}
}
