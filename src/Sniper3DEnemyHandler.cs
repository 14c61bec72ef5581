using UnityEngine;

public class Sniper3DEnemyHandler : MonoBehaviour
{
	/// <summary>
	/// An enemy got through: the level is lost through the player's own game-over path.
	/// </summary>
	public void ParaGlidingLevelDeath()
	{
		Debug.Log("An enemy got through: level lost");
		Methods.getPlayer().SendMessage("gameoverFunctionality");
	}
}
