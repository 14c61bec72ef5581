/// <summary>
/// The Animator's "State" values.
/// </summary>
public class ANIMSTATES
{
	public class Infantry
	{
		public const int FIRE = 1;
		public const int FLYING_DEATH = 2;
	}
}
