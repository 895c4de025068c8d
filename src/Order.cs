/*
 * Wraps the flavor a customer asked for in the order queue.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class Order
{
	public Flavor flavor;

	public Order(Flavor flavor)
	{
		this.flavor = flavor;
	}
}
