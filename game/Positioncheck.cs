using System;
using UnityEngine;

/// <summary>
/// On the Player car: the player's place in the race, shown in text_position.
/// </summary>
[Serializable]
public class Positioncheck : MonoBehaviour
{
	public ckp_enemy[] enemies;
	public GUIText text_position;
	/// <summary>
	/// One more than the number of opponents that have passed more checkpoints than the player.
	/// </summary>
	public virtual void check_positon()
	{
		var place = 1;
		foreach (var enemy in enemies)
		{
			if (enemy != null && enemy.ch_points > CarCheckpoint.ch_checkpoints)
			{
				place++;
			}
		}
		text_position.text = string.Empty + place;
	}
}
