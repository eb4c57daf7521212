/*
 * Lazily created singleton holding global flags; creating it the first time also loads the shop
 * configurations once.
 */
using UnityEngine;

public class GameManager {
	
	private static GameManager m_Manager;
    public bool IntoRank = false;
	public bool ShowLoginLoading = true;
	public bool Login = true;
    public bool OpUnLock = true;

	private GameManager()
	{
	}
	
	public static GameManager getInstance()
	{
		if (m_Manager == null)
		{
			m_Manager = new GameManager();
			BuildShopConfigurations.getInstance().GetShopConfigurations();
		}
		return m_Manager;
	}
	

}
