/*
 * When the player enters this trigger, puts the jump sprite on the "char" object and on its
 * "sprite" child. It then sets the "char_small" grandchild by jump mode: mode 4 clears it, mode 1
 * gives it the jump sprite, and any other mode leaves it as it was.
 */
using UnityEngine;

public class modejumpminor : MonoBehaviour {

    public Sprite spritejump;
    private GameObject player;

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Player")
        {
            // The object is looked up by name on every entry and is not kept between triggers.
            player = GameObject.Find("char");


            player.GetComponent<SpriteRenderer>().sprite = spritejump;
            player.transform.FindChild("sprite").GetComponent<SpriteRenderer>().sprite = spritejump;
            if (player.GetComponent<controleur>().typejump == 4)
            {
                player.transform.FindChild("sprite").FindChild("char_small").GetComponent<SpriteRenderer>().sprite = null;
            }
            else if (player.GetComponent<controleur>().typejump == 1)
            {

                player.transform.FindChild("sprite").FindChild("char_small").GetComponent<SpriteRenderer>().sprite = spritejump;
            }
            
        }
    }
}
