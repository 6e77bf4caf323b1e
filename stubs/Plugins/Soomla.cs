// Stand-in for the Soomla store wrapper (billing): no store can be reached here. A purchase started here
// never completes (it writes a log line) and both checks answer 0, unpaid. Only a test's own call may set
// a paid state (SetPaid is internal, visible to the tests alone).
using UnityEngine;

namespace Soomla.Store
{
	public static class SoomlaEvents
	{
		static int chapterOne, noAds;

		public static void Init() { Debug.Log("Store: initialised"); }
		public static void BuyChapterOne() { Debug.Log("Store: purchase of chapter one started"); }
		public static void BuyNoAds() { Debug.Log("Store: purchase of no ads started"); }
		public static int CheckChapterOne() { return chapterOne; }
		public static int CheckNoAds() { return noAds; }
		internal static void SetPaid(int chapterOneStatus, int noAdsStatus) { chapterOne = chapterOneStatus; noAds = noAdsStatus; }
	}
}
