/*
 * Spawns up to 15 line prefabs as children after the parent's iswin_csharp2 reports a win, with
 * the win copied into iswin after a 0.2 s delay. is_flashing acts as a gate: each coroutine closes
 * it, spawns while under the cap, then reopens it 0.1 s later, so Update starts about one spawn
 * every 0.1 s. Past the cap the cycle keeps running but spawns nothing.
 */
using UnityEngine;
using System.Collections;

public class instat_falch_line_win : MonoBehaviour {

    public GameObject prefabs_flash;

    bool iswin;

    bool is_flashing;

    bool one_time;
    int nombre_line_flash;

 

    void Start()
    {
        nombre_line_flash = 0;

        is_flashing = true;

        one_time = false;
      
    }

    void Update()
    {
        // Learns of the win from the parent's iswin_csharp2, once.
        if (!one_time && transform.parent.GetComponent<iswin_csharp2>().iswin) {
            one_time = true;
            StartCoroutine(waitsecound_is_win());
        }

        if (iswin && is_flashing) {

           StartCoroutine(waitsecound_ajouter_flash());
           
        }
      
    }

    IEnumerator waitsecound_is_win()
    {
        yield return new WaitForSeconds(0.2f);

        one_time = true;

        iswin = transform.parent.GetComponent<iswin_csharp2>().iswin;

    }

    IEnumerator waitsecound_ajouter_flash() {

        is_flashing = false;

        if (nombre_line_flash < 15) {

           
            GameObject line = Instantiate(prefabs_flash);

            

            line.transform.parent = transform;

            // The local y is taken from the new line's world y, read after parenting; x is pinned
            // to 0.
            line.transform.localPosition = new Vector2(0,line.transform.position.y);

            nombre_line_flash++;


        }

        yield return new WaitForSeconds(0.1f);

        is_flashing = true;
        
    }

   
}
