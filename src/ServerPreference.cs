/// <summary>
/// The player's gold and cash as the server keeps them, in the cached gang record that
/// Constants.setPlayerCoins and setPlayerCash write; an empty record is made when none is cached.
/// </summary>
public class ServerPreference
{
	static gangBO Gang()
	{
		if (Constants.CachedServerData_GangBO == null)
			Constants.CachedServerData_GangBO = new gangBO();
		return Constants.CachedServerData_GangBO;
	}

	public static int GetGold()
	{
		return Gang().gold;
	}

	public static int GetCash()
	{
		return Gang().CashInHand;
	}

	public static void AddGold(int gold)
	{
		Gang().gold += gold;
	}

	public static void AddCash(int cash)
	{
		Gang().CashInHand += cash;
	}
}
