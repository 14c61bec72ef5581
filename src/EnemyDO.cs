/// <summary>
/// The spawn data that EnemyScript.onSpawn applies.
/// </summary>
public class EnemyDO
{
	public float Damage = Constants.WeaponDamage.DEFAULT;
	public bool isRockteers;
	public bool isCivilian;
}
