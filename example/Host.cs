// The start: does the engine's part for the game's scripts, through the stand-in of stubs/. It
// builds the scenes in code, runs their frames, delivers clicks typed on standard input, plays the
// pizza's in/out clip with its events, loads levels and prints what the screen would show.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Drives the game's scripts by hand. Load builds a scene and sends Awake then Start, each command
/// runs whole frames of step seconds, and Screen reports the texts and visible sprites of the live
/// objects in creation order.
/// </summary>
public class Host
{
	/// <summary>
	/// Seconds of game time per frame. A wait of N seconds runs N / step frames, rounded, so "wait
	/// 2.5" runs 25 frames and "wait 1" runs 10.
	/// </summary>
	public const float step = 0.1f;

	/// <summary>
	/// Name of the loaded scene, printed in brackets at the start of every Screen line.
	/// </summary>
	public string scene;

	// Frames into the pizza's in/out clip; 0 while it isn't playing.
	int clipFrame;

	/// <summary>
	/// Events gathered during frames, such as slides and level loads. They are put ahead of the
	/// next Screen output and emptied there, so each event shows once.
	/// </summary>
	string news = "";

	/// <summary>
	/// Prints the intro screen, then handles one command per input line until standard input ends.
	/// </summary>
	public static void Main()
	{
		Host host = new Host();
		host.Load("intro");
		Console.Write(host.Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.Write(host.Run(line));
		}
	}

