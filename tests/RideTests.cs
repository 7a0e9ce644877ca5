using System.Linq;
using UnityEngine;
using Xunit;

public class RideTests : Play
{
    public RideTests() => Do("load rollercoaster2", "frames 1");

    static bool[] Playing(string cart) => Obj(cart).Components.OfType<AudioSource>().Select(s => s.isPlaying).ToArray();

    [Fact]
    public void CheckpointsSwapTheSoundsAndLeavingBottomCountsALap()
    {
        Do("pose Cart2 0 0 5", "frames 1");
        Assert.Equal(new[] { true, false, false }, Playing("Cart2"));
        Do("pose Cart2 0 0 20", "frames 1");
        Assert.Equal(new[] { false, true, false }, Playing("Cart2"));
        Do("pose Cart2 0 0 35", "frames 1");
        Assert.Equal(new[] { false, false, true }, Playing("Cart2"));

        Do("pose Cart1 0 0 5", "frames 1");
        Assert.Equal(new[] { true, false, false }, Playing("Cart1"));
        Assert.Equal(0, PlayerPrefs.GetInt("PlayerScore"));
        Do("pose Cart1 0 0 12", "frames 1");
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerScore"));
        Do("load rollercoaster2", "frames 1");
        Assert.Equal(1, audio.score);
    }

    [Fact]
    public void FollowersCopyTheirTargets()
    {
        Do("pose Cart1 1 2 3 0 90 30", "frames 1");
        Transform cart = Obj("Cart1").transform;
        Same(cart.position, Obj("Chase").transform.position);
        Assert.Equal(new Quaternion(0, 0, cart.rotation.z, 1).ToString(), Obj("Chase").transform.rotation.ToString());
        Assert.Equal(cart.rotation.ToString(), Obj("Look").transform.rotation.ToString());

        Do("load MotionTracking", "pose Cart 4 5 6 10 20 30", "frames 1");
        cart = Obj("Cart").transform;
        Same(cart.position, Obj("Hologram").transform.position);
        Assert.Equal((cart.rotation * Quaternion.Euler(270, 180, 0)).ToString(), Obj("Hologram").transform.rotation.ToString());

        Do("load coasterfy3", "pose Cart 7 8 9 0 45 0", "frames 1");
        Same(new Vector3(7, 8, 9), Obj("FirstPerson").transform.position);
        Assert.Equal(Obj("Cart").transform.rotation, Obj("FirstPerson").transform.rotation);
    }

    [Fact]
    public void TheRiderIsHeldStill()
    {
        Do("frames 30");
        for (int i = 1; i <= 19; i++)
        {
            Rigidbody joint = Part<Rigidbody>("joints" + i);
            Assert.True(joint.isKinematic && !joint.detectCollisions);
            Same(new Vector3(0, 1 + 0.05f * i, -3), joint.transform.position);
        }
    }

    [Fact]
    public void TheFreezerFreesTheCartsAtTheEndAndTheReverserPushesInRange()
    {
        Do("pose Cart1 0 0 30", "frames 5");
        Assert.True(Part<Rigidbody>("Cart2").isKinematic && Part<Rigidbody>("Cart3").isKinematic);
        Same(Vector3.zero, Part<Rigidbody>("Cart1").velocity);
        Do("pose Cart1 0 0 46", "frames 2");
        Assert.False(Part<Rigidbody>("Cart2").isKinematic || Part<Rigidbody>("Cart3").isKinematic);
        Assert.False(Part<ZenFulcrum.Track.CartFreezer>("Freezer").enabled);
        Assert.True(Part<Rigidbody>("Cart1").velocity.z < 0);
    }
}
