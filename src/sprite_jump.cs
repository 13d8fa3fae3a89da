/*
 * When the player enters this trigger, restores the character's base sprite on the "char" object
 * and on its "sprite" child, and clears "char_small". The base sprite is the player's chosen
 * character, or a fixed test sprite when test mode is on. Test mode is read once in Start from the
 * "main" object.
 */
using UnityEngine;

public class sprite_jump : MonoBehaviour {


    private GameObject player;
    private bool test ;

    private void Start()
    {
        test = GameObject.Find("main").GetComponent<test_mode_scenes>().testmode;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {

            if (col.tag == "Player")
            {
                //charachtere normal
                if (!test)
                {
                    // Uses index_char, the plain character choice, not index_char_fly.
                    Sprite char_base = Resources.Load<Sprite>(game_manager.all_char[game_manager.all_paremetres.index_char].source_simple);

                    // The character is looked up by name on every entry and must exist, or the
                    // next line throws.
                    player = GameObject.Find("char");
                    player.transform.FindChild("sprite").GetComponent<SpriteRenderer>().sprite = char_base;
                    player.GetComponent<SpriteRenderer>().sprite = char_base;
                    // Clearing this child hides the small figure that fly mode shows.
                    player.transform.FindChild("sprite").FindChild("char_small").GetComponent<SpriteRenderer>().sprite = null;
                }
                //mode test de chosir le char
                else
                {
                    Sprite char_base = Resources.Load<Sprite>("textures/char/charactere-test");

                    player = GameObject.Find("char");
                    player.transform.FindChild("sprite").GetComponent<SpriteRenderer>().sprite = char_base;
                    player.GetComponent<SpriteRenderer>().sprite = char_base;
                    player.transform.FindChild("sprite").FindChild("char_small").GetComponent<SpriteRenderer>().sprite = null;
                }
            
           
        }
    }
}
