/*
 * Describes a named recipe and tests whether a pizza's ingredients match it as a multiset,
 * ignoring order.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class Flavor : MonoBehaviour
{
	public Ingredient[] ingredients;

	public string flavorName;

	public virtual bool Check(UnityScript.Lang.Array currentIngredients)
	{
		// A count mismatch fails early, which also keeps both index loops within both collections.
		if (ingredients.Length != currentIngredients.length)
		{
			return false;
		}
		UnityScript.Lang.Array flavorNumbers = new UnityScript.Lang.Array();
		UnityScript.Lang.Array currentNumbers = new UnityScript.Lang.Array();
		for (int i = 0; i < ingredients.Length; i++)
		{
			flavorNumbers.Push(ingredients[i].someNumber);
			currentNumbers.Push(((Ingredient)currentIngredients[i]).someNumber);
		}
		// Sorting both lists makes order irrelevant: recipe {2,1,1} and pizza {1,2,1} both become
		// [1,1,2] and match, while duplicates still count.
		flavorNumbers.Sort();
		currentNumbers.Sort();
		for (int i = 0; i < ingredients.Length; i++)
		{
			if (!RuntimeServices.EqualityOperator(flavorNumbers[i], currentNumbers[i]))
			{
				return false;
			}
		}
		return true;
	}

	public virtual void  Main()
	{
	}
}
