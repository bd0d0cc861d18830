/*
 * Placed on each checkpoint trigger. When the player enters the expected checkpoint, it advances
 * the shared checkpoint and lap counters held as statics on CarCheckpoint. Each pass also asks
 * Positioncheck to recompute race positions, fades all checkpoints and highlights the next one.
 * Reaching the lap count sends setscore to the player, shows the game-over window and silences the
 * cars.
 */
using System;
using UnityEngine;

[Serializable]
public class checkpoints : MonoBehaviour
{
	[NonSerialized]
	public static Transform playerTransform;
	public GUIText Lap;
	private Positioncheck position_holder;
	private int total_laps;
	public GameObject[] cars;
	public GameObject window_gameovar;
	public virtual void Start()
	{
		position_holder = (Positioncheck)GameObject.FindGameObjectWithTag("Player").GetComponent("Positioncheck");
		playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
		total_laps = 1;
		Lap.text = string.Empty + 0 + "/" + total_laps;
	}
	public virtual void OnTriggerEnter(Collider other)
	{
		if (!other.CompareTag("Player"))
		{
			return;
		}
		if (playerTransform == null)
		{
			playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
		}
		var checkPointArray = ((CarCheckpoint)playerTransform.GetComponent(typeof(CarCheckpoint))).checkPointArray;
		// Only the checkpoint expected next counts, so a repeated or skipped one changes nothing.
		if (transform != checkPointArray[CarCheckpoint.currentCheckpoint])
		{
			return;
		}
		if (CarCheckpoint.currentCheckpoint + 1 < checkPointArray.Length)
		{
			// A lap is counted on entering checkpoint 0. The last checkpoint wraps the index back
			// to 0, so the next lap starts there.
			if (CarCheckpoint.currentCheckpoint == 0)
			{
				CarCheckpoint.currentLap++;
			}
			CarCheckpoint.currentCheckpoint++;
			CarCheckpoint.ch_checkpoints++;
			position_holder.check_positon();
		}
		else
		{
			CarCheckpoint.currentCheckpoint = 0;
			CarCheckpoint.ch_checkpoints++;
			position_holder.check_positon();
		}
		visualAid();
		Lap.text = string.Empty + (CarCheckpoint.currentLap - 1) + "/" + total_laps;
		// Laps are shown and compared as currentLap minus one, so with total_laps at 1 the finish
		// fires when currentLap reaches 2.
		if (CarCheckpoint.currentLap - 1 >= total_laps)
		{
			GameObject.FindGameObjectWithTag("Player").SendMessage("setscore");
			window_gameovar.active = true;
			for (var i = 0; i < 3; i++)
			{
				if (cars[i] != null)
				{
					cars[i].SendMessage("stopSound");
				}
			}
		}
	}
	public virtual void visualAid()
	{
		var checkPointArray = ((CarCheckpoint)playerTransform.GetComponent(typeof(CarCheckpoint))).checkPointArray;
		for (var t = 0; t < checkPointArray.Length; t++)
		{
			var trans = checkPointArray[t];
			var color = trans.renderer.material.color;
			color.a = 0.2f;
			trans.renderer.material.color = color;
		}
		// The index was already advanced, so the highlight marks the next checkpoint to reach.
		var currentColor = checkPointArray[CarCheckpoint.currentCheckpoint].renderer.material.color;
		currentColor.a = 0.8f;
		checkPointArray[CarCheckpoint.currentCheckpoint].renderer.material.color = currentColor;
	}
	public virtual void Main()
	{
	}
}
