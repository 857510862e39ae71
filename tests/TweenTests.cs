/*
 * Calls evaluate and offset on the dfTween components directly, each on a new GameObject, without
 * starting a run.
 */
using UnityEngine;
using Xunit;

public class TweenTests
{
    static T Tween<T>() where T : Component, new() => new GameObject("tween").AddComponent<T>();

    [Fact]
    public void VectorTweensOffsetAndEvaluateEachAxis()
    {
        // Vectors interpolate linearly per axis, so 0 to 10 at 0.25 gives 2.5; offset adds
        // component-wise, so 1 plus 3 gives 4.
        var v2 = Tween<dfTweenVector2>().evaluate(new Vector2(0, 10), new Vector2(10, 30), 0.25f);
        Assert.Equal((2.5f, 15f), (v2.x, v2.y));
        Assert.Equal(4f, Tween<dfTweenVector2>().offset(new Vector2(1, 2), new Vector2(3, 4)).x);

        Assert.Equal(new Vector3(5, -5, 1), Tween<dfTweenVector3>().evaluate(new Vector3(0, 0, 1), new Vector3(10, -10, 1), 0.5f));
        Assert.Equal(new Vector3(4, 6, 8), Tween<dfTweenVector3>().offset(new Vector3(1, 2, 3), new Vector3(3, 4, 5)));

        var v4 = Tween<dfTweenVector4>().evaluate(new Vector4(0, 0, 0, 2), new Vector4(4, 8, -4, 6), 0.75f);
        Assert.Equal((3f, 6f, -3f, 5f), (v4.x, v4.y, v4.z, v4.w));
        Assert.Equal(9f, Tween<dfTweenVector4>().offset(new Vector4(1, 2, 3, 4), new Vector4(1, 1, 1, 5)).w);
    }

    [Fact]
    public void RotationTweenTakesTheShortWayRoundAndOffsetsByComposition()
    {
        var tween = Tween<dfTweenRotation>();
        float Yaw(float from, float to, float time) =>
            tween.evaluate(Quaternion.Euler(0, from, 0), Quaternion.Euler(0, to, 0), time).eulerAngles.y;
        // From 350 to 10 the halfway point is 0, not 180; adding 0.01 before wrapping lets a
        // result just below 360 compare as 0.
        Assert.Equal(0f, Mathf.Repeat(Yaw(350, 10, 0.5f) + 0.01f, 360f), 1);
        // From 10 to 350 the short way is 20 degrees backwards, so three quarters of it lands at
        // 355.
        Assert.Equal(355f, Yaw(10, 350, 0.75f), 1);
        Assert.Equal(60f, Yaw(0, 120, 0.5f), 1);

        // Offset composes the rotations, so 90 and 30 give 120.
        Quaternion turned = tween.offset(Quaternion.Euler(0, 90, 0), Quaternion.Euler(0, 30, 0));
        Assert.Equal(120f, turned.eulerAngles.y, 1);
    }
}
