/*
 * Spins the character while airborne and snaps it to a quarter turn when grounded, reading state
 * from the controleur on the same object. In typejump 0 or 3 it spins clockwise at 360 degrees per
 * second (-90 × 4). In typejump 2, which checks isground2 instead, it spins the other way. Nothing
 * turns while game_manager.char_is_destroy is set.
 */
using UnityEngine;

public class charanimationrotation : MonoBehaviour {

	private controleur char_controleur;

	// Use this for initialization
	void Start () {
		char_controleur = GetComponent<controleur> ();
	}
	
	// Update is called once per frame
	void Update () {

		if (char_controleur.isground == false) {
			if (char_controleur.typejump == 0 || char_controleur.typejump == 3) {
				if (game_manager.char_is_destroy == false) {
					if (char_controleur.rounded == true || char_controleur.jumped == true) {
						transform.Rotate (new Vector3 (0f, 0f, -90f) * Time.smoothDeltaTime * 4f);
					}
				}
			}
		}
		if (char_controleur.isground2 == false) {
			if (char_controleur.typejump == 2) {
				if (game_manager.char_is_destroy == false) {
					if (char_controleur.rounded == true || char_controleur.jumped == true) {
						transform.Rotate (new Vector3 (0f, 0f, 90f) * Time.smoothDeltaTime * 4f);
					}
				}
			}
		}
		if (char_controleur.isground == true || char_controleur.isground2 == true) {
			if (char_controleur.typejump == 0 || char_controleur.typejump == 2 || char_controleur.typejump == 3) {
				if(game_manager.char_is_destroy == false){
					if (char_controleur.typejump != 1 && char_controleur.typejump != 4) {
						float rotationz = transform.rotation.eulerAngles.z;
						Quaternion rot = new Quaternion ();
						// Each band eases z toward its nearest multiple of 90; for example, z =
						// 100 eases toward 90. At 100 fps or less, the factor smoothDeltaTime *
						// 100 reaches 1, so Lerp clamps and the snap is immediate.
						if (rotationz >= 0f && rotationz < 75f) {
							rot.eulerAngles = new Vector3 (0f, 0f, Mathf.Lerp (rotationz, 360f, Time.smoothDeltaTime*100f));
						}
						if (rotationz > 75f && rotationz < 165f) {
							rot.eulerAngles = new Vector3 (0f, 0f, Mathf.Lerp (rotationz, 90f, Time.smoothDeltaTime*100f));
						}
						if (rotationz > 165f && rotationz < 255f) {
							rot.eulerAngles = new Vector3 (0f, 0f, Mathf.Lerp (rotationz, 180f, Time.smoothDeltaTime*100f));
						}
						if (rotationz > 255f && rotationz < 345f) {
							rot.eulerAngles = new Vector3 (0f, 0f, Mathf.Lerp (rotationz, 270f, Time.smoothDeltaTime*100f));
						}
						if (rotationz > 345f && rotationz <= 360f) {
							rot.eulerAngles = new Vector3 (0f, 0f, Mathf.Lerp (rotationz, 360f, Time.smoothDeltaTime*100f));
						}
						transform.rotation = rot;
					}
				}
			}
		}
	}
}
