/*
 * Spawns a burst of flash sprites as children once the parent's iswin_csharp2 reports a win.
 * Update polls that flag, and a coroutine copies it into iswin after 0.15 s, which switches
 * flashing on. complete_flashing works as a gate so that only one spawn coroutine does work at a
 * time: each run places one flash and reopens the gate after a random 0.1 to 0.3 s pause. Spawning
 * ends once the counter passes 20, and the gate then stays closed.
 */
using UnityEngine;
using System.Collections;

public class flash_win_script : MonoBehaviour {

    public GameObject prefabs_flash;

    bool iswin;

    bool one_time;

    bool is_flashig,onetime;

    bool complete_flashing;
    int nombre_flesh;

   

    void Start()
    {
        is_flashig = false;

        onetime = false;

        nombre_flesh = 0;

        complete_flashing = true;

    }

    void Update()
    {
        // Learns of the win from the parent's iswin_csharp2, once.
        if (!one_time && transform.parent.GetComponent<iswin_csharp2>().iswin) {
            one_time = true;
            StartCoroutine(waitsecound_is_win());
        }

        // onetime is set by the first spawn, so this forces is_flashig on only until spawning
        // starts; after the cap clears it, nothing turns it back on.
        if (iswin && !onetime) {

            is_flashig = true;

        }

        if (complete_flashing) {

            StartCoroutine(waitsecound_ajouter_flash());
        
        
        }

      
    }

    IEnumerator waitsecound_is_win()
    {
        yield return new WaitForSeconds(0.15f);

        one_time = true;

        iswin = transform.parent.GetComponent<iswin_csharp2>().iswin;

    }

    IEnumerator waitsecound_ajouter_flash() {
        
        if (is_flashig) {

            complete_flashing = false;
        
            onetime = true;

            // The counter runs from 0 to 20 while spawning, so 21 flashes appear before this
            // branch. complete_flashing is left false here, so Update starts no more spawns.
            if (nombre_flesh >20) {

                is_flashig = false;
            }
            else{

                GameObject flash = Instantiate(prefabs_flash);

                // The integer overload excludes its max, so x is in -3..3 and y is in -1..1.
                int positionx = Random.Range(-3,4);

                int positiony = Random.Range(-1,2);

                float scale = Random.Range(0.1f,0.5f);
              
                flash.transform.parent = transform;


                // Each flash takes the Main Camera's current background colour.
                flash.GetComponent<SpriteRenderer>().color =   GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor;

                flash.transform.localPosition =  new Vector2(positionx,positiony);

                flash.transform.localScale =  new Vector2(scale,scale);

                nombre_flesh++;

              

                yield return new WaitForSeconds(Random.Range(0.1f,0.3f));

                complete_flashing = true;

            }
        }
    }

    /// <summary>
    /// Invert Color
    /// </summary>
    public Color InvertColor(Color color)
    {
        // The three-argument constructor sets alpha to 1, so (0.2, 0.5, 1, 0.4) becomes (0.8, 0.5,
        // 0, 1).
        color = new Color(1f - color.r, 1f - color.g, 1f - color.b);
        return color;
    }
}
