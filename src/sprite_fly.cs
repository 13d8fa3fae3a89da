/*
 * When the player enters this trigger, sets the character's jump mode from this object's own name:
 * "flymode" gives 1, "modezigzage" gives 4, and any other name keeps the current mode. The sprites
 * then change to match the mode, however it was set. Mode 4 puts a ship sprite on the character
 * and on its "sprite" child and clears "char_small". Mode 1 puts the fly sprite on both and the
 * base sprite on "char_small". Outside test mode, the sprites come from the player's chosen
 * entries in game_manager.all_char; in test mode, they come from fixed resource paths.
 */
using UnityEngine;
using UnityEngine.UI;

public class sprite_fly : MonoBehaviour
{
    private GameObject player_char;
    private bool test;

    private void Start()
    {
        // Test mode is read once here from the "main" object, so changes made later are not seen
        // by this object.
        test = GameObject.Find("main").GetComponent<test_mode_scenes>().testmode;
        player_char = GameObject.Find("char");
    }

    private void  OnTriggerEnter2D(Collider2D col)
    {
            if (col.tag == "Player")
            {
                if (gameObject.name == "flymode")
                {
                player_char.GetComponent<controleur>().typejump = 1;
                }

                else if (gameObject.name == "modezigzage")
                {
                player_char.GetComponent<controleur>().typejump = 4;
                }
                if (!test)
                {
                    // The base sprite uses index_char and the fly sprite uses index_char_fly, so
                    // each can come from a different character. Both are loaded even in mode 4,
                    // where neither is used. Resources.Load returns null for a path it cannot
                    // find, which would clear the sprite.
                    Sprite char_base = Resources.Load<Sprite>(game_manager.all_char[game_manager.all_paremetres.index_char].source_simple);
                    Sprite char_fly = Resources.Load<Sprite>(game_manager.all_char[game_manager.all_paremetres.index_char_fly].source_fly);
                    if (player_char.GetComponent<controleur>().typejump == 4)
                    {
                        // The path ends with the zigzag index, so index 2 loads
                        // "textures/char/ship2".
                        player_char.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("textures/char/ship" + player_char.GetComponent<controleur>().index_zigzag);
                        player_char.transform.FindChild("sprite").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("textures/char/ship" + player_char.GetComponent<controleur>().index_zigzag);
                        player_char.transform.FindChild("sprite").FindChild("char_small").GetComponent<SpriteRenderer>().sprite = null;
                    }
                    else if (player_char.GetComponent<controleur>().typejump == 1)
                    {
                        player_char.GetComponent<SpriteRenderer>().sprite = char_fly;
                        player_char.transform.FindChild("sprite").GetComponent<SpriteRenderer>().sprite = char_fly;
                        player_char.transform.FindChild("sprite").FindChild("char_small").GetComponent<SpriteRenderer>().sprite = char_base;
                    }
                }
                //test mode de choix du char
                else
                {
                    Sprite char_base = Resources.Load<Sprite>("textures/char/charactere-test");
                    Sprite char_fly = Resources.Load<Sprite>("textures/char/charachtere_fly");
                    if (player_char.GetComponent<controleur>().typejump == 4)
                    {
                        player_char.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("textures/char/ship" + player_char.GetComponent<controleur>().index_zigzag);
                        player_char.transform.FindChild("sprite").GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("textures/char/ship" + player_char.GetComponent<controleur>().index_zigzag);
                        player_char.transform.FindChild("sprite").FindChild("char_small").GetComponent<SpriteRenderer>().sprite = null;
                    }
                    else if (player_char.GetComponent<controleur>().typejump == 1)
                    {
                        player_char.transform.FindChild("sprite").GetComponent<SpriteRenderer>().sprite = char_fly;
                        player_char.GetComponent<SpriteRenderer>().sprite = char_fly;
                        player_char.transform.FindChild("sprite").FindChild("char_small").GetComponent<SpriteRenderer>().sprite = char_base;
                    }
                }
            
        }   
    }
}
