/*
 * When the no-ads status is zero at start, this sets the publisher key and caches ads once, then
 * shows an ad about half the time.
 */
using UnityEngine;

[System.Serializable]
public class AdBuddiz : MonoBehaviour {
    int ChanseToShowAd;
    bool Init;
	// Use this for initialization
	public virtual void Start () {
        if (MainMen.NoAdsStatus == 0)
        {
            if (!Init)
            {
                AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_PUBLISHER_KEY");
                AdBuddizBinding.CacheAds();
                Init = true;
            }
            ChanseToShowAd = Random.Range(0, 100);
            // Random.Range(0, 100) returns 0 to 99, so only 51 to 99 pass, a 49 in 100 chance.
            if (ChanseToShowAd > 50) AdBuddizBinding.ShowAd();
        }
	}
	
	// Update is called once per frame
	public virtual void Update () {
	}

    
	public virtual void Main () {
	
	}
}
