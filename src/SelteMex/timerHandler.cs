/*
 * Keeps trying to show a Chartboost home-screen interstitial, caching one whenever none is ready.
 * It has two routes: InvokeRepeating polling on this component, and a static one-second
 * System.Timers.Timer. The timer's ticks only raise a flag, which Update turns into the ad call on
 * the main thread. Each route stops after it shows an ad.
 */
using System.Timers;
using UnityEngine;
using ChartboostSDK;

namespace SelteMex
{
	public class TimerHandler : MonoBehaviour
	{
		public static System.Timers.Timer aTime;
		/// <summary>
		/// Set by the timer on its thread-pool thread; Update makes the Unity and ad calls on the main thread.
		/// </summary>
		static volatile bool timeElapsed;
		
		public void StartInvokeRepeating() {
			// Named by string: the first check runs after 0.1 s, then every second until an ad
			// shows.
			InvokeRepeating ("callChartAds", 0.1f, 1f);
		}
		public void callChartAds() {
			print ("Chartboost Invoke Repeating");
			if (Chartboost.hasInterstitial (CBLocation.HomeScreen)) {
				Chartboost.showInterstitial (CBLocation.HomeScreen);
				CancelInvoke ("callChartAds");
				MelrovikAds.canCallAdFail = true;
				// Destroying the object also ends its Update, so timer ticks go unhandled if this
				// is the object SetTimer created.
				Destroy(gameObject);
			} else 
			{
				Chartboost.cacheInterstitial(CBLocation.HomeScreen);
			}
		}
		
		
		
		public static void SetTimer() {
			if (aTime == null) {
				aTime = new System.Timers.Timer (1000);
				// Only the first call creates the timer and its persistent host object.
				DontDestroyOnLoad (new GameObject ("TimerHandler").AddComponent<TimerHandler> ());
			}
			
			// Each call adds another handler, so repeated calls run OnElapsed more than once per
			// tick; the flag makes the extra runs harmless.
			aTime.Elapsed += new System.Timers.ElapsedEventHandler (OnElapsed);
			
			aTime.AutoReset = true;
			aTime.Enabled = true;
		}
		
		
		static void OnElapsed(object source, System.Timers.ElapsedEventArgs e) {
			timeElapsed = true;
		}
		
		void Update () {
			// Several ticks between frames collapse into one check.
			if (timeElapsed) {
				timeElapsed = false;
				OnTimedEvent (aTime, null);
			}
		}
		
		static void OnTimedEvent(object source, System.Timers.ElapsedEventArgs e) {
			print ("Chartboost Time Event");
			if (Chartboost.hasInterstitial (CBLocation.HomeScreen)) {
				Chartboost.showInterstitial (CBLocation.HomeScreen);
				aTime.Enabled = false; 
				// Removes one subscription; the timer is already disabled, so no further ticks
				// arrive.
				aTime.Elapsed -= new ElapsedEventHandler(OnElapsed);
			} else 
			{
				Chartboost.cacheInterstitial(CBLocation.HomeScreen);
			}
		}
	}
	
}
