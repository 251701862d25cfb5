/*
 * Saves the chosen control type and speed unit to PlayerPrefs as their enum names; unlockAll is
 * only a static flag.
 */
using UnityEngine;

public static class GameSettings
{
    public static bool unlockAll = false;

    public enum controlType { LRButtons }

    public enum speedUnits { KMH }

    public static void setControlType(controlType type)
    {
        PlayerPrefs.SetString("control_type", type.ToString());
    }

    public static void setSpeedUnits(speedUnits units)
    {
        PlayerPrefs.SetString("speed_units", units.ToString());
    }
}
