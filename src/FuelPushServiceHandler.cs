/*
 * Bridges app pause and resume to an Android push-notification service through JNI. Pausing with
 * notifications enabled schedules a notification based on the remaining energy time, while
 * start-up and resume call StopService. The object persists across scene loads.
 */
using UnityEngine;

public class FuelPushServiceHandler : MonoBehaviour
{
	public static AndroidJavaObject fuelPushServiceApi;

	void Start(){
			GameObject.DontDestroyOnLoad(this.gameObject);
			AndroidJNI.AttachCurrentThread();
		GameObject.FindGameObjectWithTag("FuelServiceManager").GetComponent<FuelPushServiceHandler>().AppResume();
	}

    void Update(){}

	public void AppExit(int timeToNotify)
	{
		print("OnApplicationExit");
		if(timeToNotify <= 0)
		{
			// A non-positive delay is replaced by a fixed negative value before being passed on.
			timeToNotify = -2000;
		}
		
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) 
		{
			using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject> ("currentActivity"))
			{
				AndroidJavaClass fuelPushNotification = new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity");
				fuelPushNotification.CallStatic("appExit",timeToNotify,172800,-100,-100,-100,-100);

			}
		}

	}
	
	public void AppResume()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) 
		{
			using (AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject> ("currentActivity"))
			{
				AndroidJavaClass fuelPushNotification = new AndroidJavaClass("com.velmevo.fuelPushManager.MainActivity");
				fuelPushNotification.CallStatic("StopService");
			}
		}
	}
		
	void OnApplicationPause(bool pauseStatus)
	{
		if(pauseStatus)
		{
			if(PreferenceManager.getNotificationStatus() && EnergyManager.IsReady() && HealthManager.IsReady())
			{
				// Remaining energy seconds become milliseconds, so 90.5 s gives 90500. Both
				// managers must report ready first.
				AppExit((int)(EnergyManager.RemainingSeconds*1000));
			}
		}
		else
		{
			print("OnApplicationResume");
			AppResume();
		}
	}
}
