/*
 * Plays a text's slide animation and its attached sound together when an announcement is
 * triggered.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class ColorText : MonoBehaviour
{
	public Animator anim;

	public virtual void  Slide()
	{
		anim.SetTrigger("SlideTrigger");
		((AudioSource)GetComponent(typeof(AudioSource))).Play();
	}

	public virtual void  Main()
	{
	}
}
