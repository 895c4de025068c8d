/*
 * Clicking it submits the pizza to be checked against the current order.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class SendButton : MonoBehaviour
{
	public virtual void  OnMouseDown()
	{
		Pizza.Instance().Send();
	}

	public virtual void  Main()
	{
	}
}
