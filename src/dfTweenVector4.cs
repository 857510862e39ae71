/*
 * Adapts the generic tween component to Vector4 values by summing offsets and interpolating x, y,
 * z and w independently.
 */
using UnityEngine;

/// <summary>
/// Specialization of dfTweenComponent<T> for working with Vector4 values
/// </summary>
[AddComponentMenu( "Daikon Forge/Tweens/Vector4" )]
public class dfTweenVector4 : dfTweenComponent<Vector4>
{

	#region dfTweenComponent<T> overrides 

	/// <summary>
	/// Addition is per component, so (1,0,0,1) offset by (0,2,0,1) gives (1,2,0,2).
	/// </summary>
	public override Vector4 offset( Vector4 lhs, Vector4 rhs )
	{
		return lhs + rhs;
	}

	public override Vector4 evaluate( Vector4 startValue, Vector4 endValue, float time )
	{

        return new Vector4(
			Lerp( startValue.x, endValue.x, time ), 
			Lerp( startValue.y, endValue.y, time ), 
			Lerp( startValue.z, endValue.z, time ),
			Lerp( startValue.w, endValue.w, time )
		);

	}

	#endregion

}
