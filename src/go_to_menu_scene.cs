/*
 * Start launches a coroutine that waits zero seconds and then ends, with no other effect.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class go_to_menu_scene : MonoBehaviour {
	

    void Start()
    {
        StartCoroutine(waitThreeSeconds());
       
    }

    void Update()
    {

    }

    IEnumerator waitThreeSeconds()
    {

        yield return new WaitForSeconds(0f);

    }


}
