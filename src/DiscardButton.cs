/*
 * Clicking it discards the pizza being built and the current order, which is replaced by a new
 * one.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class DiscardButton : MonoBehaviour
{
	public virtual void  OnMouseDown()
	{
		Pizza.Instance().ResetIngredients();
	}

	public virtual void  Main()
	{
	}
}
