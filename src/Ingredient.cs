/*
 * Tracks how many times a topping has been placed on the current pizza, shows the matching sprite
 * layer and reports each placement to Pizza.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class Ingredient : MonoBehaviour
{
	public ColorText colorText;

	public GameObject normal;

	public GameObject extra;

	public GameObject replacement;

	public GameObject extraReplacement;

	public int someNumber;

	public int amountUsed;

	/// <summary>
	/// Allows at most two uses per pizza: a regular layer and an extra layer.
	/// </summary>
	public virtual bool CanUse()
	{
		return amountUsed < 2;
	}

	public virtual void  Use(bool useReplacement)
	{
		amountUsed++;
		GameObject obj = null;
		// The first use shows normal or replacement and the second shows extra or
		// extraReplacement, depending on whether the container supplies the replacement.
		if (!useReplacement)
		{
			if (amountUsed == 1)
			{
				obj = normal;
			}
			else
			{
				if (amountUsed == 2)
				{
					obj = extra;
				}
			}
		}
		else
		{
			if (amountUsed == 1)
			{
				obj = replacement;
			}
			else
			{
				if (amountUsed == 2)
				{
					obj = extraReplacement;
				}
			}
		}
		obj.renderer.enabled = true;
		Pizza.Instance().AddIngredient(this, useReplacement);
	}

	public virtual void  Reset()
	{
		amountUsed = 0;
		normal.renderer.enabled = false;
		extra.renderer.enabled = false;
		replacement.renderer.enabled = false;
		extraReplacement.renderer.enabled = false;
	}

	public virtual void  Main()
	{
	}
}
