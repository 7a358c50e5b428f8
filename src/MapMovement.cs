/*
 * Tilts the board each frame toward the average currentPosition of all players, by up to
 * maxInclination degrees per axis, unless ignore is set.
 */
using UnityEngine;

public class MapMovement : MonoBehaviour
{
	public bool	ignore;

	public float	maxInclination = 7.5f;

	private void Update()
	{
		if (ignore)
		{
			return;
		}

		float x = 0;
		float z = 0;
		float xPosAvg = 0;
		float zPosAvg = 0;

		if (MapManager.instance.map.players.Count > 0)
		{
			for (int i = 0; i < MapManager.instance.map.players.Count; ++i)
			{
				xPosAvg += MapManager.instance.map.players[i].currentPosition.x;
				zPosAvg += MapManager.instance.map.players[i].currentPosition.z;
			}

			xPosAvg = xPosAvg / MapManager.instance.map.players.Count;
			zPosAvg = zPosAvg / MapManager.instance.map.players.Count;
		}
		else
		{
			xPosAvg = MapManager.instance.map.size.x / 2;
			zPosAvg = MapManager.instance.map.size.y / 2;
		}

		// Offset from the map centre, divided by half the map size and scaled by maxInclination:
		// with size x 10 and average x 10, z = -(2*5/10)*7.5 = -7.5. With no players the target is
		// zero tilt.
		x = 2 * (zPosAvg - MapManager.instance.map.size.y / 2) / MapManager.instance.map.size.y * maxInclination;
		z = -(2 * (xPosAvg - MapManager.instance.map.size.x / 2) / MapManager.instance.map.size.x) * maxInclination;

		// Lerping by 0.1 each frame eases toward the target rather than snapping to it.
		transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(new Vector3(x, 0, z)), .1f);
	}
}
