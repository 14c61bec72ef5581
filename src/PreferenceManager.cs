using UnityEngine;
using System;

/// <summary>
/// The player's saved settings and progress, kept in PlayerPrefs.
/// </summary>
public class PreferenceManager
{
	const string HAS_LOG_IN = "HasLogIn";
	const string HAS_RATED_US = "HasRatedUs";
	const string MODE1_LEVELS = "NumberOfMode1Levels";
	const string MODE2_LEVELS = "NumberOfMode2Levels";
	const string GAME_CLOSE_TIME = "GameCloseTime";
	const string ENERGY_VALUE = "EnergyValue";
	const string NOTIFICATION_STATUS = "NotificationStatus";
	const string LEVEL_NUMBER = "LevelNumber";
	const string GAME_TUTORIAL_SHOWN = "GameTutorialShown";
	const string INVISIABILITY_LEVEL = "InvisiabilityLevel";

	public static bool HasLogIn
	{
		get { return PlayerPrefs.GetInt(HAS_LOG_IN) == 1; }
		set { PlayerPrefs.SetInt(HAS_LOG_IN, value ? 1 : 0); }
	}

	/// <summary>
	/// Ads are removed once the ad removal is bought or restored.
	/// </summary>
	public static bool AdsRemoved
	{
		get { return InAppHandler.areAdsDisabled; }
	}

	public static bool HasRatedUs
	{
		get { return PlayerPrefs.GetInt(HAS_RATED_US) == 1; }
		set { PlayerPrefs.SetInt(HAS_RATED_US, value ? 1 : 0); }
	}

	/// <summary>
	/// The one-based number of the level open in Mode1; the first level is open from the start.
	/// </summary>
	public static int NumberOfMode1Levels
	{
		get { return PlayerPrefs.GetInt(MODE1_LEVELS, 1); }
	}

	/// <summary>
	/// The number of levels cleared in Mode2.
	/// </summary>
	public static int NumberOfMode2Levels
	{
		get { return PlayerPrefs.GetInt(MODE2_LEVELS, 0); }
	}

	public static void setGameCloseTime()
	{
		PlayerPrefs.SetString(GAME_CLOSE_TIME, DateTime.Now.Ticks.ToString());
	}

	/// <summary>
	/// DateTime.MinValue when no close time is stored.
	/// </summary>
	public static DateTime getGameCloseTime()
	{
		if (!PlayerPrefs.HasKey(GAME_CLOSE_TIME))
			return DateTime.MinValue;
		return new DateTime(long.Parse(PlayerPrefs.GetString(GAME_CLOSE_TIME)));
	}

	public static void setEnergyValue(float value)
	{
		PlayerPrefs.SetFloat(ENERGY_VALUE, value);
	}

	/// <summary>
	/// A new player starts with full energy.
	/// </summary>
	public static float getEnergyValue()
	{
		return PlayerPrefs.GetFloat(ENERGY_VALUE, 1f);
	}

	/// <summary>
	/// Notifications are on unless turned off.
	/// </summary>
	public static bool getNotificationStatus()
	{
		return PlayerPrefs.GetInt(NOTIFICATION_STATUS, 1) == 1;
	}

	public static int getLevelNumber()
	{
		return PlayerPrefs.GetInt(LEVEL_NUMBER, 1);
	}

	public static bool getGameTutorialShowin()
	{
		return PlayerPrefs.GetInt(GAME_TUTORIAL_SHOWN) == 1;
	}

	/// <summary>
	/// The shield's upgrade level: each level adds a second to the shield.
	/// </summary>
	public static int getInvisiabilityLevel()
	{
		return PlayerPrefs.GetInt(INVISIABILITY_LEVEL);
	}
}
