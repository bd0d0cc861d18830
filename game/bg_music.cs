using System;
using UnityEngine;

/// <summary>
/// On the object named "Music": btns_sound sends musicon and musicoff to play and stop its
/// AudioSource; at the start it follows the saved "Music" choice.
/// </summary>
[Serializable]
public class bg_music : MonoBehaviour
{
	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("Music") == 1)
		{
			musicon();
		}
		else
		{
			musicoff();
		}
	}
	public virtual void musicon()
	{
		audio.Play();
	}
	public virtual void musicoff()
	{
		audio.Stop();
	}
}
