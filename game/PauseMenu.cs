/*
 * Drives one in-game button whose role is set by btn: leaving to the menu, replaying, pausing and
 * resuming, firing nitro, or lifting an overturned car. A desktop click or an Android touch
 * released over the button starts the ActionUp coroutine, which branches on btn. Pausing works
 * through Time.timeScale, so Home and Replay set it back to 1 before loading a scene. The static
 * is_btn_press is shared by every instance and blocks mouse clicks and the Escape quit while it is
 * set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PauseMenu : MonoBehaviour
{
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	public AudioClip btn_sound;
	public sPause btn = sPause.Home;
	[NonSerialized]
	public static bool is_btn_press;
	public GameObject Play_window;
	public GameObject Loaing_window;
	public GameObject window_select_track;
	public GameObject window_select_car;
	public GameObject window_select_setting;
	public int currentlevel = 1;
	public GameObject window_Pause;
	public bool is_gameover;
	public Transform playercar;
	public bool is_on_ground;
	/// <summary>
	/// Pause buttons skip the lookup, while the other roles cache the Player transform, which the
	/// reset role moves.
	/// </summary>
	public virtual void Start()
	{
		if (btn == sPause.Pause)
		{
			return;
		}
		playercar = GameObject.FindGameObjectWithTag("Player").transform;
	}
	public virtual void Pause()
	{
		is_btn_press = false;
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
						StartCoroutine(ActionUp());
					}
					guiTexture.texture = normal_texture;
				}
			}
		}
		if (btn == sPause.Home && !is_btn_press && Input.GetKeyDown(KeyCode.Escape))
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
				StartCoroutine(ActionUp());
				play_btn_sound();
			}
		}
	}
	public virtual IEnumerator ActionUp()
	{
		{
			switch (btn)
			{
				case sPause.Home:
				{
					if (is_gameover)
					{
						// When the run has ended, currentlevel is marked unlocked under
						// "unlocklevel" plus its number before the scene is left.
						PlayerPrefs.SetInt("unlocklevel" + currentlevel, 1);
					}
					Time.timeScale = 1;
					Application.LoadLevel(0);
					break;
				}
				case sPause.Next:
				{
					break;
				}
				case sPause.Replay:
				{
					if (is_gameover)
					{
						PlayerPrefs.SetInt("unlocklevel" + currentlevel, 1);
					}
					Time.timeScale = 1;
					// Reloads the scene name saved by the menu's start button, falling back to
					// "level_1" if none was saved.
					Application.LoadLevel(PlayerPrefs.GetString("current_level", "level_1"));
					break;
				}
				case sPause.home:
				{
					break;
				}
				case sPause.Play:
				{
					window_select_track.active = false;
					window_select_car.active = false;
					window_select_setting.active = true;
					break;
				}
				case sPause.Nitro:
				{
					gameObject.SetActive(false);
					GameObject.FindGameObjectWithTag("Player").SendMessage("turnOnNitro");
					break;
				}
				case sPause.Pause:
				{
					// Pausing is refused once the race is over. A timeScale of 0 freezes physics
					// and scaled time until Resume sets it back to 1.
					if (PlayerCa.is_gameover == false)
					{
						window_Pause.active = true;
						Time.timeScale = 0;
					}
					break;
				}
				case sPause.Resume:
				{
					window_Pause.active = false;
					Time.timeScale = 1;
					break;
				}
				case sPause.reset:
				{
					// is_on_ground blocks a second lift for two seconds. The car is raised 2 units
					// and its roll (z angle) is cleared, keeping its pitch and heading.
					// WaitForSeconds counts scaled time, so the wait does not advance while the
					// game is paused.
					if (!is_on_ground)
					{
						is_on_ground = true;
						playercar.transform.eulerAngles = new Vector3(playercar.transform.eulerAngles.x, playercar.transform.eulerAngles.y, 0);
						playercar.transform.position = new Vector3(playercar.transform.position.x, playercar.transform.position.y + 2, playercar.transform.position.z);
					}
					yield return new WaitForSeconds(2);
					is_on_ground = false;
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
