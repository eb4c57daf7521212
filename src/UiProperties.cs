/*
 * Holds global settings as static fields and a string table filled elsewhere. GetDict returns a
 * table entry, with optional {0}/{1} substitution, or an empty string for a missing key.
 * SaveForceUpdateXML and LoadForceUpdateXML persist Force_Update_XML in PlayerPrefs as 1 or 0.
 */
using System.Collections.Generic;

using UnityEngine;

public class UiProperties
{
    public static Dictionary<string, string> UiPropertieDict = new Dictionary<string, string>();

    public static bool OpenFirstPay = false;
    public static bool OpenGuide = true;
    public static bool DebugMod = false;
    public static bool Off_lineMod = false;
    public static bool IsSmallPack = true;
    public static bool Need_Update_XML = true;
    public static bool Force_Update_XML = true;
    public static string VersionString = "0";
    public static string ChannelNum = "0";
    public static int levelNum = 20;
    public static bool Force_Write_XML = false;

    public static int SecretShopShowProb = 70;
    public static int FirstShowSecretTimes = 3;
    public static int ReFreshSecretShopDiamonds = 10;

    /// <summary>
    /// Seconds, compared against the time NetBase.DisPose accumulates.
    /// </summary>
    public static float NetTimeOut = 10.0f;

    public static string GetDict(string Key)
    {
        if (UiPropertieDict.ContainsKey(Key))
        {
            return UiPropertieDict[Key];
        }
        return string.Empty;
    }

    /// <summary>
    /// Replace swaps every "{0}": "Got {0} gems" with "5" gives "Got 5 gems".
    /// </summary>
    public static string GetDict(string Key, string SortStr)
    {
        if (UiPropertieDict.ContainsKey(Key))
        {
            string _StrValue = UiPropertieDict[Key];
            _StrValue = _StrValue.Replace("{0}", SortStr);
            return _StrValue;
        }
        return string.Empty;
    }

    public static string GetDict(string Key, string SortStr1, string SortStr2)
    {
        if (UiPropertieDict.ContainsKey(Key))
        {
            string _StrValue = UiPropertieDict[Key];
            // {0} is replaced first, so a "{1}" inside SortStr1 is replaced in the next step too.
            _StrValue = _StrValue.Replace("{0}", SortStr1);
            _StrValue = _StrValue.Replace("{1}", SortStr2);
            return _StrValue;
        }
        return string.Empty;
    }


    public static void SaveForceUpdateXML()
    {
        if (Force_Update_XML)
        {
            PlayerPrefs.SetInt("Force_Update_XML", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Force_Update_XML", 0);
        }
    }

    public static bool LoadForceUpdateXML()
    {
        // Defaults to 1 when never saved, so a fresh install loads true.
        int _IntValue = PlayerPrefs.GetInt("Force_Update_XML", 1);
        if (_IntValue == 0)
        {
            Force_Update_XML = false;
        }
        else
        {
            Force_Update_XML = true;
        }
        return Force_Update_XML;

    }
}
