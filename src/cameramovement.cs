/*
 * Moves the camera along x through its own Rigidbody2D and keeps the character locked a fixed
 * distance behind it, dragging platform and decor objects along each frame. Start instantiates one
 * of three background prefabs, parents it to the camera and places it according to the
 * invertcamera direction flags. Update then picks a vertical follow behaviour from the character's
 * controleur.typejump value. Motion stops when game_manager.char_is_destroy is set, and only the
 * camera stops when top_right reports a win or the vacuum_char on "final_vacuum" has is_vacuum
 * set.
 */
using UnityEngine;

public class cameramovement : MonoBehaviour {

	/// <summary>
	/// Indexed by numero_background - 1. Start replaces the chosen slot with its scene instance.
	/// </summary>
	private GameObject[] background = new GameObject[3];
	private vacuum_char final_vacum;

	/// <summary>
	/// The 1 to 3 range keeps numero_background - 1 inside the three-slot array.
	/// </summary>
	[Range(1, 3)]
	public int numero_background;
	public float speed;
	public GameObject prefabsbackground1;
	public GameObject prefabsbackground2;
	public GameObject prefabsbackground3;
	public GameObject platformetagup;
	public GameObject platformetagdown;
	public GameObject platforme_decore;
	public GameObject caract;
	public GameObject senseur_mouvement;
	private controleur char_controleur;
	private Rigidbody2D rigicaract;
	/// <summary>
	/// True while the camera has left its rest height to follow the character vertically. It is
	/// cleared once the camera is back past that height.
	/// </summary>
	private bool isintop;
	private top_right tp_right;

	void Awake(){
		final_vacum = GameObject.Find ("final_vacuum").GetComponent<vacuum_char> ();
		senseur_mouvement.transform.position = transform.position;
		// The decor starts 22 units left of the camera, and alleraveccamera then eases it toward
		// 12.6 units left.
		platforme_decore.transform.position = new Vector2(transform.position.x - 22f, platforme_decore.transform.position.y);
	}

	// Use this for initialization
	void Start () {

		tp_right = GameObject.Find ("top_right").GetComponent<top_right> ();
		background[0] = prefabsbackground1;
		background[1] = prefabsbackground2;
		background[2] = prefabsbackground3;
		if (GetComponent<invertcamera> ().is_invert == true) {
			for (int i = 0; i < background.Length; i++) {
				background [i].transform.localPosition = new Vector3 (background [i].transform.localPosition.x + 8f, background [i].transform.localPosition.y, background [i].transform.localPosition.z);
			}
		}
		rigicaract = caract.GetComponent<Rigidbody2D> ();
		char_controleur = caract.GetComponent<controleur> ();
		isintop = false;
		// From here the slot holds the instance, not the prefab. For example, numero_background 2
		// gives index 1, which is prefabsbackground2.
		background[numero_background - 1] = Instantiate (background[numero_background - 1]);
		// Parenting makes the background follow the camera, so the localPosition set below is
		// relative to the camera. If neither direction flag is set, it stays at the local origin.
		background [numero_background - 1].transform.parent = transform;
		Vector3 background_position = new Vector3 (0, 0, 0);
		if (GetComponent<invertcamera> ().simple_direction == true) {
			background_position = new Vector3 (-3.357406f, -2.79f, 12.80702f);
		} else if (GetComponent<invertcamera> ().invert_direction == true) {
			background_position = new Vector3 (4.6425943f, -2.79f, 12.80702f);
		}
		background [numero_background - 1].transform.localPosition = background_position;
		// Called once here so the platforms line up before the first Update.
		alleraveccamera ();

		// When restarting from a checkpoint, the camera jumps to 3.13 units ahead of the
		// character, the same offset Update keeps.
		if (game_manager.is_checkpoint == true && game_manager.checkpoint_level.Count > 0) {
			transform.position = new Vector3 (rigicaract.transform.position.x + 3.13f, transform.position.y, transform.position.z);
		}

		if (GameObject.Find ("attempt")) {
			GameObject.Find ("attempt").transform.position = new Vector2 (transform.position.x, GameObject.Find ("attempt").transform.position.y);
		}
	}
	
