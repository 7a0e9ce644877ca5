using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Theory]
    [InlineData(79, 64, "rollercoaster3")]
    [InlineData(453, 360, "coaster1")]
    [InlineData(702, 360, "cpaster2")]
    [InlineData(952, 360, "rollercoaster2")]
    public void OneFingerOnARideLoadsItsScene(int x, int y, string scene)
    {
        Do("frames 1", $"touch {x} {y}", "frames 1");
        Assert.Equal(scene, Engine.SceneName);
    }

    [Theory]
    [InlineData("touch 640 650")]
    [InlineData("touch 79 64 453 360")]
    public void EmptySkyOrTwoFingersLoadNothing(string touch)
    {
        Do("frames 1", touch, "frames 3");
        Assert.Equal("menu", Engine.SceneName);
    }
}

public class MenuGazeAndDeviceTests : Play
{
    [Theory]
    [InlineData("gravity 1 0 0", true, "rollercoaster3")]
    [InlineData("gravity 1 0 0", false, "menu")]
    [InlineData("gravity 0 -1 0", true, "menu")]
    public void GazeAtTheBeastLoadsItOnlySidewaysWithTheVrCameraOn(string gravity, bool vrCamera, string scene)
    {
        Do("frames 1");
        Part<Camera>("Camera_left").enabled = vrCamera;
        Do(gravity, "frames 2");
        Assert.Equal(scene, Engine.SceneName);
    }

    [Theory]
    [InlineData(ScreenOrientation.LandscapeLeft, 90, 90, 0, 0, 0.7071f, 0.7071f)]
    [InlineData(ScreenOrientation.LandscapeRight, 90, 180, 0, 0, 1, 0)]
    [InlineData(ScreenOrientation.Portrait, 0, 0, 0, 0, 0, 1)]
    public void GyroTurnsTheCameraUnderTwoNewParents(ScreenOrientation orientation, float parentPitch, float parentYaw, float fx, float fy, float fz, float fw)
    {
        Screen.orientation = orientation;
        Do("load menu", "attitude 0.1 0.2 0.3 0.9", "frames 2");
        Transform camera = Obj("Main Camera").transform;
        Assert.Equal("camParent", camera.parent.name);
        Assert.Equal("camGrandParent", camera.parent.parent.name);
        Assert.Equal("Level", camera.parent.parent.parent.name);
        Assert.Equal(new Vector3(parentPitch, parentYaw, 0).ToString(), camera.parent.eulerAngles.ToString());
        Quaternion expected = new Quaternion(0.1f, 0.2f, 0.3f, 0.9f) * new Quaternion(fx, fy, fz, fw);
        Assert.Equal(expected.ToString(), camera.localRotation.ToString());
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void WithoutAGyroscopeTheCameraStaysAndSaysSo()
    {
        Do("gyro off", "load menu", "frames 2");
        Assert.Contains("NO GYRO", log.ToString());
        Assert.Equal(Quaternion.identity.ToString(), Obj("Main Camera").transform.rotation.ToString());
        Assert.NotEqual(SleepTimeout.NeverSleep, Screen.sleepTimeout);
    }

    [Fact]
    public void InstructionsHideAndStayHiddenOnceRemembered()
    {
        Do("frames 1", "press Instructions instructionsDone.okgo");
        Assert.False(Obj("Instructions").activeSelf);
        Do("load menu", "frames 1");
        Assert.True(Obj("Instructions").activeSelf);
        Do("press Instructions instructionsDone.okjo", "load menu", "frames 1");
        Assert.False(Obj("Instructions").activeSelf);
    }

    [Fact]
    public void SplashHidesAfterAHundredFrames()
    {
        Do("frames 100");
        Assert.True(Obj("Splash").activeSelf);
        Do("frames 1");
        Assert.False(Obj("Splash").activeSelf);
    }

    [Fact]
    public void TrainsPlayTheirLeadInsThenLoopAtDoubleSpeed()
    {
        Do("frames 1");
        Assert.Equal(2, Time.timeScale);
        Assert.Equal(30, Part<Animation>("Wheel")["turn"].time, 1);
        foreach (string train in new[] { "achterbahn_zug", "loopingbahn_zug" })
        {
            Assert.True(Part<Animation>(train + "1").IsPlaying("fahren_loop"));
            Assert.True(Part<Animation>(train + "2").IsPlaying("init1"));
            Assert.True(Part<Animation>(train + "3").IsPlaying("init2"));
        }
        Do("frames 90"); // 3 s of game time: init1 (2 s) is over, init2 (4 s) is not
        foreach (string train in new[] { "achterbahn_zug", "loopingbahn_zug" })
        {
            Assert.True(Part<Animation>(train + "2").IsPlaying("fahren_loop"));
            Assert.True(Part<Animation>(train + "3").IsPlaying("init2"));
        }
        Do("frames 120"); // 7 s: the first loop (6 s) has ended and started again
        Assert.True(Part<Animation>("achterbahn_zug1").IsPlaying("fahren_loop"));
        Assert.True(Part<Animation>("achterbahn_zug1")["fahren_loop"].time < 2);
        Assert.True(Part<Animation>("achterbahn_zug3").IsPlaying("fahren_loop"));
    }
}
