/*
 * Drives one menu button whose role is set by btn. Roles include switching between the track, car
 * and settings windows, choosing auto or manual control, opening store pages, and starting the
 * chosen track. Start seeds default settings and sets up role-specific widgets such as the balance
 * label and the auto/manual marks. A desktop click or an Android touch released over the button
 * calls ActionUp, which branches on btn. The static is_btn_press is cleared by Start and by the
 * reset coroutine after 0.2 s, and blocks mouse clicks and the Escape quit while set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class mainmenu : MonoBehaviour
{
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	public AudioClip btn_sound;
	public Status btn = Status.Next;
	[NonSerialized]
	public static bool is_btn_press;
	public GameObject Setting_window;
	public GameObject Loaing_window;
	public GameObject window_select_track;
	public GameObject window_select_car;
	public GameObject window_select_mainmenu;
	public GameObject window_select_setting;
	public GUIText text_total_doller;
	public GameObject lock_car;
	public GameObject buy_car;
	public GameObject loading;
	public GameObject auto;
	public GameObject manual;
	public virtual void Start()
	{
		is_btn_press = false;
		if (btn == Status.Setting)
		{
			text_total_doller.text = string.Empty + PlayerPrefs.GetInt("total_doller") + "$";
		}
		// These values get their defaults only when missing, so the saved choices are kept and
		// the auto/manual check below shows the saved mode.
		PlayerPrefs.SetInt("accelrometer", PlayerPrefs.GetInt("accelrometer", 50));
		PlayerPrefs.SetInt("total_laps", PlayerPrefs.GetInt("total_laps", 3));
		PlayerPrefs.SetInt("currentcar", PlayerPrefs.GetInt("currentcar", 0));
		PlayerPrefs.SetInt("simulation", PlayerPrefs.GetInt("simulation", 0));
		if (btn == Status.simulation_auto)
		{
			if (PlayerPrefs.GetInt("simulation") == 1)
			{
				auto.active = true;
				manual.active = false;
			}
			else
			{
				auto.active = false;
				manual.active = true;
			}
		}
		// The Next role hides both the lock and buy widgets, while the Start role hides only the
		// lock.
		if (btn == Status.Next)
		{
			lock_car.active = false;
			buy_car.active = false;
		}
		if (btn == Status.Start)
		{
			lock_car.active = false;
		}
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
		if (btn == Status.Next && !is_btn_press && Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}
	public void OnMouseEnter()
	{
		if (!IsMobile())
		{
			guiTexture.texture = selectr_texture;
		}
		// Logs the button's pixel rectangle on every hover, on all platforms.
		Debug.Log("rect= " + guiTexture.pixelInset);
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
		if (!is_btn_press)
		{
			if (!IsMobile())
			{
				ActionUp();
			}
		}
	}
	public virtual void ActionUp()
	{
		{
			switch (btn)
			{
				case Status.Next:
				{
					window_select_track.active = true;
					window_select_car.active = false;
					window_select_setting.active = false;
					break;
				}
				case Status.More:
				{
					// Both store buttons open a page in the system browser through
					// Application.OpenURL.
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
					break;
				}
				case Status.More_games:
				{
					break;
				}
				case Status.home:
				{
					window_select_track.active = false;
					window_select_car.active = true;
					window_select_setting.active = false;
					break;
				}
				case Status.Setting:
				{
					window_select_track.active = false;
					window_select_car.active = false;
					window_select_setting.active = true;
					break;
				}
				case Status.simulation_auto:
				{
					auto.active = true;
					manual.active = false;
					// A simulation value of 1 means auto and 0 means manual, and Start reads it to
					// show the matching mark.
					PlayerPrefs.SetInt("simulation", 1);
					break;
				}
				case Status.simulation_manual:
				{
					auto.active = false;
					manual.active = true;
					PlayerPrefs.SetInt("simulation", 0);
					break;
				}
				case Status.Start:
				{
					loading.active = true;
					// The scene name is arrow_track.portion_no plus one, so index 2 loads
					// "level_3". The same name is saved as current_level, which the pause menu's
					// Replay reloads.
					Application.LoadLevel("level_" + (arrow_track.portion_no + 1));
					PlayerPrefs.SetString("current_level", "level_" + (arrow_track.portion_no + 1));
					break;
				}
				case Status.Rateus:
				{
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
					break;
				}
			}
		}
	}
	public virtual bool IsMobile()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			return true;
		}
		return false;
	}
	public virtual IEnumerator reset()
	{
		yield return new WaitForSeconds(0.2f);
		is_btn_press = false;
	}
	public virtual void Main()
	{
	}
}
