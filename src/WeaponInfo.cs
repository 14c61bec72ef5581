/// <summary>
/// A weapon as the server sends it; count above zero means it is unlocked.
/// </summary>
public class WeaponInfo
{
	public int id;
	public int count;
}