	// Update is called once per frame
	void Update () {

		// Runs every frame, even after death or a win.
		alleraveccamera ();

		if (game_manager.char_is_destroy == false) {
			
			senseur_mouvement.transform.position = transform.position;

			if (tp_right.iswin == false) {
				
				// The camera only starts driving once the character reaches x 3.13.
				if (rigicaract.transform.position.x >= 3.13f) {

					if (final_vacum.is_vacuum == false) {
						GetComponent<Rigidbody2D> ().velocity = new Vector2 (speed, GetComponent<Rigidbody2D> ().velocity.y);
						// The character is re-placed at camera x - 3.13 each frame, so both move
						// locked together. With vacuum active, the camera stops while the
						// character still gets speed on the line below.
						rigicaract.transform.position = new Vector3 (transform.position.x - 3.13f, rigicaract.transform.position.y, rigicaract.transform.position.z);
					} else {
						GetComponent<Rigidbody2D> ().velocity = Vector3.zero;
					}
					rigicaract.velocity = new Vector2 (speed, rigicaract.velocity.y);
				}

				// For typejump 0, the rest height is 0.86. The camera rises at 3.5 units per
				// second while the character is in the top third of the screen; at a height of
				// 1080, that is y ≥ 720. After that, it descends once the character falls to y ≤
				// 432.
				if (char_controleur.typejump == 0) {
					Vector3 v3 = Camera.main.WorldToScreenPoint (caract.transform.position);
					if (v3.y >= Screen.height / 1.5f) {
						isintop = true;
						transform.position = new Vector3 (transform.position.x, transform.position.y + Time.smoothDeltaTime * 3.5f, transform.position.z);
					}
					if (isintop == true && v3.y <= Screen.height / 2.5f) {
						// Above y = 2 the camera drops at 7.5 units per second, then at 2.5 until
						// it passes the rest height 0.86, so the descent eases out.
						if (transform.position.y >= 2f) {
							transform.position = new Vector3 (transform.position.x, transform.position.y - Time.smoothDeltaTime * 7.5f, transform.position.z);
						} else if (transform.position.y >= 0.86f) {
							transform.position = new Vector3 (transform.position.x, transform.position.y - Time.smoothDeltaTime * 2.5f, transform.position.z);
						}
					}
					if (transform.position.y < 0.86f && isintop == true) {
						isintop = false;
					}

					// While not following, local y is re-pinned to 0.86 every frame.
					if (isintop == false) {
						transform.localPosition = new Vector3 (transform.localPosition.x, 0.86f, transform.localPosition.z);
					}
				} else if (char_controleur.typejump == 2) {
					Vector3 v3 = Camera.main.WorldToScreenPoint (caract.transform.position);
					if (v3.y <= Screen.height / 2.5f) {
						isintop = true;
						transform.position = new Vector3 (transform.position.x, transform.position.y - Time.smoothDeltaTime * 3.5f, transform.position.z);
					}
					if (isintop == true && v3.y >= Screen.height / 1.5f) {
						if (transform.position.y < 3.9f) {
							transform.position = new Vector3 (transform.position.x, transform.position.y + Time.smoothDeltaTime * 7.5f, transform.position.z);
						} else if (transform.position.y <= 5.1f) {
							transform.position = new Vector3 (transform.position.x, transform.position.y + Time.smoothDeltaTime * 2.5f, transform.position.z);
						}
					}
					// Because of the else, the snap to 5.1 happens on the frame after isintop
					// clears, not the same one.
					if (transform.position.y > 5.1f && isintop == true) {
						isintop = false;
					} else if (isintop == false) {
						transform.localPosition = new Vector3 (transform.localPosition.x, 5.1f, transform.localPosition.z);
					}
				} else if (char_controleur.typejump == 1 || char_controleur.typejump == 4) {
					// Moves local y toward 2.8 at 2 units per second from either side. It can step
					// past 2.8 by one frame's amount, so it hovers around that value.
					if (transform.localPosition.y > 2.8f) {
						transform.position = new Vector3 (transform.position.x, transform.position.y - Time.smoothDeltaTime * 2f, transform.position.z);
					}
					if (transform.localPosition.y < 2.8f) {
						transform.position = new Vector3 (transform.position.x, transform.position.y + Time.smoothDeltaTime * 2f, transform.position.z);
					}
					if (transform.localPosition.y == 2.2f) {
						transform.localPosition = new Vector3 (transform.localPosition.x, 2.2f, transform.localPosition.z);
					}
				}
			} else {
				// On a win the camera stops, but the character keeps running at speed.
				GetComponent<Rigidbody2D> ().velocity = new Vector2 (0f, 0f);
				rigicaract.velocity = new Vector2 (speed, rigicaract.velocity.y);
			}
		}else{
			// After destruction both stop, and the camera settles toward local y 2.8 as in the
			// typejump 1 and 4 case.
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			rigicaract.velocity = Vector2.zero;
			
				if (transform.localPosition.y > 2.8f) {
					transform.position = new Vector3 (transform.position.x, transform.position.y - Time.smoothDeltaTime * 2f, transform.position.z);
				}
				if (transform.localPosition.y < 2.8f) {
					transform.position = new Vector3 (transform.position.x, transform.position.y + Time.smoothDeltaTime * 2f, transform.position.z);
				}
				if (transform.localPosition.y == 2.2f) {
					transform.localPosition = new Vector3 (transform.localPosition.x, 2.2f, transform.localPosition.z);
				}

			
		}
	}

	private void alleraveccamera(){
		// Each frame closes a share of the gap equal to smoothDeltaTime * 10, which is about 17%
		// at 60 fps, so the decor trails the camera. The two platform objects below are pinned
		// exactly to camera x.
		float movebackground = Mathf.Lerp (platforme_decore.transform.position.x, transform.position.x - 12.6f, Time.smoothDeltaTime * 10f);
		platforme_decore.transform.position = new Vector2 (movebackground, platforme_decore.transform.position.y);
		platformetagup.transform.position = new Vector2(transform.position.x, platformetagup.transform.position.y);
		platformetagdown.transform.position = new Vector2(transform.position.x, platformetagdown.transform.position.y);
	}
}
