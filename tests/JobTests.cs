/*
 * Plays each job through Host.Run with typed commands, then checks the returned screen text
 * together with fields of the game, order manager, pizza and bins. Since every click also runs one
 * frame, the time checks subtract Host.step. Some tests set fields directly, such as
 * completedPizzas or level, to reach the refill and win cases without playing many rounds.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job, played through the example host from typed commands.
/// </summary>
public class JobTests : GameScene
{
	/// <summary>
	/// Clicks the bins of the current order's ingredients, the first from its shortcut bin if asked.
	/// </summary>
	void BuildCurrentOrder(bool shortcutFirst)
	{
		Ingredient[] ingredients = OrderManager.Instance().CurrentOrder().flavor.ingredients;
		for (int i = 0; i < ingredients.Length; i++)
		{
			// The name follows Host.Bin's naming, for example "sauce-bin" or "cheese-shortcut"; a
			// flavor listing an ingredient twice gets two clicks on its bin.
			host.Run("click " + ingredients[i].gameObject.name + ((shortcutFirst && i == 0) ? "-shortcut" : "-bin"));
		}
	}

	[Fact]
	public void IntroKeepsAnEarlyClickAndStartsTheGameAfterThreeSeconds()
	{
		host.Load("intro");
		// The click is one frame and "wait 2.5" adds 25, giving 2.6 seconds, still on the intro.
		// Six more frames reach 3.2 seconds, and that screen starts with the load message.
		Assert.StartsWith("[intro]", host.Run("click start"));
		Assert.StartsWith("[intro]", host.Run("wait 2.5"));
		Assert.Contains("loads level: game\n[game]", host.Run("wait 0.6"));
	}

	[Fact]
	public void HudShowsTimeDonePizzasNextRefillAndOrders()
	{
		string orders = OrderManager.Instance().CurrentOrder().flavor.flavorName + " | next: " + OrderManager.Instance().NextOrder().flavor.flavorName;
		// One frame passes. The expected line follows the creation order of the HUD texts in
		// BuildGame.
		Assert.StartsWith("[game] 00:55 | done: 0 | next refill: 3 pizzas | " + orders + "\n", host.Run("wait 0.1"));
	}

	[Fact]
	public void CorrectPizzaAddsTimeAndBringsTheNextOrder()
	{
		// Captured before sending, because the send makes the next order current.
		Order next = OrderManager.Instance().NextOrder();
		BuildCurrentOrder(false);
		float time = game.timeLeft;
		string screen = host.Run("click send");
		Assert.Equal(time + 5 - Host.step, game.timeLeft, 3);
		Assert.Matches("slides in: (Great|Yummy)! \\(with its sound\\)", screen);
		Assert.Contains("| done: 1 |", screen);
		Assert.Same(next, OrderManager.Instance().CurrentOrder());
		// Right after the send, the clip is only on its first frame, so the old ingredient layers
		// still show.
		Assert.Contains("shown: dough, cheese,", screen);

		host.Run("click sauce-bin");
		// Every flavor uses sauce once, so the stock went from 5 to 4. A click during the clip
		// leaves it there, while after "wait 1" has finished the clip, a click takes it to 3.
		Assert.Equal(4, Bin("sauce-bin").amount);
		Assert.Contains("shown: dough, cheese-bin:", host.Run("wait 1"));
		host.Run("click sauce-bin");
		Assert.Equal(3, Bin("sauce-bin").amount);
	}

	[Fact]
	public void WrongPizzaTakesTime()
	{
		float time = game.timeLeft;
		string screen = host.Run("click send");
		Assert.Equal(time - 5 - Host.step, game.timeLeft, 3);
		Assert.Matches("slides in: (Oops|Yuck)! \\(with its sound\\)", screen);
		Assert.Contains("| done: 0 |", screen);
	}

	[Fact]
	public void ShortcutPizzaKeepsTheTimeAndNamesTheShortcut()
	{
		// Every flavor lists cheese first, so the shortcut used is cheese's, hence "Cheap
		// cheese!".
		BuildCurrentOrder(true);
		float time = game.timeLeft;
		string screen = host.Run("click send");
		Assert.Equal(time - Host.step, game.timeLeft, 3);
		Assert.Contains("slides in: Cheap cheese! (with its sound)", screen);
		Assert.Contains("| done: 1 |", screen);
	}

	[Fact]
	public void DiscardAndMaydayClearThePizzaAndReplaceTheOrder()
	{
		foreach (string button in new string[]{"discard", "mayday"})
		{
			// Cheese is on the pizza before each button, and "wait 1" lets the clip end, so the
			// next round starts with an empty pizza.
			host.Run("click cheese-bin");
			Order next = OrderManager.Instance().NextOrder();
			float time = game.timeLeft;
			host.Run("click " + button);
			Assert.Equal(time - Host.step, game.timeLeft, 3);
			Assert.Same(next, OrderManager.Instance().CurrentOrder());
			Assert.Equal(0, pizza.ingredients.length);
			Assert.Contains("shown: dough, cheese-bin:", host.Run("wait 1"));
		}
	}

	[Fact]
	public void ThirdCorrectPizzaRefillsEveryBin()
	{
		// Two done pizzas make this send the third.
		game.completedPizzas = 2;
		BuildCurrentOrder(false);
		// Stock is read after the order is built, so what the order used is not counted in the +3.
		IngredientContainer[] bins = (IngredientContainer[])UnityEngine.Object.FindObjectsOfType(typeof(IngredientContainer));
		int[] before = new int[bins.Length];
		for (int i = 0; i < bins.Length; i++)
		{
			before[i] = bins[i].amount;
		}
		float time = game.timeLeft;
		string screen = host.Run("click send");
		Assert.Equal(time + 35 - Host.step, game.timeLeft, 3);
		Assert.Contains("slides in: Refill! (with its sound)", screen);
		Assert.Contains("| next refill: 6 pizzas |", screen);
		for (int i = 0; i < bins.Length; i++)
		{
			Assert.Equal(before[i] + 3, bins[i].amount);
		}
	}

	[Fact]
	public void LastCheckpointWins()
	{
		game.level = game.checkpoints.Length - 1;
		game.completedPizzas = 99;
		BuildCurrentOrder(false);
		// The level loads at the end of the send's frame, so the win screen arrives in the same
		// output.
		Assert.Contains("loads level: win\n[win] You win!", host.Run("click send"));
	}

	[Fact]
	public void RunningOutOfTimeLoses()
	{
		// After 550 frames the game is still on; ten more frames end it.
		Assert.StartsWith("[game]", host.Run("wait 55"));
		Assert.Contains("loads level: lose\n[lose]", host.Run("wait 1"));
	}
}