	/// <summary>
	/// One typed command; returns what the screen shows after it, or a short message when the
	/// command can't be carried out.
	/// </summary>
	public string Run(string line)
	{
		// Splitting into at most two parts keeps spaces in the name, so "click pizzas done" finds
		// the object named "pizzas done".
		string[] words = line.Trim().Split(new char[]{' '}, 2);
		float seconds;
		if (words.Length == 2 && words[0] == "click")
		{
			// Find returns the first object with exactly that name, in creation order.
			GameObject clicked = GameObject.Find(words[1]);
			if (clicked == null)
			{
				return "nothing called " + words[1] + " here\n";
			}
			// A click reaches the scripts only through an enabled collider.
			Collider2D collider = (Collider2D)clicked.GetComponent(typeof(Collider2D));
			if (collider != null && collider.enabled)
			{
				clicked.SendMessage("OnMouseDown");
			}
			// The frame runs even when the click reaches no script, so every click costs one step
			// of game time; the tests subtract Host.step for this.
			Frame();
		}
		else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			// The invariant culture lets "2.5" parse under any locale. Rounding absorbs the float
			// error of dividing by 0.1f, and zero or negative seconds run no frames.
			for (int i = 0; i < Math.Round(seconds / step); i++)
			{
				Frame();
			}
		}
		else
		{
			// Any other input runs no frame, including a wait whose number doesn't parse.
			return "commands: click NAME, wait SECONDS\n";
		}
		return Screen();
	}

	public void Load(string name)
	{
		// FindObjectsOfType returns a new array, so destroying objects while looping over it does
		// not disturb the loop.
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
		{
			UnityEngine.Object.Destroy(go);
		}
		// A level request left by the frame that called Load must not fire again in the new scene.
		Application.levelToLoad = null;
		clipFrame = 0;
		scene = name;
		if (name == "game")
		{
			BuildGame();
		}
		else
		{
			// The intro gets an object named "start" that leads to the game. Win and lose get
			// "continue", which leads back to the intro. Any name other than intro or win gets the
			// losing text.
			GameObject title = new GameObject((name == "intro") ? "start" : "continue");
			title.AddComponent<BoxCollider2D>();
			title.AddComponent<Intro>().level = (name == "intro") ? "game" : "intro";
			title.AddComponent<Text>().text = (name == "intro") ? "Pizza! Make what the orders ask for." : (name == "win") ? "You win!" : "You lose: time is up.";
		}
		// Every object gets Awake before any object gets Start.
		Send("Awake");
		Send("Start");
	}

	void Send(string message)
	{
		// Components that have no method of the given name are skipped.
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)))
		{
			go.SendMessage(message);
		}
	}

	void Frame()
	{
		Time.deltaTime = step;
		Send("Update");
		foreach (Pizza pizza in UnityEngine.Object.FindObjectsOfType(typeof(Pizza)))
		{
			// The trigger frame sets the counter to 1 and each later frame adds one.
			// ClearIngredientSprites fires four frames after the trigger and AnimationFinished
			// nine frames after it, which then stops the count. The single counter is shared by
			// all pizzas, and BuildGame makes one.
			if (pizza.anim.trigger == "PizzaInOutTrigger")
			{
				pizza.anim.trigger = null;
				clipFrame = 1;
			}
			else if (clipFrame > 0)
			{
				clipFrame++;
			}
			// The old pizza is out of sight halfway through; the new one is in place at the end.
			if (clipFrame == 5)
			{
				pizza.gameObject.SendMessage("ClearIngredientSprites");
			}
			if (clipFrame == 10)
			{
				pizza.gameObject.SendMessage("AnimationFinished");
				clipFrame = 0;
			}
		}
		foreach (ColorText text in UnityEngine.Object.FindObjectsOfType(typeof(ColorText)))
		{
			if (text.anim.trigger == "SlideTrigger")
			{
				// Records whether the slide's sound started, then clears the trigger and the
				// sound, so the same slide is not reported again on the next frame.
				news += "slides in: " + text.gameObject.name + (text.audio.isPlaying ? " (with its sound)\n" : "\n");
				text.anim.trigger = null;
				text.audio.isPlaying = false;
			}
		}
		// The level loads at the end of the frame, after Update and the clips. The new scene's
		// first Update comes on the next frame, but its screen already follows the "loads level"
		// line in this output.
		if (Application.levelToLoad != null)
		{
			news += "loads level: " + Application.levelToLoad + "\n";
			Load(Application.levelToLoad);
		}
	}

	public string Screen()
	{
		List<string> texts = new List<string>();
		// Texts come in creation order, which sets the order of the HUD line; null or empty texts
		// are left out.
		foreach (Text text in UnityEngine.Object.FindObjectsOfType(typeof(Text)))
		{
			if (!string.IsNullOrEmpty(text.text))
			{
				texts.Add(text.text);
			}
		}
		List<string> sprites = new List<string>();
		foreach (SpriteRenderer sprite in UnityEngine.Object.FindObjectsOfType(typeof(SpriteRenderer)))
		{
			// Layers start with their renderer disabled, so an ingredient appears only once the
			// scripts enable it.
			if (sprite.enabled && sprite.sprite != null)
			{
				sprites.Add(sprite.sprite.name);
			}
		}
		string screen = news + "[" + scene + "] " + string.Join(" | ", texts) + "\n";
		news = "";
		// The "shown:" line appears only when at least one sprite is visible.
		return (sprites.Count == 0) ? screen : screen + "shown: " + string.Join(", ", sprites) + "\n";
	}

	void BuildGame()
	{
		// Creation order matters: the HUD texts are made right after the game, so they lead the
		// Screen line in the order timer, done, refill, current, next.
		Game game = new GameObject("game").AddComponent<Game>();
		game.timerText = new GameObject("timer").AddComponent<Text>();
		game.pizzasDoneText = new GameObject("pizzas done").AddComponent<Text>();
		game.nextRefillText = new GameObject("next refill").AddComponent<Text>();
		game.currentPizzaText = new GameObject("current pizza").AddComponent<Text>();
		game.nextPizzaText = new GameObject("next pizza").AddComponent<Text>();
		ColorTextManager colorTextManager = new GameObject("color texts").AddComponent<ColorTextManager>();
		colorTextManager.goodTexts = new GameObject[]{Slider("Great!"), Slider("Yummy!")};
		colorTextManager.badTexts = new GameObject[]{Slider("Oops!"), Slider("Yuck!")};
		colorTextManager.refillText = Slider("Refill!");
		new GameObject("orders").AddComponent<OrderManager>();
		GameObject pizzaObject = new GameObject("pizza");
		Pizza pizza = pizzaObject.AddComponent<Pizza>();
		pizza.anim = pizzaObject.AddComponent<Animator>();
		pizza.dough = Layer("dough");
		pizza.cheese = MakeIngredient("cheese", 1);
		pizza.sauce = MakeIngredient("sauce", 2);
		pizza.olive = MakeIngredient("olive", 3);
		pizza.onion = MakeIngredient("onion", 4);
		List<GameObject> buttons = new List<GameObject>();
		Ingredient[] ingredients = {pizza.cheese, pizza.sauce, pizza.olive, pizza.onion};
		for (int i = 0; i < ingredients.Length; i++)
		{
			// Since i % 2 alternates, cheese and olive get a 3-state bin and a 4-state shortcut,
			// while sauce and onion get the reverse.
			buttons.Add(Bin(ingredients[i], false, 3 + i % 2));
			buttons.Add(Bin(ingredients[i], true, 4 - i % 2));
		}
		buttons.Add(Button<SendButton>("send", false).gameObject);
		buttons.Add(Button<DiscardButton>("discard", false).gameObject);
		buttons.Add(Button<MaydayButton>("mayday", false).gameObject);
		// Eight bins plus send, discard and mayday give eleven buttons.
		game.pizzaButtons = buttons.ToArray();
		MakeFlavor("Margherita", pizza.cheese, pizza.sauce);
		MakeFlavor("Olives", pizza.cheese, pizza.sauce, pizza.olive);
		MakeFlavor("Onions", pizza.cheese, pizza.sauce, pizza.onion);
		// Cheese is listed twice, so this flavor needs two cheese. Every flavor lists cheese first
		// and sauce exactly once.
		MakeFlavor("Extra cheese", pizza.cheese, pizza.cheese, pizza.sauce);
	}

	static GameObject Slider(string words)
	{
		GameObject go = new GameObject(words);
		// Frame reads the trigger and the sound of every ColorText, so each slider needs both an
		// Animator and an AudioSource.
		go.AddComponent<ColorText>().anim = go.AddComponent<Animator>();
		go.AddComponent<AudioSource>();
		return go;
	}

	static GameObject Layer(string name)
	{
		GameObject go = new GameObject(name);
		SpriteRenderer sprite = go.AddComponent<SpriteRenderer>();
		sprite.sprite = new Sprite();
		sprite.sprite.name = name;
		sprite.enabled = false;
		return go;
	}

	static Ingredient MakeIngredient(string name, int someNumber)
	{
		Ingredient ingredient = new GameObject(name).AddComponent<Ingredient>();
		ingredient.someNumber = someNumber;
		// Each ingredient gets its own slider, named for example "Cheap cheese!".
		ingredient.colorText = (ColorText)Slider("Cheap " + name + "!").GetComponent(typeof(ColorText));
		ingredient.normal = Layer(name);
		ingredient.extra = Layer("extra " + name);
		ingredient.replacement = Layer("cheap " + name);
		ingredient.extraReplacement = Layer("extra cheap " + name);
		return ingredient;
	}

	// A bin shows the sprite for its stock of 5 at start; a shortcut bin is round.
	static GameObject Bin(Ingredient ingredient, bool replacement, int states)
	{
		IngredientContainer bin = Button<IngredientContainer>(ingredient.gameObject.name + (replacement ? "-shortcut" : "-bin"), replacement);
		bin.ingredient = ingredient;
		bin.replacement = replacement;
		// Four states add "one" between empty and low.
		string[] names = (states == 3) ? new string[]{"empty", "low", "full"} : new string[]{"empty", "one", "low", "full"};
		bin.states = new Sprite[states];
		for (int i = 0; i < states; i++)
		{
			bin.states[i] = new Sprite();
			// Sprite names read, for example, "cheese-bin:full", which is what Screen lists.
			bin.states[i].name = bin.gameObject.name + ":" + names[i];
		}
		// The renderer starts on the last state, full.
		bin.gameObject.AddComponent<SpriteRenderer>().sprite = bin.states[states - 1];
		return bin.gameObject;
	}

	/// <summary>
	/// The collider is what lets Run deliver a click to the component; a round button gets a circle
	/// collider, any other a box collider.
	/// </summary>
	static T Button<T>(string name, bool round) where T : MonoBehaviour, new()
	{
		GameObject go = new GameObject(name);
		if (round)
		{
			go.AddComponent<CircleCollider2D>();
		}
		else
		{
			go.AddComponent<BoxCollider2D>();
		}
		return go.AddComponent<T>();
	}

	static void MakeFlavor(string flavorName, params Ingredient[] ingredients)
	{
		// The object is named after the flavor, so GameObject.Find can reach it.
		Flavor flavor = new GameObject(flavorName).AddComponent<Flavor>();
		flavor.flavorName = flavorName;
		flavor.ingredients = ingredients;
	}
}
