/// <summary>
/// The player's gang record as the server sends it.
/// </summary>
public class gangBO
{
	public int gold;
	public int CashInHand;
	public int experiencePoints;
}
