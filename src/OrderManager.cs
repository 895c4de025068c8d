/*
 * Holds a queue of orders with random flavors: the front is the order being worked on and the
 * second is shown as next. Start queues three, and Pizza follows each discard with a new order,
 * keeping three queued.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class OrderManager : MonoBehaviour
{
	public UnityScript.Lang.Array orders;

	[NonSerialized]
	public static OrderManager theInstance;

	public OrderManager()
	{
		orders = new UnityScript.Lang.Array();
	}

	public static OrderManager Instance()
	{
		return OrderManager.theInstance;
	}

	public virtual void  Start()
	{
		OrderManager.theInstance = this;
		GenerateOrder();
		GenerateOrder();
		GenerateOrder();
	}

	public virtual void  GenerateOrder()
	{
		var flavors = (Flavor[])UnityEngine.Object.FindObjectsOfType(typeof(Flavor));
		// The scene's flavors are looked up on each call, so each one present is equally likely.
		int index = UnityEngine.Random.Range(0, flavors.Length);
		Flavor flavor = flavors[index];
		Order order = new Order(flavor);
		orders.Push(order);
	}

	public virtual Order CurrentOrder()
	{
		return orders[0] as Order;
	}

	public virtual Order NextOrder()
	{
		return orders[1] as Order;
	}

	public virtual void  DiscardOrder()
	{
		orders.RemoveAt(0);
	}

	public virtual void  Main()
	{
	}
}
