/*
 * Lets the generic tween animate Vector2 values, interpolating each axis separately with the
 * inherited Lerp.
 */
using UnityEngine;

/// <summary>
/// Specialization of dfTweenComponent<T> for working with Vector2 values
/// </summary>
[AddComponentMenu( "Daikon Forge/Tweens/Vector2" )]
public class dfTweenVector2 : dfTweenComponent<Vector2>
{

	#region dfTweenComponent<T> overrides 

	/// <summary>
	/// Offsets add component-wise, so (1,2) offset by (3,4) gives (4,6).
	/// </summary>
	public override Vector2 offset( Vector2 lhs, Vector2 rhs )
	{
		return lhs + rhs;
	}

	public override Vector2 evaluate( Vector2 startValue, Vector2 endValue, float time )
	{

        return new Vector2(
			Lerp( startValue.x, endValue.x, time ), 
			Lerp( startValue.y, endValue.y, time )
		);

	}

	#endregion

}
