using UnityEngine;
using Xunit;

// The scripts keep static instances and the stand-in keeps one scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RuleTests
{
	Pizza pizza;

	public RuleTests()
	{
		pizza = new GameObject("Pizza").AddComponent<Pizza>();
		Pizza.theInstance = pizza;
	}

	static GameObject Layer()
	{
		GameObject layer = new GameObject("layer");
		layer.AddComponent<SpriteRenderer>().enabled = false;
		return layer;
	}

	static Ingredient MakeIngredient(int someNumber)
	{
		Ingredient ingredient = new GameObject("ingredient").AddComponent<Ingredient>();
		ingredient.someNumber = someNumber;
		ingredient.normal = Layer();
		ingredient.extra = Layer();
		ingredient.replacement = Layer();
		ingredient.extraReplacement = Layer();
		return ingredient;
	}

	static IngredientContainer MakeBin(Ingredient ingredient, int states, bool replacement)
	{
		GameObject go = new GameObject("bin");
		go.AddComponent<SpriteRenderer>();
		IngredientContainer bin = go.AddComponent<IngredientContainer>();
		bin.ingredient = ingredient;
		bin.replacement = replacement;
		bin.states = new Sprite[states];
		for (int i = 0; i < states; i++)
		{
			bin.states[i] = new Sprite();
		}
		return bin;
	}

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
		Ingredient cheese = MakeIngredient(1);
		Ingredient sauce = MakeIngredient(2);
		Flavor flavor = new GameObject("flavor").AddComponent<Flavor>();
		flavor.ingredients = new Ingredient[]{cheese, sauce};
		Assert.True(flavor.Check(List(sauce, cheese)));
		Assert.False(flavor.Check(List(cheese, cheese)));
		Assert.False(flavor.Check(List(cheese, sauce, sauce)));
		Assert.False(flavor.Check(List(cheese)));
	}

	[Fact]
	public void BinTakesStockOnlyWhenItPlacesTheIngredient()
	{
		Ingredient cheese = MakeIngredient(1);
		IngredientContainer bin = MakeBin(cheese, 3, false);
		bin.OnMouseDown();
		Assert.Equal(4, bin.amount);
		Assert.Equal(1, cheese.amountUsed);
		bin.OnMouseDown();
		bin.OnMouseDown();
		Assert.Equal(3, bin.amount);
		Assert.Equal(2, cheese.amountUsed);

		cheese.Reset();
		bin.amount = 0;
		bin.OnMouseDown();
		Assert.Equal(0, cheese.amountUsed);
	}

	[Fact]
	public void BinShowsTheSpriteForItsStock()
	{
		int[] amounts = {0, 1, 2, 4, 5, 9};
		int[] threeStates = {0, 1, 1, 1, 2, 2};
		int[] fourStates = {0, 1, 2, 2, 3, 3};
		IngredientContainer three = MakeBin(null, 3, false);
		IngredientContainer four = MakeBin(null, 4, false);
		for (int i = 0; i < amounts.Length; i++)
		{
			three.amount = amounts[i];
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
		IngredientContainer bin = MakeBin(null, 3, false);
		bin.Refill(3);
		Assert.Equal(8, bin.amount);
		bin.Refill(95);
		Assert.Equal(100, bin.amount);
	}

	[Fact]
	public void IngredientShowsNormalThenExtraAndReachesThePizza()
	{
		Ingredient cheese = MakeIngredient(1);
		cheese.Use(false);
		Assert.True(cheese.normal.renderer.enabled);
		Assert.False(cheese.extra.renderer.enabled);
		cheese.Use(false);
		Assert.True(cheese.extra.renderer.enabled);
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
		Assert.Same(cheese, pizza.ingredients[3]);

		cheese.Reset();
		Assert.False(cheese.replacement.renderer.enabled);
		Assert.False(cheese.extraReplacement.renderer.enabled);
	}
}
