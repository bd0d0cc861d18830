using System;
using UnityEngine;

/// <summary>
/// On the Player car: whether the player's race is over. checkpoints sends setscore at the finish,
/// and PauseMenu ignores Pause from then on.
/// </summary>
[Serializable]
public class PlayerCa : MonoBehaviour
{
	[NonSerialized]
	public static bool is_gameover;
	public virtual void Start()
	{
		is_gameover = false;
	}
	public virtual void setscore()
	{
		is_gameover = true;
	}
}
