/*
 * Each frame, places this object and a flame child relative to the character, using the jump mode
 * and flags on its controleur. The placement stops once the game manager reports the character
 * destroyed; this object then deactivates itself. Z is always fixed at 0.9.
 */
using UnityEngine;

public class particleScript : MonoBehaviour {

    public GameObject charcterre;
    public GameObject flam; 
    private controleur char_controleur;

    private void Start()
    {
        char_controleur = charcterre.GetComponent<controleur>();
    }

    private void Update()
    {
        if (charcterre != null && !game_manager.char_is_destroy)
        {
            // The flame x is set only in modes 1 and 4; in other modes it keeps its last value.
            if (char_controleur.typejump == 1)
            {
                flam.transform.localPosition = new Vector2(-0.51f, flam.transform.localPosition.y);
            }
            // This is a separate if, not an else-if. Mode 1 therefore falls through to the final
            // else: with the character at y = 2, this object goes to y = 8.26.
            if (char_controleur.typejump == 4)
            {
                flam.transform.localPosition = new Vector2(0, flam.transform.localPosition.y);
                if (char_controleur.iszigzag)
                {
                    transform.position = new Vector3(charcterre.transform.position.x + 3.6f, charcterre.transform.position.y + 6f, 0.9f);
                }
                else
                {
                    transform.position = new Vector3(charcterre.transform.position.x + 3.6f, charcterre.transform.position.y + 6.6f, 0.9f);
                }

            }
            else if (char_controleur.typejump == 2 && char_controleur.isground2)
            {
                transform.position = new Vector3(charcterre.transform.position.x + 3.6f, charcterre.transform.position.y + 6.98f, 0.9f);
            }
            else
            {
                transform.position = new Vector3(charcterre.transform.position.x + 3.6f, charcterre.transform.position.y + 6.26f, 0.9f);
            }
        }
        else if (game_manager.char_is_destroy)
        {
            // Deactivating the object stops Update, so this runs once.
            gameObject.SetActive(false);
        }

    }

}
