/*
 * A clickable stock of one ingredient: each click spends one unit if the ingredient can still be
 * used, and the sprite shows how full the stock is.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class IngredientContainer : MonoBehaviour
{
	public Ingredient ingredient;

	public int amount;

	public bool replacement;

	public Sprite[] states;

	public IngredientContainer()
	{
		amount = 5;
	}

	public virtual void  OnMouseDown()
	{
		if (amount == 0)
		{
			return;
		}
		if (ingredient.CanUse())
		{
			amount--;
			ingredient.Use(replacement);
			UpdateSprite();
		}
	}

	public virtual void  UpdateSprite()
	{
		int spriteIndex = 0;
		if (states.Length == 3)
		{
			// With three sprites the states are empty, 1-4 and 5 or more; with four, empty,
			// exactly 1, 2-4 and 5 or more; any other array size shows the first sprite.
			spriteIndex = ((amount != 0) ? ((amount >= 5) ? 2 : 1) : 0);
		}
		else
		{
			if (states.Length == 4)
			{
				spriteIndex = ((amount != 0) ? ((amount != 1) ? ((amount >= 5) ? 3 : 2) : 1) : 0);
			}
		}
		((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).sprite = states[spriteIndex];
	}

	public virtual void  Refill(int amountAdded)
	{
		amount += amountAdded;
		if (amount > 100)
		{
			amount = 100;
		}
		UpdateSprite();
	}

	public virtual void  Main()
	{
	}
}
