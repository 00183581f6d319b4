using UnityEngine;
using System.Collections;

// The battle scene's script; here only what the main menu sets and reads.
public class ingame : MonoBehaviour
{
	/// <summary>
	/// This is an index into ship_data.di. Start shows this ship, as the tests check.
	/// </summary>
	public static int player_ship_id;
	public static bool is_mission;
	public static int cur_stage;
	public static int cur_mission;
}
