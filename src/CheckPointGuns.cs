namespace AssemblyCSharp
{
	/// <summary>
	/// The guns a checkpoint hands the player.
	/// </summary>
	public class CheckPointGuns
	{
	}
}
