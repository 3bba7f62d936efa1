/*
 * Checks the ad helper in two phases: simulated time shows a Home Screen interstitial and removes
 * the helper, and then a timer is run in real time, with frames pumped between sleeps, until
 * exactly one more interstitial has shown.
 */
using System.Threading;
using SelteMex;
using UnityEngine;
using Xunit;

// Ads helper.
public class AdsTests : Game
{
	[Fact]
	public void TimerHandlerRetriesUntilAnInterstitialShowsThenGoes () {
		var helper = new GameObject ("AdHelper");
		helper.AddComponent<TimerHandler> ().StartInvokeRepeating ();
		Wait (2);
		Assert.Contains ("Chartboost interstitial shown: Home Screen", Printed);
		Assert.True (MelrovikAds.canCallAdFail);
		Assert.Null (Find ("AdHelper"));

		TimerHandler.SetTimer ();
		Thread.Sleep (1500);
		Assert.DoesNotContain ("Chartboost Time Event", Printed);
		for (int i = 0; i < 30 && TimerHandler.aTime.Enabled; i++) {
			Thread.Sleep (100);
			Host.Frame ();
		}
		Assert.False (TimerHandler.aTime.Enabled);
		Assert.Equal (2, Printed.Split ("interstitial shown: Home Screen").Length - 1);
	}
}
