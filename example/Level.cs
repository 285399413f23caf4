/*
 * Level.Load starts a fresh level and builds, in code, every object that the game's scripts expect
 * to find. It creates the menu panels and hands them to a MenuManager, then a car body with a
 * Rigidbody, an AudioSource, a jCar with four wheel transforms, a steering wheel, and finish and
 * game-over scripts. Last it adds a gear button bound to that car. The caller gets the car back
 * and then drives the scene by running frames; Program and the tests both do so.
 */
using UnityEngine;

// Builds a level's scene as the level holds it, on a 960×640 screen.
public static class Level
{
    public static jCar Load(string level, float startZ)
    {
        // This must come first: the shown Application.LoadLevel empties the scene and resets
        // timeSinceLevelLoad, so any object made before it would be dropped.
        Application.LoadLevel(level);
        // A run that ended by finish or game over leaves timeScale at 0, and the next level would
        // not advance without this reset.
        Time.timeScale = 1f;
        Screen.width = 960;
        Screen.height = 640;

        // Slot 0 stays null because callers index the panels from 1 to 3.
        GameObject[] panels = { null, new GameObject("GameOver"), new GameObject("LevelFinished"), new GameObject("Controls") };
        // Only the controls panel (3) starts shown; the game-over and finished panels wait for
        // their scripts to turn them on.
        panels[1].active = panels[2].active = false;
        ((MenuManager)new GameObject("GameManager").AddComponent(typeof(MenuManager))).menus = panels;

        GameObject body = new GameObject("Car");
        body.transform.position = new Vector3(0f, 0f, startZ);
        body.AddComponent(typeof(Rigidbody));
        body.AddComponent(typeof(AudioSource));
        jCar car = (jCar)body.AddComponent(typeof(jCar));
        // The wheels sit ±0.8 to the side and ±1.3 along z, so FR is at x 0.8, z 1.3. Play.Wheels
        // relies on this FR, FL, BR, BL order.
        car.wheelFR = Wheel(car, 0.8f, 1.3f);
        car.wheelFL = Wheel(car, -0.8f, 1.3f);
        car.wheelBR = Wheel(car, 0.8f, -1.3f);
        car.wheelBL = Wheel(car, -0.8f, -1.3f);
        // jCar is given the controls panel; the tests show that hiding it holds the car still.
        car.checkForActive = panels[3];
        car.direksiyon = (Direction)new GameObject("Direction").AddComponent(typeof(Direction));
        car.speed = 1f;
        body.AddComponent(typeof(finishScript));
        body.AddComponent(typeof(gameOver));

        vites button = (vites)new GameObject("vites").AddComponent(typeof(vites));
        button.car = car;
        button.vitesstyle = new GUIStyle();
        // Two distinct blank textures let the tests tell, with Assert.Same, which one the button's
        // style shows.
        button.ileri = new Texture2D(1, 1);
        button.geri = new Texture2D(1, 1);
        return car;
    }

    // A wheel transform under the car, its bottom on the ground.
    static Transform Wheel(jCar car, float x, float z)
    {
        Transform wheel = new GameObject("Wheel").transform;
        wheel.parent = car.transform;
        wheel.localPosition = new Vector3(x, car.wheelRadius, z);
        return wheel;
    }
}
