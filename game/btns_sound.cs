/*
 * Toggles an on/off setting saved in PlayerPrefs under the key held in Type, such as "Music" or
 * "sound". The button picture swaps between btns_texture[0] for on and btns_texture[1] for off.
 * For Music it also sends musicon or musicoff to the object named "Music". On desktop the setting
 * toggles on mouse release, and on Android it toggles when a touch is released over the button.
 */
using System;
using UnityEngine;

[Serializable]
public class btns_sound : MonoBehaviour
{
	[NonSerialized]
	public static string ClickOnButtns;
	public Texture2D[] btns_texture;
	public GUITexture btns_gui;
	public AudioClip ButtonClickSound;
	public string Type;
	public void OnMouseUp()
	{
		if (!IsMobile())
		{
			if (PlayerPrefs.GetInt(Type) == 1)
			{
				PlayerPrefs.SetInt(Type, 0);
				btns_gui.guiTexture.texture = btns_texture[1];
				if (Type == "Music")
				{
					GameObject.Find("Music").SendMessage("musicoff");
				}
			}
			else
			{
				PlayerPrefs.SetInt(Type, 1);
				btns_gui.guiTexture.texture = btns_texture[0];
				if (Type == "Music")
				{
					GameObject.Find("Music").SendMessage("musicon");
				}
			}
		}
	}
	public virtual void Start()
	{
		// Missing keys start as on, so on first run GetInt(Type) reads 1 for these two keys.
		if (!PlayerPrefs.HasKey("Music"))
		{
			PlayerPrefs.SetInt("Music", 1);
			GameObject.Find("Music").SendMessage("musicon");
		}
		if (!PlayerPrefs.HasKey("sound"))
		{
			PlayerPrefs.SetInt("sound", 1);
		}
		if (PlayerPrefs.GetInt(Type) == 1)
		{
			btns_gui.guiTexture.texture = btns_texture[0];
		}
		else
		{
			btns_gui.guiTexture.texture = btns_texture[1];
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
					// The click sound plays only while this button's own setting is on, before the
					// release toggles it.
					if (PlayerPrefs.GetInt(Type) == 1)
					{
						audio.PlayOneShot(ButtonClickSound);
					}
				}
				if (touch.phase == TouchPhase.Ended)
				{
					if (guiTexture.HitTest(touch.position))
					{
						if (PlayerPrefs.GetInt(Type) == 1)
						{
							PlayerPrefs.SetInt(Type, 0);
							btns_gui.guiTexture.texture = btns_texture[1];
							if (Type == "Music")
							{
								GameObject.Find("Music").SendMessage("musicoff");
							}
						}
						else
						{
							PlayerPrefs.SetInt(Type, 1);
							btns_gui.guiTexture.texture = btns_texture[0];
							if (Type == "Music")
							{
								GameObject.Find("Music").SendMessage("musicon");
							}
						}
					}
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
	public virtual void Main()
	{
	}
}
