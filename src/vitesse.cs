/*
 * When the player enters this trigger, gives the character's controleur mode-3 speed and force
 * values and switches it to jump mode 3.
 */
using UnityEngine;

public class vitesse : MonoBehaviour {

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            controleur char_controleur = GameObject.Find("char").GetComponent<controleur>();
            char_controleur.speedmode3 = 11f;
            char_controleur.forcemode3 = 2000;
            char_controleur.typejump = 3;
        }
    }
}
