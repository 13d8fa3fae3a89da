/*
 * Fades a full-screen Image from opaque to clear, then disables it and sets play on char. When
 * other code sets secound_animation, it fades back to dark and, in build index 0, loads scene 1.
 * With a checkpoint and a character present, the fade-out is skipped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class black_scene : MonoBehaviour
{
    bool first_animation;
    public bool secound_animation;
    Image img;

    void Awake()
    {
        img = GetComponent<Image>();
        Color alpha_color = img.color;
        alpha_color.a = 1f;
        img.color = alpha_color;
    }  

    void Start()
    {          
        if (GameObject.Find("char") && game_manager.is_checkpoint)
        {
            gameObject.SetActive(false);
            if (GameObject.Find("char"))
                GameObject.Find("char").GetComponent<controleur>().play = true;
        }
        first_animation = true;
        secound_animation = false;
    }

    void Update()
    {                
        if (first_animation)
        {                        
            // A new coroutine starts on every frame while the flag holds; each one waits 0.15 s
            // and then applies one lerp step, so steps keep coming every frame after that first
            // delay.
            StartCoroutine(first());
        }
        else if (secound_animation)
        {               
            StartCoroutine(secound());
        }
    }

    IEnumerator first()
    {
        yield return new WaitForSeconds(0.15f);
        Color color_alpha = img.color;
        if (color_alpha.a > 0.25f)
        {
            // The factor is smoothDeltaTime / 0.1, about 0.17 at 60 fps, so each step removes that
            // fraction of the current alpha; both branches apply the same step.
            color_alpha.a = Mathf.Lerp(color_alpha.a, 0.0f, (Time.smoothDeltaTime) / 0.1f);
            img.color = color_alpha;
        }
        else if(color_alpha.a > 0.08f)
        {
            color_alpha.a = Mathf.Lerp(color_alpha.a, 0.0f, (Time.smoothDeltaTime) / 0.1f);
            img.color = color_alpha;
        }
        else
        {           
            // Below 0.08 alpha the fade counts as finished.
            first_animation = false;
            gameObject.SetActive(false);
            if (GameObject.Find("char"))
                GameObject.Find("char").GetComponent<controleur>().play = true;
        }
    }
    IEnumerator secound()
    {
        yield return new WaitForSeconds(0.15f);
        Color color_alpha = img.color;
        if (color_alpha.a < 0.45f)
        {
            color_alpha.a = Mathf.Lerp(color_alpha.a, 1.0f, (Time.smoothDeltaTime) / 0.1f);
            img.color = color_alpha;
        }       
        else if (color_alpha.a < 0.68)
        {
            color_alpha.a = Mathf.Lerp(color_alpha.a, 1.0f, (Time.smoothDeltaTime) / 0.1f);
            img.color = color_alpha;
        }
        else
        {
            secound_animation = false;
            // In any other scene the image stays dark and nothing is loaded here.
            if ((SceneManager.GetActiveScene().buildIndex ) == 0)
            {             
                SceneManager.LoadScene(1); 
            }
        }
    }

}
