/*
 * Tracks health as a fraction from 0 to 1 in static fields that refills linearly: each frame
 * secondsPlayed moves toward maxSecToRefillHealth, and healthValue is their ratio. The static
 * methods go to the single instance set in Start, and callers can use IsReady to check that it
 * exists. DeductHealth lowers the fraction, starts the low-health sounds below 0.4 and reports
 * when health runs out. SetHealthValues marks the manager ready and, at full health, clears
 * waitingForSync.
 */
using UnityEngine;

public class HealthManager : MonoBehaviour
{
    private static float healthValue;
    private static SoundManager soundMan;
    private static float healthValuePreviousSession;
    private float secondsPlayed;
    public static bool is_health_low = false;
    /// <summary>
    /// The time for a full refill; with the defaults each of the 100 units takes 60 s.
    /// </summary>
    public float maxSecToRefillHealth = 6000.0f;
    public float maxHealth = 100f;
    private bool isReady = false;
    /// <summary>
    /// Cleared when health is full after a SetHealthValues call has set isReady; set again by
    /// Update whenever health is below full.
    /// </summary>
    private bool waitingForSync = true;

    private static HealthManager instance = null;

    public static float HealthValue
    {
        get { return healthValue * instance.maxHealth; }
    }

    public static float HealthValueMax
    {
        get { return instance.maxHealth; }
    }

    public static float HealthPercentage
    {
        get { return healthValue; }
    }

    public static float RemainingSeconds
    {
        get { return (1.0f - healthValue) * instance.maxSecToRefillHealth; }
    }

    void Awake()
    {
        if (Application.platform != RuntimePlatform.Android)
            return;

        print("Hook for android");
    }

    void Start()
    {
        // Instances created after the first destroy themselves, and the first one survives scene
        // loads.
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
        if (secondsPlayed >= maxSecToRefillHealth)
        {
            secondsPlayed = maxSecToRefillHealth;
            if (waitingForSync && isReady)
            {
                waitingForSync = false;
            }

        }
        else
        {
            waitingForSync = true;
        }
        healthValue = secondsPlayed / maxSecToRefillHealth;
        // A refill back to 0.4 ends the low-health warning, so a later drop starts it again.
        if (is_health_low && healthValue >= 0.4)
        {
            if (soundMan != null)
                soundMan.StopLowHealthSound();
            is_health_low = false;
        }
    }

    private void FillHealthLocal()
    {
        secondsPlayed = maxSecToRefillHealth;
        healthValue = secondsPlayed / maxSecToRefillHealth;
    }

    private void SetHealthLocal(float curH, float maxH, float timeToFillOne)
    {
        // For curH 30, maxH 100 and 60 s per unit, secondsPlayed is 1800 of 6000, which gives 0.3.
        // A fraction of 0.99 or more counts as full for waitingForSync.
        secondsPlayed = curH * timeToFillOne;
        maxHealth = maxH;
        maxSecToRefillHealth = maxH * timeToFillOne;
        healthValue = secondsPlayed / maxSecToRefillHealth;
        isReady = true;
        if (healthValue >= 0.99f)
        {
            waitingForSync = false;
        }
    }
    private void SetHealthLocal(float curH)
    {
        // Keeps the current maximum and time per unit: 50 units at 6000/100 s each gives 3000 s,
        // which is 0.5.
        secondsPlayed = curH * (maxSecToRefillHealth / maxHealth);
        healthValue = secondsPlayed / maxSecToRefillHealth;

        isReady = true;

        if (healthValue >= 0.99f)
        {
            waitingForSync = false;
        }
    }

    public static void FillHealth()
    {
        instance.FillHealthLocal();
    }

    public static void SetHealthValues(float curH, float maxH, float timeToFillOne)
    {
        instance.SetHealthLocal(curH, maxH, timeToFillOne);
    }
    public static void SetHealthValues(float curH)
    {
        instance.SetHealthLocal(curH);
    }

    private bool DeductHealthLocal(float val)
    {
        // val is in units, so 20 of 100 takes 0.2 off the fraction.
        healthValue -= val / maxHealth;
        // The SoundManager is found by tag on the first hit and cached in a static. A scene
        // without one plays no low-health sounds.
        if (soundMan == null && GameObject.FindGameObjectWithTag("SoundManager") != null)
            soundMan = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
        // The warning starts once, when health first falls below 0.4, and does not start again
        // until Update clears is_health_low.
        if (!is_health_low && healthValue < 0.4)
        {
            if (soundMan != null)
            {
                soundMan.PlayHeartSound();
                soundMan.PlayLowHealthSound();
            }
            is_health_low = true;
        }
        // Below zero the sounds stop, health and refill time reset to 0, and true tells the caller
        // that health ran out. A result of exactly 0 returns false.
        if (healthValue < 0)
        {
            if (soundMan != null)
                soundMan.StopLowHealthSound();
            is_health_low = false;
            healthValue = secondsPlayed = 0;
            return true;
        }
        // Otherwise secondsPlayed follows the new fraction, so Update refills from there.
        secondsPlayed = maxSecToRefillHealth * healthValue;
        return false;
    }

    public static bool DeductHealth(float val)
    {
        return instance.DeductHealthLocal(val);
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
