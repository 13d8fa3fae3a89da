/*
 * Keeps the game's shared state in static fields and saves it with BinaryFormatter as two files
 * under Application.persistentDataPath: one for main progress and one for stats, each wrapped in a
 * data object. game_manager.Awake fills the per-character lookup tables, creates empty lists and
 * default settings, then calls load and load_all_stats. Those calls go through saveloadmanager,
 * whose ref parameters let the loaders replace the static fields with the deserialized objects. On
 * a first run load_all finds no file, so save_all seeds default levels, characters and
 * achievements, writes the file and calls load_all again, which now reads it back. Only the main
 * file is written on quit.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using UnityEngine.SceneManagement;

/// <summary>
/// Player settings and counters stored inside the main save. With the field initializers, a fresh
/// install has music at 0.5, sfx at 1, auto repeat, the level progress bar and auto checkpoint on,
/// and zero points.
/// </summary>
[System.Serializable]
public class total_parametre
{
    public int index_char = 0;
    public int index_char_fly=0;
    public float volume_music = 0.5f;
    public float volume_sfx=1f;
    public bool repeat_auto=true;
    public bool affiche_bar_complet_level=true;
    public bool auto_checkpoint= true;
    public int total_point=0;
    public  bool low_effect=false;

    //ads



    public total_parametre()
    {
        
        
        // The field initializers already give low_effect and achievement_95 these values. The ads
        // counters are auto-properties with no initializer, so they start at 0 here.
        low_effect = false;
        ads_main = 0;
        ads_select_level = 0;
        ads_into_level = 0;
        achievement_95 = false;
    }

    /// <summary>
    /// Sets only the listed values. low_effect, achievement_95 and the three ads counters are not
    /// parameters, so they keep false or 0.
    /// </summary>
    public total_parametre(int index_char, int index_char_fly, float volume_music, float volume_sfx, bool repeat_auto, bool affiche_bar_complet_level, bool auto_checkpoint, int total_point)
    {
        this.index_char = index_char;
        this.index_char_fly = index_char_fly;
        this.volume_music = volume_music;
        this.volume_sfx = volume_sfx;
        this.repeat_auto = repeat_auto;
        this.affiche_bar_complet_level = affiche_bar_complet_level;
        this.auto_checkpoint = auto_checkpoint;
        this.total_point = total_point;


    }
    /// <summary>
    /// This counter and the two below have no initializer, so they stay 0 unless a caller sets
    /// them.
    /// </summary>
    public int ads_main
    {
        get;set;
    }
    public int ads_select_level
    {
        get;set;
    }
    public int ads_into_level
    {
        get;set;
    }

    //achievement
    public  bool achievement_95 = false;
}

/// <summary>
/// Envelope written to disk. An instance holds either the main save (first constructor) or the
/// stats (second constructor), so in each file the other part's fields are left null or false.
/// </summary>
[System.Serializable]
public class data
{
    public  bool low_effect;
    public List<char_list> char_data;
    public List<level> levels_data;
    public List<achievement> achievement_data;
    public total_parametre parametre_data;
    public stats_all stats_all_data;

    /// <summary>
    /// Stores references to the caller's lists and settings without copying them, so serializing it
    /// writes whatever those objects hold at that moment. stats_all_data stays null in the main
    /// file.
    /// </summary>
    public data(List<level> all_level, total_parametre all_parametre, List<char_list> char_data, List<achievement> achievement_data, bool low_effect)
    {
        
       
        this.low_effect = low_effect;
        this.char_data = char_data;
        this.levels_data = all_level;
        this.parametre_data = all_parametre;
        this.achievement_data = achievement_data;


    }
    /// <summary>
    /// Used only for the stats file; the list and settings fields stay null here.
    /// </summary>
    public data(stats_all stats_all_data)
    {
        this.stats_all_data = stats_all_data;
    }
}

/// <summary>
/// Its Awake initializes the statics that other scripts read, so those statics stay null until a
/// game_manager component has awakened.
/// </summary>
public class game_manager : MonoBehaviour
{

    //variable at must questions
    public static int index_past_level = 0;
    /// <summary>
    /// These are static, so the values survive SceneManager.LoadScene and are shared by every
    /// script that reads them.
    /// </summary>
    public static int nombre_jump_in_level = 0;
    public static int nombre_repeat_level = 0;
    public static int index_level_selection = 0;
    public static int secound = 0;
    public static bool char_is_destroy = false;

    //check point variable
    public static bool is_checkpoint = false;

    /// <summary>
    /// Copy of all_paremetres.total_point, taken at the end of Awake once the save has been loaded.
    /// </summary>
    public static float inter_point;

    //et voili les varibles global
    //menu manager var
    public static bool low_effect;
    /// <summary>
    /// Level names indexed like all_levels, which is the scene build index minus 4.
    /// </summary>
    public static string[] titre_levels;
    public static List<level> all_levels;
    public static List<char_list> all_char;
    /// <summary>
    /// Checkpoints recorded for the current level; invertcamera reads the last entry to restore the
    /// camera direction.
    /// </summary>
    public static List<checkpoint_list> checkpoint_level;
    public static List<achievement> all_achievement;
    /// <summary>
    /// Replaced by the deserialized object each time load or save runs.
    /// </summary>
    public static total_parametre all_paremetres;
    public static stats_all all_stats;

    // collider_char_info= sous grouper par lignes

    public static float[,] collider_char_info = new float[10, 4];

    // les position pour le loacal 
    public static float[,] local_position_char_info = new float[10, 2];

    /// <summary>
    /// Runs before any Start, so later scripts in the scene find the lists, tables and loaded save
    /// ready.
    /// </summary>
    void Awake()
    {
        // Row is a character index 0–9 and each of these lines fills one column (0–3) for all ten
        // rows. Rows 6 to 9 hold identical values in every column, and column 2 is the same for
        // all rows.
        collider_char_info[0,   0] =  0.06722461f;  collider_char_info[1,   0] =  0.06700981f;     collider_char_info[2,   0] =  0.06619237f;   collider_char_info[3,   0] =  0.06617732f;   collider_char_info[4,   0] =  0.06733108f;   collider_char_info[5,   0] =  0.06731261f;   collider_char_info[6,   0] =  0.06728587f; collider_char_info[7,   0] =  0.06728587f; collider_char_info[8,   0] =  0.06728587f; collider_char_info[9,   0] =  0.06728587f;
        collider_char_info[0,   1] =  0.07210642f;  collider_char_info[1,   1] =  0.157152f;       collider_char_info[2,   1] =  0.1132164f;    collider_char_info[3,   1] =  0.09191315f;   collider_char_info[4,   1] =  0.1713821f;    collider_char_info[5,   1] =  0.1501188f;    collider_char_info[6,   1] =  0.1819236f;  collider_char_info[7,   1] =  0.1819236f;  collider_char_info[8,   1] =  0.1819236f;  collider_char_info[9,   1] =  0.1819236f;
        collider_char_info[0,   2] =  1.850026f;    collider_char_info[1,   2] =  1.850026f;       collider_char_info[2,   2] =  1.850026f;     collider_char_info[3,   2] =  1.850026f;     collider_char_info[4,   2] =  1.850026f;     collider_char_info[5,   2] =  1.850026f;     collider_char_info[6,   2] =  1.850026f;   collider_char_info[7,   2] =  1.850026f;   collider_char_info[8,   2] =  1.850026f;   collider_char_info[9,   2] =  1.850026f;
        collider_char_info[0,   3] =  1.123928f;    collider_char_info[1,   3] =  0.9538658f;      collider_char_info[2,   3] =  1.303845f;     collider_char_info[3,   3] =  1.601629f;     collider_char_info[4,   3] =  0.9253823f;    collider_char_info[5,   3] =  0.9679117f;    collider_char_info[6,   3] =  1.137523f;   collider_char_info[7,   3] =  1.137523f;   collider_char_info[8,   3] =  1.137523f;   collider_char_info[9,   3] =  1.137523f;

        // Same row layout with two columns, filled one column per line.
        local_position_char_info[0,   0] =  0.42f; local_position_char_info[1,   0] =  0.49f; local_position_char_info[2,   0] =  0.4f;  local_position_char_info[3,   0] =  0.42f; local_position_char_info[4,   0] =  0.364f; local_position_char_info[5,   0] =  0.464f; local_position_char_info[6,   0] =  0.42f;  local_position_char_info[7,   0] =  0.448f; local_position_char_info[8,   0] =  0.448f; local_position_char_info[9,   0] =  0.448f;
        local_position_char_info[0,   1] =  0.25f; local_position_char_info[1,   1] =  0.26f; local_position_char_info[2,   1] =  0.34f; local_position_char_info[3,   1] =  0.42f; local_position_char_info[4,   1] =  0.239f; local_position_char_info[5,   1] =  0.227f; local_position_char_info[6,   1] =  0.3f;   local_position_char_info[7,   1] =  0.334f; local_position_char_info[8,   1] =  0.29f; local_position_char_info[9,   1] =  0.3f;

        //all achievement

        all_achievement = new List<achievement>(0);
        //data for checkpoint

        checkpoint_level = new List<checkpoint_list>(0);
            // This is only a capacity; the list stays empty so the loader can seed one entry per
            // level scene. The first four build scenes are not levels, and a build with fewer than
            // four scenes makes the capacity negative and throws.
            all_levels = new List<level>(SceneManager.sceneCountInBuildSettings - 4);
            // Logs the highest build index to the console.
            print(SceneManager.sceneCountInBuildSettings - 1);

        // Capacity matches the fourteen characters that saveloadmanager seeds.
        all_char = new List<char_list>(14);

        //setting title levels
        titre_levels = new string[SceneManager.sceneCountInBuildSettings - 4];
        // Indices 0–7 are written unconditionally, so the build needs at least 12 scenes (four
        // non-level scenes plus eight levels), or this throws IndexOutOfRangeException.
        titre_levels[0] = "white heaven";
        titre_levels[1] = "yellow galaxy";
        titre_levels[2] = "grey sun";
        titre_levels[3] = "green horizon";
        titre_levels[4] = "red sky";
        titre_levels[5] = "blue light";
        titre_levels[6] = "orange moon";
        titre_levels[7] = "white heaven";//title of level

        // Defaults exist before loading so that, with no save file, save_all has non-null objects
        // to write.
        all_paremetres = new total_parametre();
        all_stats = new stats_all();
        //on charge les données
        load();
        // Stats are loaded after the main save, from their own file.
        load_all_stats();
        // Read after load so it reflects the saved point total rather than the default 0.
        inter_point = all_paremetres.total_point;
    }
    #region
    //save load function are in here

    //save functions and data is here
    public static void save()
    {
        // save_all ends by calling load_all, so after saving the statics point to freshly
        // deserialized copies. References cached by other scripts before the call no longer point
        // to game_manager's current objects.
        saveloadmanager.save_all(ref all_levels, ref all_paremetres, ref all_char, ref all_achievement,ref low_effect);
    }

    //save functions and  data is here 
    public static void save_all_stats()
    {
        // Writes only the stats file; the main save is untouched.
        saveloadmanager.save_stats_all( ref all_stats);
    }

    //load all stats
    public static void load_all_stats()
    {
        // When no stats file exists, this writes the current stats instead, creating the file.
        saveloadmanager.load_stats_all(ref all_stats);
    }

    //load function an data is here 
    public static void load()
    {
        // Replaces all five statics by ref; on a first run it also creates the save file.
        saveloadmanager.load_all(ref all_levels, ref all_paremetres, ref all_char, ref all_achievement, ref low_effect);
    }

    //formating the data function are here
    public static void formater()
    {
        // Emptying all_levels makes save_all see Count 0 and reseed one zeroed level per level
        // scene. Characters and achievements are not cleared, so their saved state carries over.
        for (int i = all_levels.Count - 1; i >= 0; i--)
        {
            all_levels.Remove(all_levels[i]);
        }
        // Back to constructor defaults, so saved settings and total_point are reset.
        all_paremetres = new total_parametre();
        // Writes the reset data and reloads it into the statics through the load_all call at the
        // end of save_all.
        saveloadmanager.save_all(ref all_levels, ref all_paremetres, ref all_char, ref all_achievement, ref low_effect);
    }
#endregion
    /// <summary>
    /// Only the main progress file is written on quit; stats are written only by save_all_stats.
    /// </summary>
    void OnApplicationQuit()
    {

        save();
    }
}




//save function

#region 
public static class saveloadmanager
{

    /// <summary>
    /// Wraps all_stats in a data envelope and writes it to the stats file.
    /// </summary>
    public static void save_stats_all(ref  stats_all all_stats)
    {
        //save game fonction 

        BinaryFormatter binaryFormateur = new BinaryFormatter();
        FileStream file_stream;

        // An existing file is opened and written from its start; otherwise a new file is created.
        if (File.Exists(Path.Combine(Application.persistentDataPath,  "7a8l9l5_7s2t3a4t1s.txt")))
        {
            file_stream = new FileStream(Path.Combine(Application.persistentDataPath,
               "7a8l9l5_7s2t3a4t1s.txt"), FileMode.Open);

        }
        else
        {
            file_stream = new FileStream(Path.Combine(Application.persistentDataPath,
             "7a8l9l5_7s2t3a4t1s.txt"), FileMode.Create);
        }
        data dataS = new data(all_stats);

        // Everything reachable from all_stats must be [Serializable] for BinaryFormatter to write
        // it.
        binaryFormateur.Serialize(file_stream, dataS);
        file_stream.Close();

    }

    /// <summary>
    /// Replaces the caller's stats with the stored ones.
    /// </summary>
    public static void load_stats_all(ref stats_all all_stats)
    {
        if (File.Exists(Path.Combine(Application.persistentDataPath, "7a8l9l5_7s2t3a4t1s.txt")))
        {
            BinaryFormatter binary_formater = new BinaryFormatter();
            FileStream file_stream = new FileStream(Path.Combine(Application.persistentDataPath,
                    "7a8l9l5_7s2t3a4t1s.txt"), FileMode.Open);
            data all_data;
            // The finally closes the stream even if Deserialize throws. The exception still
            // propagates, and all_stats is then left as it was.
            try
            {
                // The cast with as yields null if the file holds an object that is not a data.
                all_data = binary_formater.Deserialize(file_stream) as data;
            }
            finally
            {
                file_stream.Close();
            }

            // The caller's variable now refers to the deserialized stats object.
            all_stats= all_data.stats_all_data;
        }
        else
        {
            // No file yet: write the current (default) stats so later loads find one.
            save_stats_all(ref all_stats);
        }
    }
       
    //save and load function here

    public static void save_all(ref List<level> all_level, ref total_parametre all_parametre, ref List<char_list> char_data, ref List<achievement> achievement_data, ref bool low_eeffect)
    {
        //if the list is empty we affect 
        if (all_level.Count == 0)
        {
            // Adds one zeroed level for every build scene after the first four, for example 8
            // entries for 12 scenes. This runs only when the list is empty, so existing progress
            // is kept.
            for (int i = 0; i < SceneManager.sceneCountInBuildSettings - 4; i++)
            {
                all_level.Add(new level(0f, 0f, 0, 0, 0, 0));
            }
        }

        //set the level data  char data for the first time
        if (char_data.Count == 0)
        {
            // Only the first character is created "open" with 0. The other thirteen start "close",
            // each with its own number and texture pair under textures/char. The list order is the
            // order written to the save.
            char_data.Add(new char_list("open", "open", 0,"textures/char/charactere-test","textures/char/charachtere_fly"));
            char_data.Add(new char_list("close", "close",1500, "textures/char/charactere-test2", "textures/char/charachtere_fly2"));
            char_data.Add(new char_list("close", "close", 3500, "textures/char/charactere-test3", "textures/char/charachtere_fly3"));
            char_data.Add(new char_list("close", "close", 4000, "textures/char/charactere-test4", "textures/char/charachtere_fly4"));
            char_data.Add(new char_list("close", "close", 1000, "textures/char/charactere-test5", "textures/char/charachtere_fly5"));
            char_data.Add(new char_list("close", "close", 2000, "textures/char/charactere-test6", "textures/char/charachtere_fly6"));
            char_data.Add(new char_list("close", "close", 2500, "textures/char/charactere-test7", "textures/char/charachtere_fly7"));
            char_data.Add(new char_list("close", "close", 5000, "textures/char/charactere-test8", "textures/char/charachtere_fly8"));
            char_data.Add(new char_list("close", "close", 15000, "textures/char/charactere-test9", "textures/char/charachtere_fly9"));
            char_data.Add(new char_list("close", "close", 20000, "textures/char/charactere-test10", "textures/char/charachtere_fly10"));
            char_data.Add(new char_list("close", "close", 20000, "textures/char/charactere-test11", "textures/char/charachtere_fly11"));
            char_data.Add(new char_list("close", "close", 20000, "textures/char/charactere-test12", "textures/char/charachtere_fly12"));
            char_data.Add(new char_list("close", "close", 20000, "textures/char/charactere-test13", "textures/char/charachtere_fly13"));
            char_data.Add(new char_list("close", "close", 70000, "textures/char/charactere-test14", "textures/char/charachtere_fly14"));
        }


        //set the achievement data
        if (achievement_data.Count == 0)
        {
            //the five section

            //5 secretStar achievement


            achievement_data.Add(new achievement("the first three stars", "win 3 secret stars", "textures/char/aaaa", false, 3, 0, 0, 0,250));
            // Twenty-four entries in a fixed order: five star, six jump, five coin, four attempt,
            // one rate, two level-completion and one 95% entry. Each of the first twenty puts its
            // threshold in one of the four counters after false. The last four set none, and every
            // entry ends with its own final number.
            achievement_data.Add(new achievement("The Five Stars", "win 5 secret stars", "textures/char/aaaa", false, 5, 0, 0, 0,350));
            achievement_data.Add(new achievement("The eight stars", "win 8 secret stars", "textures/char/aaaa", false, 8, 0, 0, 0,500));
            achievement_data.Add(new achievement("The sixteen stars", "win 16 secret stars", "textures/char/aaaa", false, 16, 0, 0, 0,650));
            achievement_data.Add(new achievement("The twenty four stars", "win 24 secret stars", "textures/char/aaaa", false, 24, 0, 0, 0,1500));

            //jump achievement
            achievement_data.Add( new achievement("just jumping", "jumped 100 times", "textures/char/aaaa", false, 0, 0, 100, 0,300));
            achievement_data.Add( new achievement("bounce", "jumped 1000 times", "textures/char/aaaa", false, 0, 0, 1000, 0,250));
            achievement_data.Add( new achievement("i like jumping", "jumped 3000 times", "textures/char/aaaa", false, 0, 0, 3000, 0,350));
            achievement_data.Add( new achievement("jumping like pro", "jumped 8000 times", "textures/char/aaaa", false, 0, 0, 8000, 0,550));
            achievement_data.Add( new achievement("i am the best jumper", "jumped 10000 times", "textures/char/aaaa", false, 0, 0, 10000, 0,750));
            achievement_data.Add( new achievement("top top top 150000 jumps", "jumped 20000 times", "textures/char/aaaa", false, 0, 0, 20000, 0,1000));

            //coins achievement
            achievement_data.Add(new achievement("luky winner", "win 30 coins", "textures/char/aaaa", false, 0, 30, 0, 0,300));
            achievement_data.Add(new achievement("i am on away", "win 80 coins", "textures/char/aaaa", false, 0, 80, 0, 0,450));
            achievement_data.Add(new achievement("complete first 100 coins", "win 100 coins", "textures/char/aaaa", false, 0, 100, 0, 0,550));
            achievement_data.Add(new achievement("I am the best", "win 1000 coins", "textures/char/aaaa", false, 0, 1000, 0, 0,850));
            achievement_data.Add(new achievement("I am the chosen one", "win 10000 coins", "textures/char/aaaa", false, 0, 10000, 0, 0,1200));

            //nombre attempt achievement
            achievement_data.Add( new achievement("i can compete all", "do 100 attempts", "textures/char/aaaa", false, 0, 0, 0, 100,100));
            achievement_data.Add( new achievement("best tester", "do 500 attempts", "textures/char/aaaa", false, 0, 0, 0, 500,500));
            achievement_data.Add( new achievement("crash but i am here", "do 2000 attempts", "textures/char/aaaa", false, 0, 0, 0, 2000,700));
            achievement_data.Add( new achievement("stop it !!! or ...", "do 10000 attempts", "textures/char/aaaa", false, 0, 0, 0, 10000,900));

            //rate achievement
            achievement_data.Add(new achievement("Rate", "click on rate button", "textures/char/aaaa", false, 0, 0, 0, 0,350));

            //level compléted point achievement
            achievement_data.Add(new achievement("On the Covenant", "Complet 4 levels in Normale mode", "textures/char/aaaa", false, 0, 0, 0, 0,550));
            achievement_data.Add(new achievement("lucky all times", "Complet 8 levels in Normale mode", "textures/char/aaaa", false, 0, 0, 0, 0, 550));

            //complete 95 at any time

            achievement_data.Add(new achievement("Very close to...", "crash at over 95%", "textures/char/aaaa", false, 0, 0, 0, 0, 250));
        }

        


        //salvegarde
        //the binary
        BinaryFormatter binaryFormateur = new BinaryFormatter();
        // Same open-or-create choice as the stats file, but for the main save file.
        FileStream file_stream;
        //fichier save.txt
        if (File.Exists(Path.Combine(Application.persistentDataPath, "jsdhfjhsvzr2s5sf5b.txt")))
        {
            // Writing starts at position 0 of the existing file.
            file_stream = new FileStream(Path.Combine(Application.persistentDataPath,
               "jsdhfjhsvzr2s5sf5b.txt"), FileMode.Open);

        }
        else
        {
            file_stream = new FileStream(Path.Combine(Application.persistentDataPath,
             "jsdhfjhsvzr2s5sf5b.txt"), FileMode.Create);
        }
        //serialization




        data dataS = new data(all_level, all_parametre, char_data, achievement_data, low_eeffect);
            // Captures the lists as they are now, including anything seeded above.
            binaryFormateur.Serialize(file_stream, dataS);
        file_stream.Close();
        // Logs to the Unity console on every save.
        Debug.Log("is saving know !!");

        // Reads the file straight back, so every ref argument ends up pointing at deserialized
        // objects. Because the file now exists, load_all takes its read branch and does not call
        // save_all again.
        load_all(ref all_level, ref all_parametre, ref char_data, ref achievement_data, ref low_eeffect);


    }

    //load all data
    public static void load_all(ref List<level> all_level, ref  total_parametre all_parametr, ref  List<char_list> char_data, ref List<achievement> achievement_data, ref bool low_eeffect)
    {
        //file exist
        if (File.Exists(Path.Combine(Application.persistentDataPath, "jsdhfjhsvzr2s5sf5b.txt")))
        {
            // Seeds the same way as save_all whenever a list is empty, before the file is read.
            if (all_level.Count == 0)
            {
                for (int i = 0; i < SceneManager.sceneCountInBuildSettings - 4; i++)
                {
                    all_level.Add(new level(0f, 0f, 0, 0, 0, 0));
                }
            }

            

            //set the level data char data for the first time
            if (char_data.Count == 0)
            {
                // Same fourteen characters and textures as in save_all, with only the first
                // "open".
                char_data.Add(new char_list("open", "open", 0, "textures/char/charactere-test", "textures/char/charachtere_fly"));
                char_data.Add(new char_list("close", "close", 350, "textures/char/charactere-test2", "textures/char/charachtere_fly2"));
                char_data.Add(new char_list("close", "close", 1100, "textures/char/charactere-test3", "textures/char/charachtere_fly3"));
                char_data.Add(new char_list("close", "close", 1200, "textures/char/charactere-test4", "textures/char/charachtere_fly4"));
                char_data.Add(new char_list("close", "close", 1500, "textures/char/charactere-test5", "textures/char/charachtere_fly5"));
                char_data.Add(new char_list("close", "close", 1800, "textures/char/charactere-test6", "textures/char/charachtere_fly6"));
                char_data.Add(new char_list("close", "close", 1600, "textures/char/charactere-test7", "textures/char/charachtere_fly7"));
                char_data.Add(new char_list("close", "close", 1900, "textures/char/charactere-test8", "textures/char/charachtere_fly8"));
                char_data.Add(new char_list("close", "close", 2100, "textures/char/charactere-test9", "textures/char/charachtere_fly9"));
                char_data.Add(new char_list("close", "close", 1700, "textures/char/charactere-test10", "textures/char/charachtere_fly10"));
                char_data.Add(new char_list("close", "close", 2800, "textures/char/charactere-test11", "textures/char/charachtere_fly11"));
                char_data.Add(new char_list("close", "close", 1780, "textures/char/charactere-test12", "textures/char/charachtere_fly12"));
                char_data.Add(new char_list("close", "close", 3900, "textures/char/charactere-test13", "textures/char/charachtere_fly13"));
                char_data.Add(new char_list("close", "close", 5500, "textures/char/charactere-test14", "textures/char/charachtere_fly14"));
            }


            //set the achievement data
            if (achievement_data.Count == 0)
            {
                //the five section

                //5 secretStar achievement


                achievement_data.Add(new achievement("the first three stars", "win 3 secret stars", "textures/char/aaaa", false, 3, 0, 0, 0, 250));
                // Same twenty-four achievements, in the same order as in save_all.
                achievement_data.Add(new achievement("The Five Stars", "win 5 secret stars", "textures/char/aaaa", false, 5, 0, 0, 0, 350));
                achievement_data.Add(new achievement("The eight stars", "win 8 secret stars", "textures/char/aaaa", false, 8, 0, 0, 0, 500));
                achievement_data.Add(new achievement("The sixteen stars", "win 16 secret stars", "textures/char/aaaa", false, 16, 0, 0, 0, 650));
                achievement_data.Add(new achievement("The twenty four stars", "win 24 secret stars", "textures/char/aaaa", false, 24, 0, 0, 0, 1500));

                //jump achievement
                achievement_data.Add(new achievement("just jumping", "jumped 100 times", "textures/char/aaaa", false, 0, 0, 100, 0, 300));
                achievement_data.Add(new achievement("bounce", "jumped 1000 times", "textures/char/aaaa", false, 0, 0, 1000, 0, 250));
                achievement_data.Add(new achievement("i like jumping", "jumped 3000 times", "textures/char/aaaa", false, 0, 0, 3000, 0, 350));
                achievement_data.Add(new achievement("jumping like pro", "jumped 8000 times", "textures/char/aaaa", false, 0, 0, 8000, 0, 550));
                achievement_data.Add(new achievement("i am the best jumper", "jumped 10000 times", "textures/char/aaaa", false, 0, 0, 10000, 0, 750));
                achievement_data.Add(new achievement("top top top 150000 jumps", "jumped 20000 times", "textures/char/aaaa", false, 0, 0, 20000, 0, 1000));

                //coins achievement
                achievement_data.Add(new achievement("luky winner", "win 30 coins", "textures/char/aaaa", false, 0, 30, 0, 0, 300));
                achievement_data.Add(new achievement("i am on away", "win 80 coins", "textures/char/aaaa", false, 0, 80, 0, 0, 450));
                achievement_data.Add(new achievement("complete first 100 coins", "win 100 coins", "textures/char/aaaa", false, 0, 100, 0, 0, 550));
                achievement_data.Add(new achievement("I am the best", "win 1000 coins", "textures/char/aaaa", false, 0, 1000, 0, 0, 850));
                achievement_data.Add(new achievement("I am the chosen one", "win 10000 coins", "textures/char/aaaa", false, 0, 10000, 0, 0, 1200));

                //nombre attempt achievement
                achievement_data.Add(new achievement("i can compete all", "do 100 attempts", "textures/char/aaaa", false, 0, 0, 0, 100, 100));
                achievement_data.Add(new achievement("best tester", "do 500 attempts", "textures/char/aaaa", false, 0, 0, 0, 500, 500));
                achievement_data.Add(new achievement("crash but i am here", "do 2000 attempts", "textures/char/aaaa", false, 0, 0, 0, 2000, 700));
                achievement_data.Add(new achievement("stop it !!! or ...", "do 10000 attempts", "textures/char/aaaa", false, 0, 0, 0, 10000, 900));

                //rate achievement
                achievement_data.Add(new achievement("Rate", "click on rate button", "textures/char/aaaa", false, 0, 0, 0, 0, 350));

                //level compléted point achievement
                achievement_data.Add(new achievement("On the Covenant", "Complet 4 levels in Normale mode", "textures/char/aaaa", false, 0, 0, 0, 0, 550));
                achievement_data.Add(new achievement("lucky all times", "Complet 8 levels in Normale mode", "textures/char/aaaa", false, 0, 0, 0, 0, 550));


                achievement_data.Add(new achievement("Very close to...", "crash at over 95%", "textures/char/aaaa", false, 0, 0, 0, 0, 250));
            }




            //load fonction 
            BinaryFormatter binary_formater = new BinaryFormatter();
            // Opened for reading only; the file is known to exist on this branch.
            FileStream file_stream = new FileStream(Path.Combine(Application.persistentDataPath,
                    "jsdhfjhsvzr2s5sf5b.txt"), FileMode.Open);
            data all_data;
            // The finally closes the stream even if Deserialize throws, and the exception then
            // propagates to the caller.
            try
            {
                // The cast with as yields null if the file holds an object that is not a data.
                all_data = binary_formater.Deserialize(file_stream) as data;
            }
            finally
            {
                file_stream.Close();
            }

            // The ref arguments now point at the deserialized objects, so the caller's statics are
            // replaced, not updated in place.
            all_level = all_data.levels_data;
            char_data = all_data.char_data;
            achievement_data = all_data.achievement_data;
            all_parametr = all_data.parametre_data;

            // Written back through ref into game_manager.low_effect.
            low_eeffect=all_data.low_effect;

        }
        else
        {
            // No file: save_all seeds, writes, and then calls load_all again, which takes the
            // branch above.
            save_all(ref all_level, ref all_parametr, ref char_data, ref achievement_data, ref low_eeffect);
        }

    }
}
#endregion
