/*
 * Counts the checkpoint triggers an opponent car leaves and updates race positions each time.
 * After enough of them, it ends that car's race and freezes the car a second later.
 */
using System;
using UnityEngine;

[Serializable]
public class ckp_enemy : MonoBehaviour
{
	private Positioncheck position_holder;
	public int CarIndex;
	private int total_laps;
	public int totalcheckpost = 10;
	public int carNum;
	public Rigidbody CarRigidbody;
	public int ch_points;
	public virtual void Start()
	{
		PlayerPrefs.SetInt("total_laps", 1);
		ch_points = 0;
		total_laps = PlayerPrefs.GetInt("total_laps");
		position_holder = (Positioncheck)GameObject.FindGameObjectWithTag("Player").GetComponent("Positioncheck");
	}
	public virtual void Update()
	{
	}
	public virtual void OnTriggerExit(Collider other)
	{
		if (other.collider.tag == "checkpoint")
		{
			ch_points++;
			position_holder.check_positon();
			// With total_laps at 1 and totalcheckpost at 10, the car finishes on its 12th
			// checkpoint exit, since 12 > 11.
			if (ch_points > total_laps * totalcheckpost + 1)
			{
				this.SendMessage("GameOver", carNum);
				Invoke("StopCar", 1);
			}
		}
	}
	public virtual void StopCar()
	{
		PlayerPrefs.SetInt("car_nm_is_car_start" + CarIndex, 0);
		this.gameObject.rigidbody.velocity = Vector3.zero;
		this.gameObject.rigidbody.mass = 100;
		this.gameObject.rigidbody.Sleep();
	}
	public virtual void Main()
	{
	}
}
