/*
 * Runs the round: a countdown that loads the lose scene at zero, score and level tracking fed by
 * Pizza's results, and level-up container refills. Each finished pizza adjusts the time and
 * triggers an announcement through ColorTextManager; reaching the level's checkpoint either wins
 * or advances the level. Every frame writes the timer, counters and current and next order names
 * to the UI. Awake publishes the instance so other components can report to it.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class Game : MonoBehaviour
{
	public AudioSource cameraAudio;

	public GameObject[] pizzaButtons;

	public UnityEngine.UI.Text currentPizzaText;

	public UnityEngine.UI.Text nextPizzaText;

	public UnityEngine.UI.Text timerText;

	public UnityEngine.UI.Text pizzasDoneText;

	public UnityEngine.UI.Text nextRefillText;

	public float timeLeft;

	public int level;

	/// <summary>
	/// Correct pizzas needed to finish each level; refills holds, at the same index, how much each
	/// container gains when that level ends.
	/// </summary>
	public int[] checkpoints;

	public int[] refills;

	/// <summary>
	/// Counts correct pizzas in the current level and is reset on each level-up, unlike
	/// completedPizzasSinceStart.
	/// </summary>
	public int completedPizzas;

	public int completedPizzasSinceStart;

	public Game()
	{
		timeLeft = 55.55f;
		checkpoints = new int[]{3, 6, 9, 12, 15, 18, 21, 24, 27, 30, 36, 42, 48, 54, 60, 69, 78, 87, 100};
		refills = new int[]{3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 6, 6, 6, 6, 6, 9, 9, 9, 9};
	}

	public static Game Instance()
	{
		return Game.theInstance;
	}

	public virtual void  Awake()
	{
		Game.theInstance = this;
	}

	public virtual void  Start()
	{
		ingredientContainers = (IngredientContainer[])UnityEngine.Object.FindObjectsOfType(typeof(IngredientContainer));
	}

	public virtual void  Update()
	{
		timeLeft -= Time.deltaTime;
		if (timeLeft > 0)
		{
			UpdateTexts();
		}
		else
		{
			TimeRanOut();
		}
	}

	public virtual void  TimeRanOut()
	{
		Application.LoadLevel("lose");
	}

	public virtual void  PizzaDone(bool correct, bool usingDirty, Ingredient dirtyIngredient)
	{
		if (correct)
		{
			completedPizzas++;
			completedPizzasSinceStart++;
		}
		ColorTextManager colorTextManager = ColorTextManager.Instance();
		// Correct without a replacement: +5 seconds and a good text. Wrong: -5 seconds and a bad
		// text. Correct with a replacement: no time change, and the replaced ingredient's text is
		// announced.
		if (correct && !usingDirty)
		{
			timeLeft += 5;
			colorTextManager.AnnounceRandom(true);
		}
		else
		{
			if (!correct)
			{
				timeLeft -= 5;
				colorTextManager.AnnounceRandom(false);
			}
			else
			{
				colorTextManager.AnnounceFlavor(dirtyIngredient);
			}
		}
		// Example: at level 0 the checkpoint is 3, so the third correct pizza adds 3 to every
		// container, resets the count, moves to level 1 and adds 30 seconds; at the last level
		// (checkpoint 100) it wins instead.
		if (completedPizzas >= checkpoints[level])
		{
			if (level == checkpoints.Length - 1)
			{
				WinGame();
			}
			else
			{
				DoRefills(false);
				completedPizzas = 0;
				level++;
				timeLeft += 30;
			}
		}
	}

	public virtual void  DoRefills(bool desperateRefill)
	{
		ColorTextManager.Instance().AnnounceRefill();
		if (desperateRefill)
		{
			return;
		}
		for (int i = 0; i < ingredientContainers.Length; i++)
		{
			ingredientContainers[i].Refill(refills[level]);
		}
	}

	public virtual void  WinGame()
	{
		Application.LoadLevel("win");
	}

	public virtual void  UpdateTexts()
	{
		// Example: 65.7 seconds floors to 65 and shows as 01:05.
		int time = (int)Mathf.Floor(timeLeft);
		int second = time % 60;
		int minute = time / 60;
		
		timerText.text = minute.ToString("00") + ":" + second.ToString("00");
		pizzasDoneText.text = "done: " + completedPizzasSinceStart;
		nextRefillText.text = "next refill: " + (checkpoints[level] - completedPizzas) + " pizzas";
		currentPizzaText.text = OrderManager.Instance().CurrentOrder().flavor.flavorName;
		nextPizzaText.text = "next: " + OrderManager.Instance().NextOrder().flavor.flavorName;
	}

	public virtual void  EnablePizzaButtons()
	{
		SetPizzaButtonsEnabled(true);
	}

	public virtual void  DisablePizzaButtons()
	{
		SetPizzaButtonsEnabled(false);
	}

	public virtual void  SetPizzaButtonsEnabled(bool enabled)
	{
		for (int i = 0; i < pizzaButtons.Length; i++)
		{
			var pizzaButton = pizzaButtons[i];
			var boxCollider = (BoxCollider2D)pizzaButton.GetComponent(typeof(BoxCollider2D));
			if (boxCollider != null)
			{
				boxCollider.enabled = enabled;
			}
			var circleCollider = (CircleCollider2D)pizzaButton.GetComponent(typeof(CircleCollider2D));
			if (circleCollider != null)
			{
				circleCollider.enabled = enabled;
			}
		}
	}

	public virtual void  HurryUp()
	{
	}

	public virtual void  Main()
	{
	}

	[NonSerialized]
	public static Game theInstance;

	public IngredientContainer[] ingredientContainers;
}
