/*
 * Drives an opponent car through its two front wheel colliders. After a start delay, each frame
 * applies torque based on the current gear, estimates engine RPM from wheel speed, shifts gears
 * and sets the engine pitch. Driving runs only while startsetting.is_game_start and is_car_start
 * are both true. GameOver and stopSound end it from outside.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class enemy_car : MonoBehaviour
{
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public float[] GearRatio;
	public int CurrentGear;
	public float EngineTorque = 600;
	public float MaxEngineRPM = 3000;
	public float MinEngineRPM = 1000;
	private float EngineRPM;
	public Vector3 dir = Vector3.zero;
	private int AccelerateVal = 60;
	public float value1;
	public int start_no;
	public virtual IEnumerator Start()
	{
		PlayerPrefs.SetInt("is_car_start", 0);
		var centerOfMass = rigidbody.centerOfMass;
		centerOfMass.y = -1;
		rigidbody.centerOfMass = centerOfMass;
		// The loop runs start_no + 4 times at one second each, so start_no 0 starts after 4 s and
		// start_no 2 after 6 s.
		for (var i = 0;i <= start_no + 3;i++)
		{
			yield return new WaitForSeconds(1);
		}
		is_car_start = true;
		PlayerPrefs.SetInt("is_car_start", 1);
	}
	public bool is_car_start;
	public virtual void Update()
	{
		if (startsetting.is_game_start && is_car_start)
		{
			// Torque falls as the gear ratio rises: 600 / 4 * value1 gives 150 * value1 per wheel.
			FrontLeftWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * value1;
			FrontRightWheel.motorTorque = EngineTorque / GearRatio[CurrentGear] * value1;
			rigidbody.drag = rigidbody.velocity.magnitude / 250;
			// Averages the wheel rpm and multiplies by the ratio, so 500 rpm at ratio 4 gives
			// 2000.
			EngineRPM = (FrontLeftWheel.rpm + FrontRightWheel.rpm) / 2 * GearRatio[CurrentGear];
			ShiftGears();
			audio.pitch = Mathf.Abs(EngineRPM / MaxEngineRPM) + 1f;
			if (audio.pitch > 2)
			{
				audio.pitch = 2;
			}
		}
	}
	public virtual void ShiftGears()
	{
		int AppropriateGear;
		// An upshift picks the first gear from index 0 that brings wheel rpm times ratio below the
		// maximum. A downshift picks the last gear that keeps it above the minimum. If no gear
		// fits, the gear stays the same.
		if (EngineRPM >= MaxEngineRPM)
		{
			AppropriateGear = CurrentGear;
			{
				for (var i = 0; i < GearRatio.Length; i++)
				{
					{
						if (FrontLeftWheel.rpm * GearRatio[i] < MaxEngineRPM)
						{
							AppropriateGear = i;
							break;
						}
					}
				}
			}
			CurrentGear = AppropriateGear;
		}
		if (EngineRPM <= MinEngineRPM)
		{
			AppropriateGear = CurrentGear;
			{
				for (var i = GearRatio.Length - 1; i >= 0; i--)
				{
					{
						if (FrontLeftWheel.rpm * GearRatio[i] > MinEngineRPM)
						{
							AppropriateGear = i;
							break;
						}
					}
				}
			}
			CurrentGear = AppropriateGear;
		}
	}
	/// <summary>
	/// checkpoints sends this at the player's finish.
	/// </summary>
	public virtual void stopSound()
	{
		audio.Stop();
	}
	/// <summary>
	/// ckp_enemy sends this at this car's finish: it stops driving, and StopCar freezes it a second
	/// later.
	/// </summary>
	public virtual void GameOver(int carNum)
	{
		is_car_start = false;
		FrontLeftWheel.motorTorque = 0;
		FrontRightWheel.motorTorque = 0;
	}
	public virtual bool IsMobile()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			return true;
		}
		return false;
	}
	public virtual void Main()
	{
	}
}
