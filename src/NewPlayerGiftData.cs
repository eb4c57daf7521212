/*
 * Describes the items on a new-player card and keeps them in one static list shared by all
 * callers.
 */
using UnityEngine;
using System.Collections.Generic;


public class NewPlayerCardItemData
{
	public int m_ID;
	public string m_Title;
	public string m_TitleNum;
	public string m_Tips;
	public int m_num;
	public string m_IconName;

}


public class NewPlayerCardData
{
	public static List<NewPlayerCardItemData> ItemList =new List<NewPlayerCardItemData>();
}
