using UnityEngine;
using System.Collections;

// The loading scene's script; here only the level it is to load.
public class loading : MonoBehaviour
{
	/// <summary>
	/// This stays null until the menu picks a level, such as "help" or "battlefield".
	/// </summary>
	public static string levelname;
}
