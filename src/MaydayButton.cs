/*
 * Clicking it discards the current pizza and order, just like the discard button.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class MaydayButton : MonoBehaviour
{
	public virtual void  OnMouseDown()
	{
		Pizza.Instance().ResetIngredients();
	}

	public virtual void  Main()
	{
	}
}
