/*
 * Keeps one reachable instance that picks the text object to slide in for good, bad, flavor and
 * refill announcements and passes it to that text's Slide.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class ColorTextManager : MonoBehaviour
{
	public GameObject[] goodTexts;

	public GameObject[] badTexts;

	public GameObject[] flavorTexts;

	public GameObject refillText;

	[NonSerialized]
	public static ColorTextManager theInstance;

	/// <summary>
	/// Returns whatever the last Awake stored, or null if no Awake has run yet.
	/// </summary>
	public static ColorTextManager Instance()
	{
		return ColorTextManager.theInstance;
	}

	public virtual void  Awake()
	{
		ColorTextManager.theInstance = this;
	}

	public virtual void  AnnounceRandom(bool good)
	{
		GameObject[] currentGroup = (!good) ? badTexts : goodTexts;
		// Integer Range excludes the upper bound, so every element of the chosen array can be
		// picked.
		int randomIndex = UnityEngine.Random.Range(0, currentGroup.Length);
		ColorText colorText = (ColorText)currentGroup[randomIndex].GetComponent(typeof(ColorText));
		Announce(colorText);
	}

	public virtual void  AnnounceFlavor(Ingredient ingredient)
	{
		Announce(ingredient.colorText);
	}

	public virtual void  AnnounceRefill()
	{
		Announce((ColorText)refillText.GetComponent(typeof(ColorText)));
	}

	public virtual void  Announce(ColorText text)
	{
		text.Slide();
	}

	public virtual void  Main()
	{
	}
}
