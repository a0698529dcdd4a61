// Stand-in for the SmartIAP store plugin: no store is reached here, so a purchase never
// completes and nothing is ever paid.
using UnityEngine;

public class SmartIAP
{
	private static SmartIAP instance;

	public static SmartIAP Instance ()
	{
		if (instance == null)
			instance = new SmartIAP ();
		return instance;
	}

	public void Purchase (string productId)
	{
		Debug.Log ("SmartIAP - Purchase " + productId + ": unpaid, no store here");
	}
}
