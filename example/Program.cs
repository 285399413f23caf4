// Plays Unity's part for one level: loads it, builds its scene and runs its frames until the run
// ends. dotnet run --project example -- LEVEL START_Z [ENGEL_Z]
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

static class Program
{
    static void Main(string[] args)
    {
        string level = args.Length > 0 ? args[0] : "scene1";
        jCar car = Level.Load(level, args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : -450f);
        MenuManager menu = GameObject.Find("GameManager").GetComponent<MenuManager>();
        AudioSource sound = (AudioSource)car.GetComponent(typeof(AudioSource));

        GameObject engel = null;
        if (args.Length > 2)
        {
            engel = new GameObject("engel");
            engel.transform.position = new Vector3(0f, 0f, float.Parse(args[2], CultureInfo.InvariantCulture));
        }

        int seconds = 0;
        while (Time.timeScale > 0f && Application.loadedLevelName == level && Time.timeSinceLevelLoad < 60f)
        {
            Engine.Frame();
            if (engel != null && car.transform.position.z >= engel.transform.position.z)
                car.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = engel });

            if (Time.timeSinceLevelLoad >= seconds + 1)
            {
                seconds++;
                Console.WriteLine("{0,3} s  z {1,8:F2}  gear {2}  {3,5:F0} rpm  {4,5:F1} km/h  {5,7:F2} m  pitch {6:F2}",
                    seconds, car.transform.position.z, car.CurrentGear, car.MotorRPM, car.CurrentSpeed, car.TotalDistance, sound.pitch);
            }
        }

        // A few more frames, so that an ad created at the end can show.
        for (int i = 0; i < 3; i++)
            Engine.Frame();

        Console.WriteLine("level: " + Application.loadedLevelName);
        Console.WriteLine("menus shown: " + string.Join(", ", Enumerable.Range(1, 3).Where(i => menu.menus[i].active)));
    }
}
