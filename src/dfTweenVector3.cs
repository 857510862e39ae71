/*
 * Adapts the generic tween component to Vector3 values. Offsets are summed, and each of x, y and z
 * is interpolated on its own by the inherited Lerp.
 */
using UnityEngine;

/// <summary>
/// Specialization of dfTweenComponent<T> for working with Vector3 values
/// </summary>
[AddComponentMenu( "Daikon Forge/Tweens/Vector3" )]
public class dfTweenVector3 : dfTweenComponent<Vector3>
{

	#region dfTweenComponent<T> overrides 

	public override Vector3 offset( Vector3 lhs, Vector3 rhs )
	{
		return lhs + rhs;
	}

	public override Vector3 evaluate( Vector3 startValue, Vector3 endValue, float time )
	{

        return new Vector3(
			Lerp( startValue.x, endValue.x, time ), 
			Lerp( startValue.y, endValue.y, time ), 
			Lerp( startValue.z, endValue.z, time )
		);

	}

	#endregion

}
