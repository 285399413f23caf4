using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the host's part in the tests: frames, the pointer and the scene's wheel colliders.
static class Play
{
    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            Engine.Frame();
    }

    // Holds button 0 at a screen point (pixels, y up) for one frame.
    public static void Press(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y, 0f);
        Input.buttonHeld = true;
        Engine.Frame();
    }

    public static void Release()
    {
        Input.buttonHeld = false;
        Engine.Frame();
    }

    // In the order that jCar makes them: FR, FL, BR, BL.
    public static WheelCollider[] Wheels()
    {
        return Engine.scene.Select(o => o.GetComponent<WheelCollider>()).Where(w => w != null).ToArray();
    }
}
