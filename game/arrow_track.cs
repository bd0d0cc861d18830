/*
 * Lets the player step through tracks with Next and Back buttons, keeping the chosen index in the
 * static portion_no, which the menu's start button reads to pick a scene. Each press moves the
 * index within the bounds of tex_track. It then shows that track's picture and number, the play
 * button, and only the arrows that can still move. Start resets the index through the Next
 * instance and marks entry 0 of shop_type as unlocked in PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class arrow_track : MonoBehaviour
{
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	public AudioClip btn_sound;
	public Arrow_track btn = Arrow_track.Next;
	[NonSerialized]
	public static int portion_no;
	[NonSerialized]
	public static int total_level_unlock = 10;
	public GameObject lock_g;
	public GameObject play_g;
	public GUITexture gui_track;
	public Texture2D[] tex_track;
	public string shop_type;
	public GUIText text_trackno;
	private int abc;
	public GUITexture gui_next;
	public GUITexture gui_back;
	public virtual void Start()
	{
		if (btn == Arrow_track.Next)
		{
			portion_no = 0;
		}
		text_trackno.text = string.Empty + (portion_no + 1);
		gui_back.active = false;
		PlayerPrefs.SetInt(shop_type + "0", 1);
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
		// Checking btn limits Escape to Next instances, so a Back button does not also load the
		// menu.
		if (btn == Arrow_track.Next && IsMobile() && Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("mainmenu");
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
	public virtual void ActionUp()
	{
		{
			switch (btn)
			{
				case Arrow_track.Next:
				{
					if (portion_no < tex_track.Length - 1)
					{
						portion_no++;
					}
					break;
				}
				case Arrow_track.Back:
				{
					if (portion_no > 0)
					{
						portion_no--;
					}
					break;
				}
			}
		}
		lock_g.active = false;
		play_g.active = true;
		gui_track.texture = tex_track[portion_no];
		// With 5 track pictures, index 0 shows only Next, index 4 shows only Back, and 1 to 3 show
		// both. The label shows the index plus one, so index 4 reads 5.
		if (portion_no == 0)
		{
			gui_next.active = true;
			gui_back.active = false;
		}
		else
		{
			if (portion_no == tex_track.Length - 1)
			{
				gui_next.active = false;
				gui_back.active = true;
			}
			else
			{
				gui_next.active = true;
				gui_back.active = true;
			}
		}
		text_trackno.text = string.Empty + (portion_no + 1);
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
