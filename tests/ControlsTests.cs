/*
 * These tests check the two on-screen controls on scene1 through Play's pointer helpers. They
 * check that the steering wheel turns only the front wheel colliders and goes back to 0 when
 * released, and that each press of the gear button flips the car's reverse flag and the button's
 * texture.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ControlsTests
{
    [Fact]
    public void SteeringWheelSteersTheFrontWheels()
    {
        jCar car = Level.Load("scene1", -1000f);

        // Left of the wheel's centre, which is at 70,250 in the 480×320 layout.
        Play.Press(60f, 140f);
        Assert.True(car.direksiyon.GetAngle() > 0f);
        Engine.Frame();
        // A positive wheel angle gives a negative steer angle, and only on FR and FL.
        Assert.All(Play.Wheels().Take(2), w => Assert.True(w.steerAngle < 0f));
        Assert.All(Play.Wheels().Skip(2), w => Assert.Equal(0f, w.steerAngle));

        Play.Release();
        Assert.Equal(0f, car.direksiyon.GetAngle());
    }

    [Fact]
    public void GearButtonTogglesReverse()
    {
        jCar car = Level.Load("scene1", -1000f);
        vites button = GameObject.Find("vites").GetComponent<vites>();

        // The middle of the screen is off the gear button, so this press must leave the car in
        // forward.
        Play.Press(480f, 320f);
        Play.Release();
        Assert.False(car.geri);
        Assert.Same(button.ileri, button.vitesstyle.normal.background);

        Play.Press(850f, 430f);
        Play.Release();
        Assert.True(car.geri);
        Assert.Same(button.geri, button.vitesstyle.normal.background);

        Play.Press(850f, 430f);
        Play.Release();
        Assert.False(car.geri);
        Assert.Same(button.ileri, button.vitesstyle.normal.background);
    }
}
