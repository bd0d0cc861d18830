using System;
using UnityEngine;

/// <summary>
/// Car picker arrow. It handles touch and mouse as arrow_track does, but keeps its own static
/// portion_no, which CarPurchase reads. tex_track holds the cars' pictures, gui_track shows the
/// chosen one, lock_g and buy_g are shown for a car not bought and play_g, the start button, for
/// one that is.
/// </summary>
[Serializable]
public class arrow_cars : arrow_track
{
	[NonSerialized]
	public new static int portion_no;
	public GameObject buy_g;
	public override void Start()
	{
		if (btn == Arrow_track.Next)
		{
			portion_no = 0;
		}
	}
	public override void ActionUp()
	{
		if (btn == Arrow_track.Next && portion_no < tex_track.Length - 1)
		{
			portion_no++;
		}
		if (btn == Arrow_track.Back && portion_no > 0)
		{
			portion_no--;
		}
		gui_track.texture = tex_track[portion_no];
		// Car 0 is always owned.
		var owned = portion_no == 0 || PlayerPrefs.GetInt("is_car_buyed" + portion_no) == 1;
		lock_g.active = !owned;
		buy_g.active = !owned;
		play_g.active = owned;
	}
}
