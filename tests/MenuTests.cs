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
