/*
 * Keeps one energy level as a fraction from 0 to 1 in static fields, refilled linearly over time:
 * each frame secondsPlayed grows up to maxSecToRefillEnergy, and energyValue is their ratio. The
 * static accessors scale the fraction by maxEnergy, and each static call goes to the single
 * instance stored by OnEnable, which must exist first. Pausing or quitting saves the fraction and
 * close time through PreferenceManager. Resuming reloads them and counts the wall-clock time away
 * as refill.
 */
using UnityEngine;
using System;

public class EnergyManager : MonoBehaviour
{
    private static float energyValue;
    private static float fuelValuePreviousSession;
    private float secondsPlayed;
    /// <summary>
    /// The time for an empty bar to fill completely. The maxEnergy units share it equally, so with
    /// the defaults one unit takes 6 s.
    /// </summary>
    public float maxSecToRefillEnergy = 600.0f;
    public float maxEnergy = 100f;
    public float energyPerLevel = 10f;

    private static EnergyManager instance = null;

    public static float EnergyValue
    {
        // Converts the fraction to units, so 0.25 with maxEnergy 100 gives 25.
        get { return energyValue * instance.maxEnergy; }
    }

    public static float TimeTillNextEnergy
    {
        get
        {
            // The fractional part of energyValue*maxEnergy is the progress through the current
            // unit. For example, 0.475 of 100 gives part 0.5, so the result is 600/100 * 0.5 = 3 s.
            float part = energyValue * EnergyValueMax;
            part = part - (int)part;
            return (instance.maxSecToRefillEnergy / EnergyValueMax) * (1f - part);
        }
    }

    public static float EnergyValueMax
    {
        get { return instance.maxEnergy; }
    }

    public static float EnergyPercentage
    {
        get { return energyValue; }
    }

    public static float RemainingSeconds
    {
        // With energyValue 0.75 and 600 s, 150 s remain until full.
        get { return (1.0f - energyValue) * instance.maxSecToRefillEnergy; }
    }

    void Awake()
    {
        print("Hook for android");
        // Runs the resume path once at startup, so the stored level plus the time since the last
        // close is restored before the first Update.
        OnApplicationPause(false);
    }

    void OnEnable()
    {
        // Only the first instance is kept and survives scene loads; later copies destroy their own
        // GameObject, so the static fields have one owner.
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;

        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        secondsPlayed += Time.deltaTime;
        if (secondsPlayed > maxSecToRefillEnergy)
        {
            secondsPlayed = maxSecToRefillEnergy;
        }
        energyValue = secondsPlayed / maxSecToRefillEnergy;
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            PreferenceManager.setGameCloseTime();
            PreferenceManager.setEnergyValue(energyValue);
        }
        else
        {
            print("OnApplicationResume");
            fuelValuePreviousSession = PreferenceManager.getEnergyValue();
            // The stored fraction is turned back into seconds and the gap since the close time is
            // added. A close time of DateTime.MinValue adds nothing. For example, 0.5 stored and
            // 120 s away gives 300 + 120 = 420 s, which is 0.7.
            secondsPlayed = maxSecToRefillEnergy * fuelValuePreviousSession;
            DateTime lastPlayDate = PreferenceManager.getGameCloseTime();
            if (lastPlayDate != DateTime.MinValue)
            {
                secondsPlayed += (float)(DateTime.Now - lastPlayDate).TotalSeconds;
            }
            if (secondsPlayed > maxSecToRefillEnergy)
            {
                secondsPlayed = maxSecToRefillEnergy;
            }
            energyValue = secondsPlayed / maxSecToRefillEnergy;
        }
    }

    private void FillEnergyLocal()
    {
        secondsPlayed = maxSecToRefillEnergy;
        energyValue = secondsPlayed / maxSecToRefillEnergy;
        PreferenceManager.setEnergyValue(energyValue);
    }

    public static void FillEnergy()
    {
        instance.FillEnergyLocal();
    }

    public static void SetEnergyValues(float curE, float maxE, float timeToFillOne)
    {
        instance.SetEnergyLocal(curE, maxE, timeToFillOne);
    }
    public static void SetEnergyValues(float curE)
    {
        instance.SetEnergyLocal(curE);
    }

    private void UseEnergyLocal()
    {
        // energyPerLevel is in units, so it is divided by maxEnergy: 10 of 100 takes 0.1 off the
        // fraction, which is clamped at 0. secondsPlayed is then rebuilt so Update refills from
        // the new level.
        energyValue -= energyPerLevel / maxEnergy;
        if (energyValue < 0)
        {
            energyValue = 0;
        }
        secondsPlayed = maxSecToRefillEnergy * energyValue;
        PreferenceManager.setEnergyValue(energyValue);

    }
    private void SetEnergyLocal(float curE, float maxE, float timeToFillOne)
    {
        // Each of the curE units takes timeToFillOne seconds. For curE 40, maxE 100 and 6 s per
        // unit, secondsPlayed is 240 of 600 and the fraction is 0.4.
        secondsPlayed = curE * timeToFillOne;
        maxEnergy = maxE;
        maxSecToRefillEnergy = maxE * timeToFillOne;
        energyValue = secondsPlayed / maxSecToRefillEnergy;
        PreferenceManager.setEnergyValue(energyValue);
    }

    private void SetEnergyLocal(float curE)
    {
        secondsPlayed = curE * (maxSecToRefillEnergy / maxEnergy);
        energyValue = secondsPlayed / maxSecToRefillEnergy;
        PreferenceManager.setEnergyValue(energyValue);
    }
    public static void UseEnergy()
    {
        instance.UseEnergyLocal();
    }

    public static bool HasEnoughEnergyToPlay()
    {
        // Compares units, not the fraction, and needs strictly more than one level's cost, so
        // exactly 10 with energyPerLevel 10 returns false.
        if (EnergyValue > instance.energyPerLevel)
            return true;

        return false;
    }

    void OnApplicationQuit()
    {
        PreferenceManager.setGameCloseTime();
        PreferenceManager.setEnergyValue(energyValue);
        if (PreferenceManager.getNotificationStatus())
        {
            // The time left until full is passed in milliseconds and truncated to an int.
            GameObject.FindGameObjectWithTag("FuelServiceManager").GetComponent<FuelPushServiceHandler>().AppExit((int)(RemainingSeconds * 1000));
        }

    }

    public static bool IsReady()
    {
        if (instance == null)
        {
            return false;
        }
        else
            return true;
    }
}
