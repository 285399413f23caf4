/*
 * Ends the run when this object collides with one named engel. Time freezes, menu 1 replaces menu
 * 3 and an interstitial ad object is spawned.
 */
using UnityEngine;


public class gameOver : MonoBehaviour
{
    MenuManager menu;

    void Start()
    {
        // Logs the MenuManager that Awake found, since Awake runs first.
        Debug.Log("GameManager " + menu);
    }

    void Awake()
    {
        menu = GameObject.Find("GameManager").GetComponent<MenuManager>();
        Debug.Log("GameManager " + menu);
        
    }

    void Update()
    {
    }


    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.name =="engel")
        {
            Time.timeScale = 0;
            menu.LoadMenu(1);
            menu.UnLoadMenu(3);

            //Admob
            GameObject go = new GameObject("Admob Ads");
            go.AddComponent("AdmobInterstitial");
           
        }
    }

}
