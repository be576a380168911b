// Stands in for the ad plug-ins (banner and rewarded video): each logs what it would show.
using UnityEngine;

public class AdSettings
{
	public static void ShowBanner() => Debug.Log("Ad: banner shown");
}

public class MyChartboost
{
	public static void ShowRewardedVideo() => Debug.Log("Ad: rewarded video shown");
}
