/*
 * Handles a buy button for the car that arrow_cars currently shows. It reads the saved balance
 * under "total_doller", and when the button is clicked or a touch is released over it, it charges
 * price[arrow_cars.portion_no] if the balance covers that price. A purchase saves the new balance,
 * marks the car as bought and as the current car, hides this button and the lock, and shows the
 * start button. Mouse handlers serve desktop, and the touch loop in Update serves Android.
 */
using System;
using UnityEngine;

[Serializable]
public class CarPurchase : MonoBehaviour
{
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	public AudioClip btn_sound;
	public int total_doller;
	public int[] price;
	public GUIText text_total;
	public GameObject lock_;
	public GameObject start_;
	public GameObject auto;
	public GameObject manual;
	public virtual void Start()
	{
		total_doller = PlayerPrefs.GetInt("total_doller");
		text_total.text = total_doller + string.Empty;
	}
	public virtual void play_btn_sound()
	{
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			audio.PlayOneShot(btn_sound);
		}
	}
	public virtual void Update()
	{
		if (IsMobile() && Input.touchCount > 0)
		{
			for (var i = 0; i < Input.touchCount; i++)
			{
				var touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
				{
					guiTexture.texture = selectr_texture;
					play_btn_sound();
				}
				if (touch.phase == TouchPhase.Ended)
				{
					if (guiTexture.HitTest(touch.position))
					{
						ActionUp();
					}
					guiTexture.texture = normal_texture;
				}
			}
		}
	}
	public void OnMouseEnter()
	{
		if (!IsMobile())
		{
			guiTexture.texture = selectr_texture;
		}
	}
	public void OnMouseExit()
	{
		if (!IsMobile())
		{
			guiTexture.texture = normal_texture;
		}
	}
	public void OnMouseUp()
	{
		if (!IsMobile())
		{
			ActionUp();
		}
	}
	/// <summary>
	/// The balance is read again from PlayerPrefs rather than taken from the field, because other
	/// screens may have changed it. For example, with a balance of 500 and a price of 300, 200 is
	/// saved. With a price of 600 nothing changes and only the label is refreshed.
	/// </summary>
	public virtual void ActionUp()
	{
		total_doller = PlayerPrefs.GetInt("total_doller");
		Debug.Log("total_doller = " + total_doller + "price  = " + price[arrow_cars.portion_no]);
		if (total_doller >= price[arrow_cars.portion_no])
		{
			total_doller -= price[arrow_cars.portion_no];
			PlayerPrefs.SetInt("total_doller", total_doller);
			PlayerPrefs.SetInt("is_car_buyed" + arrow_cars.portion_no, 1);
			guiTexture.active = false;
			lock_.active = false;
			PlayerPrefs.SetInt("currentcar", arrow_cars.portion_no);
			start_.active = true;
		}
		text_total.text = string.Empty + total_doller + "$";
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
