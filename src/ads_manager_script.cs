/*
 * Wraps the Admob plugin in one object kept across scene loads: Start initializes banner and
 * interstitial units from the inspector IDs and preloads an interstitial, and the public methods
 * show or remove the banner, load a rewarded video and show interstitials.
 */
using UnityEngine;
using UnityEngine.UI;
using admob;

public class ads_manager_script : MonoBehaviour
{
    public string banner_id, inter_id, video_id;
    public static ads_manager_script ads_manager_static { set; get; }

    void Awake()
    {
        GameObject[] get_check_manager = GameObject.FindGameObjectsWithTag("ads_manager");
        // More than one object carries the tag, so this duplicate removes itself.
        if (get_check_manager.Length > 1)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
        }
    }

    void Start()
    {
        ads_manager_static = this;
        DontDestroyOnLoad(ads_manager_static);
        Admob.Instance().initAdmob(banner_id, inter_id);
        get_intertital_and_banner();
    }

    public void get_intertital_and_banner()
    {
        if (!Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().loadInterstitial();
        }
    }

    public void get_video()
    {
        Admob.Instance().loadRewardedVideo(video_id);
    }

    public void show_banner()
    {
        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_CENTER, 5, "defaultBanner");
    }

    public void show_intertital(int index_build)
    {
         if (Admob.Instance().isInterstitialReady())
         {
           Admob.Instance().showInterstitial();
            // The counter is reset only after an ad is actually shown; when none is ready, the
            // else branch only requests a load, so the caller has to try again later.
            intital_ads(index_build);
         }
         else
         {
                get_intertital_and_banner();
         }
    }

    public void remove_banner()
    {
        Admob.Instance().removeAllBanner();
    }
    private void intital_ads(int index_build)
    {
        // Index 1 resets ads_main, 2 resets ads_select_level, and 4 or more resets ads_into_level;
        // 3 and values below 1 reset nothing.
        if(index_build == 1)
           game_manager.all_paremetres.ads_main = 0;           
        else if(index_build == 2)
            game_manager.all_paremetres.ads_select_level = 0;
        else if(index_build >= 4)
            game_manager.all_paremetres.ads_into_level = 0;
    }

}
