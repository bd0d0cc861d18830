using System;
using UnityEngine;

/// <summary>
/// In the race scene: marks the race as started, so the opponents (enemy_car) drive.
/// </summary>
[Serializable]
public class startsetting : MonoBehaviour
{
	[NonSerialized]
	public static bool is_game_start;
	public virtual void Start()
	{
		is_game_start = true;
	}
}
