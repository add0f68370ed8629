/*
 * Keeps an energy count and a regain start time in PlayerPrefs. Every read goes through Regain,
 * which first adds the units earned since that time and moves the time forward.
 */
using System;
using UnityEngine;

// Energy: 10 units is full, one unit back every 600 s of real time counted from a saved time.
public static class EnergyManager
{
    const string VALUE = "EnergyValue";
    const string TIME = "EnergyTime"; // DateTime.UtcNow ticks when the regain clock started
    const int MAX = 10;
    const double STEP = 600;

    /// <summary>
    /// Example: value 7 and a start 1300 s ago give k = 2, so value becomes 9. The start moves on
    /// by 1200 s, keeping the extra 100 s toward the next unit.
    /// </summary>
    static int Regain ()
    {
        int value = PlayerPrefs.GetInt(VALUE, MAX);
        if (value >= MAX)
            return MAX;
        DateTime since = new DateTime(long.Parse(PlayerPrefs.GetString(TIME, "0")), DateTimeKind.Utc);
        int k = (int)((DateTime.UtcNow - since).TotalSeconds / STEP);
        if (k > 0)
        {
            value = Math.Min(MAX, value + k);
            PlayerPrefs.SetInt(VALUE, value);
            PlayerPrefs.SetString(TIME, since.AddSeconds(k * STEP).Ticks.ToString());
        }
        return value;
    }

    public static int EnergyValue { get { return Regain(); } }

    public static float EnergyPercentage { get { return Regain() / (float)MAX; } }

    public static float RemainingSeconds
    {
        get
        {
            int value = Regain();
            if (value >= MAX)
                return 0;
            DateTime since = new DateTime(long.Parse(PlayerPrefs.GetString(TIME)), DateTimeKind.Utc);
            // This is the time until full, not until the next unit: value 7 with 100 s past the
            // start gives 3 * 600 - 100 = 1700.
            return (float)((MAX - value) * STEP - (DateTime.UtcNow - since).TotalSeconds);
        }
    }

    public static bool HasEnoughEnergyToPlay ()
    {
        return Regain() > 0;
    }

    public static void UseEnergy ()
    {
        int value = Regain();
        // The clock starts only when leaving full, so regain time already earned below full is
        // kept.
        if (value >= MAX)
            PlayerPrefs.SetString(TIME, DateTime.UtcNow.Ticks.ToString());
        PlayerPrefs.SetInt(VALUE, value - 1);
    }

    public static void FillEnergy ()
    {
        PlayerPrefs.SetInt(VALUE, MAX);
    }
}
