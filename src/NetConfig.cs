/*
 * Server endpoint addresses built from a base taken from the GAME_SERVER environment variable,
 * with a local default when it is unset.
 */
using System;

public static class NetConfig
{
    public static string BaseAdress = Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://127.0.0.1:18080/";

    /// <summary>
    /// Each property concatenates its path onto BaseAdress on every read, so BaseAdress needs a
    /// trailing slash, and changing it at runtime changes every address.
    /// </summary>
    public static string RegAdress { get { return BaseAdress + "register"; } }
    public static string LoginRewardAdress { get { return BaseAdress + "loginReward"; } }
    public static string GetRank { get { return BaseAdress + "rank"; } }
    public static string NetAddDiamondAdress { get { return BaseAdress + "addDiamond"; } }
    public static string EndLogAdress { get { return BaseAdress + "endLog"; } }
    public static string ShopLogAdress { get { return BaseAdress + "shopLog"; } }
    public static string NoticeAdress { get { return BaseAdress + "notice"; } }
    public static string NewCardAdress { get { return BaseAdress + "newCard"; } }
}
