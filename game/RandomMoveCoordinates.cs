/*
 * Names axis combinations for random movement, with None as zero.
 */
using UnityEngine;

public enum RandomMoveCoordinates
{
	None = 0,
	XY = 1,
	XZ = 2,
	YZ = 3,
	XYZ = 4
}
