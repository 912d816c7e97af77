/*
 * Enumerations for play direction and enable or disable conditions; DisableCondition reuses
 * Direction's signed values.
 */
using UnityEngine;

namespace AnimationOrTween
{
public enum Direction : int
{
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}

public enum DisableCondition
{
	DoNotDisable = 0,
	DisableAfterForward = 1,
	DisableAfterReverse = -1,
}

public enum EnableCondition
{
	DoNothing = 0,
	EnableThenPlay = 1,
	IgnoreDisabledState = 2,
}
}
