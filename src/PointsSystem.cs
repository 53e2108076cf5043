using UnityEngine;

public class PointsSystem : MonoBehaviour
{
	// The points of the level being played: each LevelNN sets them, and at zero the level is over.
	public static int totalPoints;
}
