// Stand-in for the Daikon Forge GUI library: the base of its typed tweens, with the two operations
// each specialization supplies and the interpolation they share. Written from the callers.
using UnityEngine;

public abstract class dfTweenComponent<T> : MonoBehaviour
{
    /// <summary>Combines a value with an offset.</summary>
    public abstract T offset(T lhs, T rhs);

    /// <summary>The value at time (0 to 1) between startValue and endValue.</summary>
    public abstract T evaluate(T startValue, T endValue, float time);

    protected static float Lerp(float startValue, float endValue, float time) => startValue + (endValue - startValue) * time;
}
