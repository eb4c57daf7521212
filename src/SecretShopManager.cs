/*
 * Lazily created singleton that decides whether the secret-shop board registered in m_Board opens.
 * Opening depends on the player's login count and a random roll, while closing is always passed
 * straight through.
 */
using UnityEngine;

public class SecretShopManager
{
    static SecretShopManager m_Manager;

    public SecretShopBoard m_Board;
    
    //Singleton..
    private SecretShopManager() 
    {
    }

    public static SecretShopManager getInstance() 
    {
        if(m_Manager == null)
        {

            m_Manager = new SecretShopManager();
            // The first getInstance call also runs the shop configuration build once, as the
            // instance is created.
            BuildShopConfigurations.getInstance().GetShopConfigurations();

        }
        return m_Manager;
    }

    public void Show(bool b)
    {
        if (b == true)
        {
            // At exactly the threshold login count the board always opens, and below it nothing
            // opens.
            if (PlayerData.getInstance().m_LoginTimes == UiProperties.FirstShowSecretTimes)
            {
                m_Board.Show(b);
            }
            else if (PlayerData.getInstance().m_LoginTimes > UiProperties.FirstShowSecretTimes)
            {
                // Range with int arguments returns 0 to 99, and the board shows when the roll is
                // at least SecretShopShowProb: with a value of 30, the rolls 30 to 99 show it, 70
                // chances in 100.
                int n = UnityEngine.Random.Range(0, 100);
                if(n>=UiProperties.SecretShopShowProb)
                {
                    m_Board.Show(b);
                }
            }
        }
        else
        {
            m_Board.Show(b);
        }
    }
}
