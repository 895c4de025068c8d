/*
 * Checks the rules that the jobs rely on, by calling component methods directly and reading their
 * fields, and by clicking through the host where a bin's reaction to a click matters. Ingredient
 * lists are built as the UnityScript arrays that Flavor.Check takes.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on.
/// </summary>
public class RuleTests : GameScene
{
	static UnityScript.Lang.Array List(params Ingredient[] ingredients)
	{
		UnityScript.Lang.Array list = new UnityScript.Lang.Array();
		foreach (Ingredient ingredient in ingredients)
		{
			list.Push(ingredient);
		}
		return list;
	}

	[Fact]
	public void FlavorMatchesInAnyOrderAndCountsDuplicates()
	{
		// Found by the names that MakeFlavor gives the flavor objects.
		Flavor margherita = (Flavor)GameObject.Find("Margherita").GetComponent(typeof(Flavor));
		Flavor extraCheese = (Flavor)GameObject.Find("Extra cheese").GetComponent(typeof(Flavor));
		Assert.True(margherita.Check(List(pizza.sauce, pizza.cheese)));
		// Two cheese don't make a Margherita. Extra cheese needs exactly two cheese and one sauce,
		// so a second sauce or a missing cheese fails it.
		Assert.False(margherita.Check(List(pizza.cheese, pizza.cheese)));
		Assert.True(extraCheese.Check(List(pizza.cheese, pizza.sauce, pizza.cheese)));
		Assert.False(extraCheese.Check(List(pizza.cheese, pizza.sauce, pizza.sauce)));
		Assert.False(extraCheese.Check(List(pizza.cheese, pizza.sauce)));
	}

	[Fact]
	public void BinTakesStockOnlyWhenItPlacesTheIngredient()
	{
		IngredientContainer bin = Bin("cheese-bin");
		// Stock starts at 5. The third click places nothing, so neither the stock nor amountUsed
		// moves past 3 and 2.
		host.Run("click cheese-bin");
		Assert.Equal(4, bin.amount);
		Assert.Equal(1, pizza.cheese.amountUsed);
		host.Run("click cheese-bin");
		host.Run("click cheese-bin");
		Assert.Equal(3, bin.amount);
		Assert.Equal(2, pizza.cheese.amountUsed);

		pizza.cheese.Reset();
		// With stock 0 and a reset ingredient, a click places nothing.
		bin.amount = 0;
		host.Run("click cheese-bin");
		Assert.Equal(0, pizza.cheese.amountUsed);
	}

	[Fact]
	public void BinShowsTheSpriteForItsStock()
	{
		// Expected state index per amount. For example, 4 gives "low" in both: index 1 of three
		// states and index 2 of four; 5 and 9 give "full".
		int[] amounts = {0, 1, 2, 4, 5, 9};
		int[] threeStates = {0, 1, 1, 1, 2, 2};
		int[] fourStates = {0, 1, 2, 2, 3, 3};
		IngredientContainer three = Bin("cheese-bin");
		IngredientContainer four = Bin("cheese-shortcut");
		for (int i = 0; i < amounts.Length; i++)
		{
			three.amount = amounts[i];
			// Called directly after setting the amount, without a click.
			three.UpdateSprite();
			Assert.Same(three.states[threeStates[i]], ((SpriteRenderer)three.GetComponent(typeof(SpriteRenderer))).sprite);
			four.amount = amounts[i];
			four.UpdateSprite();
			Assert.Same(four.states[fourStates[i]], ((SpriteRenderer)four.GetComponent(typeof(SpriteRenderer))).sprite);
		}
	}

	[Fact]
	public void RefillIsCappedAt100()
	{
		IngredientContainer bin = Bin("olive-bin");
		bin.Refill(3);
		// 5 at start plus 3 gives 8; 8 plus 95 would be 103, held at 100.
		Assert.Equal(8, bin.amount);
		bin.Refill(95);
		Assert.Equal(100, bin.amount);
	}

	[Fact]
	public void IngredientShowsNormalThenExtraAndReachesThePizza()
	{
		Ingredient cheese = pizza.cheese;
		cheese.Use(false);
		Assert.True(cheese.normal.renderer.enabled);
		Assert.False(cheese.extra.renderer.enabled);
		cheese.Use(false);
		Assert.True(cheese.extra.renderer.enabled);
		// Both uses reach the pizza, and only normal use leaves it clean.
		Assert.Equal(2, pizza.ingredients.length);
		Assert.False(pizza.usingDirty);

		cheese.Reset();
		Assert.False(cheese.normal.renderer.enabled);
		Assert.False(cheese.extra.renderer.enabled);
		Assert.True(cheese.CanUse());
		cheese.Use(true);
		Assert.True(cheese.replacement.renderer.enabled);
		cheese.Use(true);
		Assert.True(cheese.extraReplacement.renderer.enabled);
		Assert.False(cheese.normal.renderer.enabled);
		Assert.True(pizza.usingDirty);
		Assert.Same(cheese, pizza.dirtyIngredient);
		// Reset of the ingredient leaves the pizza's list alone, so the two normal uses keep
		// indexes 0 and 1 and the replacement uses take 2 and 3.
		Assert.Same(cheese, pizza.ingredients[3]);

		cheese.Reset();
		Assert.False(cheese.replacement.renderer.enabled);
		Assert.False(cheese.extraReplacement.renderer.enabled);
	}
}
