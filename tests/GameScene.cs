using UnityEngine;
using Xunit;

// The scripts keep static instances and the stand-in keeps one scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in the game scene as the example host builds it.
/// </summary>
public class GameScene
{
	protected Host host = new Host();

	protected Game game;

	protected Pizza pizza;

	public GameScene()
	{
		host.Load("game");
		game = Game.Instance();
		pizza = Pizza.Instance();
	}

	protected static IngredientContainer Bin(string name)
	{
		return (IngredientContainer)GameObject.Find(name).GetComponent(typeof(IngredientContainer));
	}
}
