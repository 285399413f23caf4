/*
 * Draws a gear button that toggles the car's geri flag and swaps the button background between the
 * ileri and geri textures to match.
 */
using UnityEngine;

public class vites : MonoBehaviour
{

     public Texture2D ileri, geri;

     public jCar car;
    public GUIStyle vitesstyle;

    



    // Use this for initialization
    void Start()
    {
        // Only the forward texture is set here; if geri starts true, the style keeps whatever
        // background it already had.
        if (!car.geri)
        vitesstyle.normal.background = ileri;

      
    }


    void OnGUI()
    {
        // Scales GUI coordinates from a 480×320 layout to the real screen, so the fixed Rect lands
        // in the same relative spot at any resolution.
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 480.0f, Screen.height / 320.0f, 1.0f));

        if (GUI.Button(new Rect(400, 55f, 50f, 100f), string.Empty, vitesstyle))
        {
           
            if(car.geri == false)
            {
                car.geri = true;
                vitesstyle.normal.background = geri;
                

            }
            else
            {
                car.geri = false;
                vitesstyle.normal.background = ileri;
                

            }
            
        }

    }

}
