/*
 * Loads two purchase flags from PlayerPrefs. While either is 0, it re-checks every 5 seconds, from
 * a test flag or Soomla store queries, and saves the results to PlayerPrefs and MainMen.
 */
using UnityEngine;

public class PurchasesCheck : MonoBehaviour
{
	public static bool Test;
	private float Timer = 5.0f;
	public static int BuyedEposodes;
	public static int NoAdsStatus;

	public void Start()
	{
		// The flags are stored as floats and cast to int.
		BuyedEposodes = (int)PlayerPrefs.GetFloat("BuyedEposodes");
		NoAdsStatus = (int)PlayerPrefs.GetFloat("NoAdsStatus");
	}

	public void Update()
	{
		bool tr = true;
		if(BuyedEposodes == 0 || NoAdsStatus == 0) {
			if(Timer > 0) Timer -= 1*Time.deltaTime;	else {
				Timer = 5.0f;
				// Test mode only ever sets the episodes flag, never NoAdsStatus.
				if(Test == tr) {
					if(TheBunker.TestFullBuy == tr) BuyedEposodes = 1;
				}	else {
					BuyedEposodes = Soomla.Store.SoomlaEvents.CheckChapterOne();
					NoAdsStatus = Soomla.Store.SoomlaEvents.CheckNoAds();
				}
				PlayerPrefs.SetFloat("BuyedEposodes", BuyedEposodes);
				MainMen.BuyedEposodes = BuyedEposodes;
				PlayerPrefs.SetFloat("NoAdsStatus", NoAdsStatus);
				MainMen.NoAdsStatus = NoAdsStatus;
			}
		}
	}
}
