// Stand-in for the AdBuddiz ad plug-in: no ad network here. It remembers the key and that ads are
// cached; ShowAd writes "Ad: shown" to the log.
using UnityEngine;

public static class AdBuddizBinding
{
	public static string PublisherKey;
	public static bool Cached;

	public static void SetAndroidPublisherKey(string key) { PublisherKey = key; }
	public static void CacheAds() { Cached = true; }
	public static void ShowAd() { Debug.Log("Ad: shown"); }
}
