using UnityEngine;

/// <summary>
/// Specialization of dfTweenComponent<T> for working with Quaternion values
/// </summary>
[AddComponentMenu( "Daikon Forge/Tweens/Rotation" )]
public class dfTweenRotation : dfTweenComponent<Quaternion>
{

	#region Public methods

	public override Quaternion offset( Quaternion lhs, Quaternion rhs )
	{
		// Quaternion multiplication is not commutative, so swapping the operands changes the
		// combined rotation.
		return lhs * rhs;
	}

	public override Quaternion evaluate( Quaternion startValue, Quaternion endValue, float time )
	{
		// Evaluating as Euler angles makes XYZ independent, so they behave more like
		// controller axes and less like linear Vector4 properties
		Vector3 start = startValue.eulerAngles;
		Vector3 end = endValue.eulerAngles;
		
		return Quaternion.Euler( LerpEuler( start, end, time ) );
	}

	#endregion

	#region Private utility methods

	// Implementation of Vector3 lerp, except it properly lerps the individual 
	// angles, preventing the sudden flip-flop behavior when the angles cross
	// over the 180 degree limit in either direction.
	private static Vector3 LerpEuler( Vector3 startValue, Vector3 endValue, float time )
	{

        return new Vector3(
			LerpAngle( startValue.x, endValue.x, time ), 
			LerpAngle( startValue.y, endValue.y, time ), 
			LerpAngle( startValue.z, endValue.z, time )
		);

	}

	private static float LerpAngle( float startValue, float endValue, float time )
	{

		// Takes the shorter way round. From 350 to 10, Repeat gives 20, so the angle passes
		// through 360 instead of 180.
		float delta = Mathf.Repeat( ( endValue - startValue ), 360 );
		// From 10 to 350, Repeat gives 340, which becomes -20, so the angle turns backwards by 20.
		if( delta > 180 ) delta -= 360;
		return startValue + delta * time;

	}

	#endregion

}
