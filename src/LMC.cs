/// <summary>
/// The level's shared state.
/// </summary>
public class LMC
{
	public static int g_enemiesEscaped = 0;
	public static int totalEnemyUnitsInScene = 0;
	public static bool gameplayOver = false;
	public static int g_enemyUnitsRemaining = 0;
}
