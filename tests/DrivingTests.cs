/*
 * These tests drive scene1's car through whole frames and check what jCar reports and what it sets
 * on the wheel colliders. They cover throttle, reverse, braking, the controls lock, the
 * engine-sound timeout and wheel setup. The stub's physics moves the body along z at its wheels'
 * mean surface speed, so positions follow straight from wheel rpm.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class DrivingTests
{
    [Fact]
    public void FullThrottleDrivesForwardThroughTheGears()
    {
        jCar car = Level.Load("scene1", -1000f);
        Play.Frames(150);

        // The car starts at z −1000, so this asks for more than 5 m of forward travel in 150
        // frames of 0.02 s each, which is 3 s.
        Assert.True(car.transform.position.z > -995f);
        Assert.True(car.CurrentGear > 1);
        Assert.True(car.MotorRPM > 1000f);
        // The precision argument 3 compares after rounding to three decimals; 3.6 converts m/s to
        // km/h.
        Assert.Equal(car.rigidbody.velocity.z * 3.6f, car.CurrentSpeed, 3);
        Assert.True(car.CurrentSpeed > 10f);
        Assert.True(car.TotalDistance > 5f);
        Assert.True(car.MotorRunning);
    }

    [Fact]
    public void ReverseGearAndGeriBackUp()
    {
        jCar car = Level.Load("scene1", -1000f);
        // A negative speed input must select gear 0 and move the body toward lower z.
        car.speed = -1f;
        Play.Frames(50);
        Assert.Equal(0, car.CurrentGear);
        Assert.True(car.transform.position.z < -1000f);

        car = Level.Load("scene1", -1000f);
        car.geri = true;
        Play.Frames(50);
        // Take(2) picks FR and FL, the first two in creation order.
        Assert.All(Play.Wheels().Take(2), w => Assert.True(w.motorTorque < 0f));
        Assert.True(car.transform.position.z < -1000f);
    }

    [Fact]
    public void BrakeAndControlsLockHoldTheCar()
    {
        jCar car = Level.Load("scene1", -1000f);
        Play.Frames(50);
        car.brakeButton = true;
        Play.Frames(50);
        // With the brake held, every wheel carries the full brakeTorque. The stub's Turn slows rpm
        // to a standstill and never past it, so the speed ends at exactly 0.
        Assert.All(Play.Wheels(), w => Assert.Equal(car.brakeTorque, w.brakeTorque));
        Assert.Equal(0f, car.CurrentSpeed);

        car = Level.Load("scene1", -1000f);
        // With the controls panel hidden, the car must ignore the pointer and throttle, brake
        // every wheel and stay exactly at its start.
        car.checkForActive.active = false;
        Play.Press(60f, 140f);
        Play.Frames(50);
        Play.Release();
        Assert.All(Play.Wheels(), w => Assert.Equal(car.brakeTorque, w.brakeTorque));
        Assert.All(Play.Wheels(), w => Assert.Equal(0f, w.steerAngle));
        Assert.Equal(-1000f, car.transform.position.z);
    }

    [Fact]
    public void EngineSoundStopsAfterItsTimeout()
    {
        jCar car = Level.Load("scene1", -1000f);
        Play.Frames(50);
        car.speed = 0f;
        car.brakeButton = true;
        while (car.MotorRPM > 100f)
            Engine.Frame();

        // This converts the timeout from seconds into frames at one fixedDeltaTime per frame. Five
        // frames short, the motor still counts as running; ten frames later it has passed the
        // timeout.
        Play.Frames((int)(car.killEngineSoundTimeout / Time.fixedDeltaTime) - 5);
        Assert.True(car.MotorRunning);
        Play.Frames(10);
        Assert.False(car.MotorRunning);
    }

    [Fact]
    public void WheelsFollowTheCarType()
    {
        jCar car = Level.Load("scene1", -1000f);
        car.isTractor = true;
        car.FrontWheelRadius = 0.5f;
        car.BackWheelRadius = 0.8f;
        Engine.Frame();
        Assert.Equal(new[] { 0.5f, 0.5f, 0.8f, 0.8f }, Play.Wheels().Select(w => w.radius));

        // A tractor counts its distance by its own wheels' radius.
        car = Level.Load("scene1", -1000f);
        car.isTractor = true;
        car.wheelDrive = JWheelDrive.All;
        Play.Frames(100);
        // The third argument is a tolerance, so the distance may differ from the z travelled by up
        // to 2 m.
        Assert.Equal(car.transform.position.z + 1000f, car.TotalDistance, 2f);

        car = Level.Load("scene1", -1000f);
        car.wheelBL = null;
        // The stub invokes script methods with DoNotWrapExceptions, so jCar's exception reaches
        // the test itself rather than wrapped in a TargetInvocationException.
        Assert.Equal("wheel not connected to script!", Assert.Throws<Exception>(Engine.Frame).Message);
    }
}
