/*
 * Collects the ingredients placed on the pizza, remembers whether a replacement was used, and on
 * send checks them against the current order and reports to Game. Sending or discarding clears the
 * list, advances the order queue and starts the in/out animation with the pizza buttons disabled;
 * AnimationFinished turns them back on.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class Pizza : MonoBehaviour
{
	public Animator anim;

	/// <summary>
	/// Set by any replacement placement and cleared on reset; dirtyIngredient keeps the last
	/// replacement added.
	/// </summary>
	public bool usingDirty;

	public Ingredient dirtyIngredient;

	public UnityScript.Lang.Array ingredients;

	public GameObject dough;

	public Ingredient cheese;

	public Ingredient sauce;

	public Ingredient olive;

	public Ingredient onion;

	[NonSerialized]
	public static Pizza theInstance;

	public Pizza()
	{
		ingredients = new UnityScript.Lang.Array();
	}

	public static Pizza Instance()
	{
		return Pizza.theInstance;
	}

	public virtual void  Start()
	{
		Pizza.theInstance = this;
		dough.renderer.enabled = true;
	}

	public virtual void  AnimationFinished()
	{
		Game.Instance().EnablePizzaButtons();
	}

	public virtual void  ResetIngredients()
	{
		Game.Instance().DisablePizzaButtons();
		anim.SetTrigger("PizzaInOutTrigger");
		ingredients = new UnityScript.Lang.Array();
		usingDirty = false;
		OrderManager.Instance().DiscardOrder();
		OrderManager.Instance().GenerateOrder();
	}

	public virtual void  ClearIngredientSprites()
	{
		cheese.Reset();
		sauce.Reset();
		olive.Reset();
		onion.Reset();
	}

	public virtual void  Send()
	{
		Flavor flavor = OrderManager.Instance().CurrentOrder().flavor;
		bool correct = flavor.Check(ingredients);
		// The check has to come before ResetIngredients, which empties the list and discards the
		// current order.
		Game.Instance().PizzaDone(correct, usingDirty, (!usingDirty) ? null : dirtyIngredient);
		ResetIngredients();
	}

	public virtual void  AddIngredient(Ingredient ingredient, bool isDirty)
	{
		ingredients.Push(ingredient);
		if (isDirty)
		{
			usingDirty = true;
			dirtyIngredient = ingredient;
		}
	}

	public virtual void  Main()
	{
	}
}
