/*
 * Watches this object's position each frame and, once it crosses the finish threshold set for the
 * current level, records that level as finished. The level name is read in Start and the menu
 * manager is found in Awake, which Unity runs before Start, so both are ready by the first Update.
 * A finish stores a flag in PlayerPrefs, freezes game time and swaps menus on the shared
 * MenuManager, and in two levels it also spawns an interstitial ad object. Reaching the end of
 * scene10 loads the main menu instead.
 */
using UnityEngine;

public class finishScript : MonoBehaviour
{
  

    string levelname;
    MenuManager menu;
    /// <summary>
    /// Set once a finish has been handled, so the save, freeze and menu swap do not repeat on later
    /// frames while the object stays past the line.
    /// </summary>
    bool isFinish;

	void Start () 
    {
        isFinish = false;
        // Read once here, so the per-frame checks compare against a fixed level name.
        levelname = Application.loadedLevelName;
       
	}

    void Awake()
    {

        // If no object named GameManager exists, Find returns null and this line throws a
        // NullReferenceException.
        menu = GameObject.Find("GameManager").GetComponent<MenuManager>();
    }

	void Update () 
    {
        if (levelname == "scene1")
        {
            // Each level has its own axis and threshold. Here z must exceed -409: for example, z =
            // -408.5 finishes the level, but z = -409 exactly does not.
            if (transform.position.z > -409 && isFinish == false)
            {

                if (isFinish)
                    return;


                isFinish = true;

                // Finishing sceneN writes the key sahne followed by N+1 with the value 1. Saving
                // at once keeps the flag even if the app closes before another save.
                PlayerPrefs.SetInt("sahne2",1);
                PlayerPrefs.Save();


                // A timeScale of 0 stops FixedUpdate and time-scaled motion, but Update keeps
                // running, which is why isFinish is needed to stop repeats.
                Time.timeScale = 0;
                // A finish shows menu 2 and hides menu 3; gameOver shows menu 1 instead for a
                // crash.
                menu.LoadMenu(2);
                menu.UnLoadMenu(3);


                //Admob
                GameObject go = new GameObject("Admob Ads");
                // Adds the component by its class name string, so the type is resolved at runtime.
                go.AddComponent("AdmobInterstitial");
            }

        }
        
        
        if ( levelname == "scene2")
        {
            // Unlike the other levels, this check uses >=, so z equal to -242 already counts as a
            // finish.
            if (transform.position.z >= -242 && isFinish == false)
            {

                if (isFinish)
                    return;


                isFinish = true;

                PlayerPrefs.SetInt("sahne3", 1);
                PlayerPrefs.Save();

                
                Time.timeScale = 0;
                menu.LoadMenu(2);
                menu.UnLoadMenu(3);


                //Admob
                GameObject go = new GameObject("Admob Ads");
                go.AddComponent("AdmobInterstitial");
            }


        }


        // Only scene1 and scene2 spawn the ad object; from here on, a finish only saves, freezes
        // time and swaps menus.
        if ( levelname == "scene4")
        {
            if (transform.position.z > 19 && isFinish == false)
            {

                if (isFinish)
                    return;


                isFinish = true;

                PlayerPrefs.SetInt("sahne5", 1);
                PlayerPrefs.Save();

                
                Time.timeScale = 0;
                menu.LoadMenu(2);
                menu.UnLoadMenu(3);

            }
        }


        if (levelname == "scene5")
        {
            if (transform.position.z > -820 && isFinish == false)
            {
                if (isFinish)
                    return;


                isFinish = true;

                PlayerPrefs.SetInt("sahne6", 1);
                PlayerPrefs.Save();


                Time.timeScale = 0;
                menu.LoadMenu(2);
                menu.UnLoadMenu(3);

            }
        }


        if (levelname == "scene6")
        {
            if (transform.position.z > 200 && isFinish == false)
            { 
                if (isFinish)
                    return;


                isFinish = true;

                PlayerPrefs.SetInt("sahne7", 1);
                PlayerPrefs.Save();
                

                Time.timeScale = 0;
                menu.LoadMenu(2);
                menu.UnLoadMenu(3);

            }
        }


        if (levelname == "scene7")
        {
            if (transform.position.z > 1040 && isFinish == false)
            {
                if (isFinish)
                    return;


                isFinish = true;
                PlayerPrefs.SetInt("sahne8", 1);
                PlayerPrefs.Save();    
                
                Time.timeScale = 0;
                menu.LoadMenu(2);
                menu.UnLoadMenu(3);

            }
        }



        if (levelname == "scene8")
        {
            // Both z above 440 and y above 228 are required, so passing the far point at a lower
            // height does not finish the level.
            if (transform.position.z > 440 && isFinish == false)
            {
                if (transform.position.y > 228 && isFinish == false)
                {
                    if (isFinish)
                        return;

                    isFinish = true;
                    PlayerPrefs.SetInt("sahne9", 1);
                    PlayerPrefs.Save();

                    
                    Time.timeScale = 0;
                    menu.LoadMenu(2);
                    menu.UnLoadMenu(3);
                }

            }
        }

        if (levelname == "scene10")
        {
            if (transform.position.z > 4998 && isFinish == false)
            {
                // This branch neither sets isFinish nor saves a flag; it leaves the level by
                // loading mainMenu directly.
                Application.LoadLevel("mainMenu");

            }
        }


        if (levelname == "scene3")
        {
            // Here the finish lies along x in the negative direction: x must fall below -220.
            if (transform.position.x < -220 && isFinish == false)
            {
                if (isFinish)
                    return;

                isFinish = true;

                PlayerPrefs.SetInt("sahne4",1);
                PlayerPrefs.Save();
                
                Time.timeScale = 0;
                menu.LoadMenu(2);
                menu.UnLoadMenu(3);
            }

        }

        if (levelname == "scene9")
        {
            // The double literal widens z to double for this comparison.
            if (transform.position.z > 2655.299 && isFinish == false)
            {
                if (isFinish)
                    return;


                isFinish = true;

                PlayerPrefs.SetInt("sahne10", 1);
                PlayerPrefs.Save();


                Time.timeScale = 0;
                menu.LoadMenu(2);
                menu.UnLoadMenu(3);
            }
        }
    }


}
