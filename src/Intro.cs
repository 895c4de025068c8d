/*
 * Loads the configured scene on click, but not before three seconds have passed; an earlier click
 * is remembered and acted on once the delay ends.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class Intro : MonoBehaviour
{
	public string level;

	public float contador;

	public bool isPossible;

	public bool clicked;

	public virtual void  OnMouseDown()
	{
		clicked = true;
		if (isPossible)
		{
			Application.LoadLevel(level);
		}
	}

	public virtual void  Update()
	{
		if (contador < 3)
		{
			contador += Time.deltaTime;
			return;
		}
		isPossible = true;
		if (clicked)
		{
			Application.LoadLevel(level);
		}
	}

	public virtual void  Main()
	{
	}
}
