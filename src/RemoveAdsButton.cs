/*
 * On click, requests purchase of GameData.IAP_REMOVE_ADS through the SmartIAP instance.
 */
using UnityEngine;

public class RemoveAdsButton : MonoBehaviour 
{	
	void OnClick()
	{
		SmartIAP.Instance().Purchase(GameData.IAP_REMOVE_ADS);
	}
}
