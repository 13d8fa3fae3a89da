/*
 * Sets the camera background colour and recolours tagged sprites and UI images from the table
 * loadallcolors.co. The table is indexed by level row and a column: 0 for background, 1 for enemy
 * boxes, 2 for platform images. In normal mode, the first Update applies the level's row at once.
 * After that, while chacol is set (change_color_trigger sets it), changecolor blends toward row
 * index each frame until the camera colour matches, then clears chacol. In test mode, colours come
 * from test_mode_scenes on "main" instead. The Camera is expected on the parent object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class change_color_cam : MonoBehaviour {

	private GameObject[] backboxs;
	private GameObject[] backbox_plat;
	private GameObject[] back_flesh;
	private GameObject[] backbox_enemy;
	private int indexlevel;
	/// <summary>
	/// Read once in Awake. It chooses between the colour table and test_mode_scenes for the rest of
	/// the component's life.
	/// </summary>
	private bool test;
	/// <summary>
	/// 0 until the first Update has applied the initial colours, then 1.
	/// </summary>
	private int onetime;

	[Range(0, 19)]
	public int index;
	[Range(1, 10)]
	public float lenght;
	public bool chacol;
	public Color32 c;

	void Awake(){
		if (GameObject.Find ("main")) {
			test = GameObject.Find ("main").GetComponent<test_mode_scenes> ().testmode;
		} else {
			test = false;
		}
		// The level row is the build index minus 4, so build index 6 gives row 2. Scenes below
		// index 4 fall back to next_button_index of manager_scroll on "scroolrectall".
		indexlevel = SceneManager.GetActiveScene ().buildIndex - 4;
		if (indexlevel < 0) {
			indexlevel = GameObject.Find ("scroolrectall").GetComponent<manager_scroll> ().next_button_index;
		}
		// Overrides the inspector values for index, lenght and chacol.
		index = indexlevel;
		lenght = 10f;
		chacol = false;
	}

	// Use this for initialization
	void Start () {
		onetime = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (test == false) {
			if (onetime == 0) {
				// Writes only when the colour differs, but onetime is set either way, so this
				// block runs once.
				if (transform.parent.GetComponent<Camera> ().backgroundColor != loadallcolors.co [indexlevel, 0]) {
					transform.parent.GetComponent<Camera> ().backgroundColor = loadallcolors.co [indexlevel, 0];
					backboxs = GameObject.FindGameObjectsWithTag ("backbox");
					for (int i = 0; i < backboxs.Length; i++) {
						// Backbox sprites and backflash images copy the camera colour so they
						// merge with the background.
						backboxs [i].GetComponent<SpriteRenderer> ().color = transform.parent.GetComponent<Camera> ().backgroundColor;
					}
					backbox_enemy = GameObject.FindGameObjectsWithTag ("backbox_enemy");
					for (int i = 0; i < backbox_enemy.Length; i++) {
						backbox_enemy [i].GetComponent<SpriteRenderer> ().color = loadallcolors.co [indexlevel, 1];
					}
					back_flesh = GameObject.FindGameObjectsWithTag ("backflash");
					for (int i = 0; i < back_flesh.Length; i++) {
						back_flesh [i].GetComponent<Image> ().color = transform.parent.GetComponent<Camera> ().backgroundColor;
					}
					backbox_plat = GameObject.FindGameObjectsWithTag ("backbox_plat");
					for (int i = 0; i < backbox_plat.Length; i++) {
						backbox_plat [i].GetComponent<Image> ().color = loadallcolors.co [indexlevel, 2];
					}
				}
				onetime = 1;
			}
			if (chacol == true) {
				changecolor (index);
			}
		} else {
			if (onetime == 0) {
				backbox_enemy = GameObject.FindGameObjectsWithTag ("backbox_enemy");
				// Expects at least one backbox_enemy object, since the last array element is read.
				if (transform.parent.GetComponent<Camera> ().backgroundColor != GameObject.Find ("main").GetComponent<test_mode_scenes> ().color_background || backbox_enemy [backbox_enemy.Length - 1].GetComponent<SpriteRenderer> ().color != GameObject.Find ("main").GetComponent<test_mode_scenes> ().color_enemy) {
					transform.parent.GetComponent<Camera> ().backgroundColor = GameObject.Find ("main").GetComponent<test_mode_scenes> ().color_background;
					backboxs = GameObject.FindGameObjectsWithTag ("backbox");
					for (int i = 0; i < backboxs.Length; i++) {
						backboxs [i].GetComponent<SpriteRenderer> ().color = transform.parent.GetComponent<Camera> ().backgroundColor;
					}
					backbox_enemy = GameObject.FindGameObjectsWithTag ("backbox_enemy");
					for (int i = 0; i < backbox_enemy.Length; i++) {
						backbox_enemy [i].GetComponent<SpriteRenderer> ().color = GameObject.Find ("main").GetComponent<test_mode_scenes> ().color_enemy;
					}
				}
				onetime = 1;
			}
		}
	}

	/// <summary>
	/// Each call moves the colours a fraction of the way to row indexcolor. The enemy boxes jump
	/// straight to their target, while platform images blend at their own rate.
	/// </summary>
	public void changecolor(int indexcolor){
		if (test == false) {
			if (transform.parent.GetComponent<Camera> ().backgroundColor != loadallcolors.co [indexcolor, 0]) {
				// PingPong returns t unchanged while t is below lenght * 3. With lenght 8 at 60
				// fps, t is about 0.27, so the camera colour moves about 27% of the remaining gap
				// per frame.
				transform.parent.GetComponent<Camera> ().backgroundColor = Color.Lerp (transform.parent.GetComponent<Camera> ().backgroundColor, loadallcolors.co [indexcolor, 0], Mathf.PingPong (Time.smoothDeltaTime * lenght * 2f, lenght * 3f));
				backboxs = GameObject.FindGameObjectsWithTag ("backbox");
				for (int i = 0; i < backboxs.Length; i++) {
					backboxs [i].GetComponent<SpriteRenderer> ().color = transform.parent.GetComponent<Camera> ().backgroundColor;
				}
				backbox_enemy = GameObject.FindGameObjectsWithTag ("backbox_enemy");
				for (int i = 0; i < backbox_enemy.Length; i++) {
					backbox_enemy [i].GetComponent<SpriteRenderer> ().color = loadallcolors.co [indexcolor, 1];
				}
				back_flesh = GameObject.FindGameObjectsWithTag ("backflash");
				for (int i = 0; i < back_flesh.Length; i++) {
					back_flesh [i].GetComponent<Image> ().color = transform.parent.GetComponent<Camera> ().backgroundColor;
				}
				backbox_plat = GameObject.FindGameObjectsWithTag ("backbox_plat");
				for (int i = 0; i < backbox_plat.Length; i++) {
					backbox_plat [i].GetComponent<Image> ().color = Color.Lerp (backbox_plat [i].GetComponent<Image> ().color, loadallcolors.co [indexcolor, 2], Time.smoothDeltaTime * lenght * 2f);
				}
			} else {
				// Once the camera colour equals the target, blending stops until a trigger sets
				// chacol again.
				chacol = false;
			}
		} else {
			// In test mode only the camera and backbox colours blend, at a fixed rate of
			// smoothDeltaTime * 2.
			if (transform.parent.GetComponent<Camera> ().backgroundColor != GameObject.Find ("main").GetComponent<test_mode_scenes> ().color_background) {
				transform.parent.GetComponent<Camera> ().backgroundColor = Color.Lerp (transform.parent.GetComponent<Camera> ().backgroundColor, GameObject.Find ("main").GetComponent<test_mode_scenes> ().color_background, Mathf.PingPong (Time.smoothDeltaTime * 2f, 3f));
				backboxs = GameObject.FindGameObjectsWithTag ("backbox");
				for (int i = 0; i < backboxs.Length; i++) {
					backboxs [i].GetComponent<SpriteRenderer> ().color = transform.parent.GetComponent<Camera> ().backgroundColor;
				}
			} else {
				chacol = false;
			}
		}
	}

}
