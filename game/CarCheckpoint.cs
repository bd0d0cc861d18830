using System;
using UnityEngine;

/// <summary>
/// On the Player car: the race's checkpoints in order, and the player's progress, which the
/// checkpoints share through these statics.
/// </summary>
[Serializable]
public class CarCheckpoint : MonoBehaviour
{
	[NonSerialized]
	public static int currentCheckpoint;
	[NonSerialized]
	public static int currentLap;
	[NonSerialized]
	public static int ch_checkpoints;
	public Transform[] checkPointArray;
	/// <summary>
	/// The statics outlive a scene load, so a replayed race starts over here.
	/// </summary>
	public virtual void Start()
	{
		currentCheckpoint = 0;
		currentLap = 0;
		ch_checkpoints = 0;
	}
}
