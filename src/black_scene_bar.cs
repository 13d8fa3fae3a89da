/*
 * Shows a loading bar: the background fades toward 0.25 alpha, then the fill grows every frame
 * with a percent label, and when the bar is full it re-enables the assigned black_scene and starts
 * its fade-in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class black_scene_bar : MonoBehaviour {

    /// <summary>
    /// Hidden from the inspector, so other code has to assign it before the fill reaches 1.
    /// </summary>
    [HideInInspector]
    public black_scene black;
    Image bar_background, barline;
    Text nbtext;
    bool one_time, bar_bool;

    void Start()
    {
        bar_background = GetComponent<Image>();
        barline = transform.FindChild("loading_bar").GetComponent<Image>();
        nbtext = transform.FindChild("nb_text").GetComponent<Text>();
        Color color_alpha = bar_background.color;
        color_alpha.a = 0.0f;
        bar_background.color = color_alpha;
        one_time = bar_bool = false;
        nbtext.text = "0 %";
    }

    void Update()
    { 
        if (one_time)
            loading();
        if(!bar_bool)
           StartCoroutine(waite());
    }

    IEnumerator waite()
    {
        yield return new WaitForSeconds(0.3f);
        Color cl = bar_background.color;
        // The factor smoothDeltaTime × 8 is about 0.13 at 60 fps. Because the lerp only approaches
        // 0.25, the check uses 0.24 as the threshold.
        cl.a = Mathf.Lerp(cl.a, 0.25f, Time.smoothDeltaTime * 8.0f);
        bar_background.color = cl;
        if (cl.a >= 0.24f)
        {
            one_time = true;
            bar_bool = true;
        }
     }

    void loading()
    {
        if (barline.fillAmount >= 1.0f)
        {
            black.gameObject.SetActive(true);
            black.secound_animation = true;
            one_time = false;
        }
        else
        {
            // A full fill takes about one second; the label rounds the value, so 0.456 shows as 46
            // %.
            barline.fillAmount += Time.smoothDeltaTime;
            nbtext.text = (barline.fillAmount*100.0f).ToString("0")+" %";
        }
    }
}
