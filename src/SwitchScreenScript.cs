using UnityEngine;

public class SwitchScreenScript : MonoBehaviour
{
	/// <summary>
	/// The scene the loading scene opens next.
	/// </summary>
	public static string Target;
}
