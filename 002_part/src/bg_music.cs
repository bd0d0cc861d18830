using System;
using UnityEngine;

/// <summary>
/// On the object named "Music": btns_sound sends musicon and musicoff to play and stop its
/// AudioSource.
/// </summary>
[Serializable]
public class bg_music : MonoBehaviour
{
	public virtual void musicon()
	{
		audio.Play();
	}
	public virtual void musicoff()
	{
		audio.Stop();
	}
}
