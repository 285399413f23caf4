// Stand-in for Unity's player loop and its physics (UnityEngine): the calls that a host program
// makes to run the game's scripts as Unity does.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        // The current scene's objects.
        public static readonly List<GameObject> scene = new List<GameObject>();
        static bool wasHeld;

        // Runs one frame: Awake and Start on new scripts, then (while time runs) FixedUpdate and
        // one physics step, then Update and OnGUI. Only scripts of active objects take part.
        public static void Frame()
        {
            foreach (MonoBehaviour script in Scripts().Where(s => !s.awake))
            {
                script.awake = true;
                script.Call("Awake", null);
            }
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start", null);
            }
            if (Time.timeScale > 0f)
            {
                float step = Time.fixedDeltaTime * Time.timeScale;
                Time.time += step;
                Time.timeSinceLevelLoad += step;
                Call("FixedUpdate");
                PhysicsStep();
            }
            GUI.pressBegan = Input.buttonHeld && !wasHeld;
            wasHeld = Input.buttonHeld;
            Call("Update");
            Call("OnGUI");
        }

        static MonoBehaviour[] Scripts()
        {
            return scene.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        }

        static void Call(string methodName)
        {
            foreach (MonoBehaviour script in Scripts())
                script.Call(methodName, null);
        }

        // The ground is the plane y = 0 and nothing collides or turns: each body moves along z at
        // the mean surface speed of its own wheels.
        static void PhysicsStep()
        {
            GameObject[] objects = scene.Where(o => o.active).ToArray();
            foreach (WheelCollider wheel in objects.SelectMany(o => o.components.OfType<WheelCollider>()))
                wheel.Turn(Time.fixedDeltaTime);

            foreach (Rigidbody body in objects.SelectMany(o => o.components.OfType<Rigidbody>()))
            {
                WheelCollider[] wheels = objects.Where(o => o.transform.parent == body.transform)
                    .SelectMany(o => o.components.OfType<WheelCollider>()).ToArray();
                if (wheels.Length == 0)
                    continue;

                body.velocity = new Vector3(0f, 0f, wheels.Average(w => w.rpm * 2f * Mathf.PI * w.radius / 60f));
                body.transform.localPosition.z += body.velocity.z * Time.fixedDeltaTime;
            }
        }
    }
}
