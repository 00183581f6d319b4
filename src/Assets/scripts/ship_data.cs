/*
 * Holds the fixed stats of the game's ships as one array of plain rows; nothing here computes, so
 * the order of the array alone fixes which ship each id means. From row to row, price, armor,
 * damage and fire and missile counts grow, aircraft and shield counts never fall, and speed and
 * reload both shrink.
 */
using UnityEngine;
using System.Collections;

// The table of the nine ships, indexed by ship id.
public class ship_data : MonoBehaviour
{
	/// <summary>
	/// Serializable lets Unity store and show these rows in the Inspector, so values saved with a
	/// scene for di take the place of the initializer below.
	/// </summary>
	[System.Serializable]
	public class data_item
	{
		public string ship_name;
		public float ship_speed;
		public float ship_armor;
		public float ship_damage;
		public float ship_reload;
		public int ship_price;
		public int ship_fire_count;
		public int ship_missile_count;
		public int ship_aircraft_count;
		public int ship_sheild_count;
	}
	
	/// <summary>
	/// Nine rows, ids 0 to 8: the menu tests expect id 1 to show CORVETTE at price 8000 and id 3 to
	/// show DESTROYER, and an id outside that range would index past the array and throw.
	/// </summary>
	public data_item[] di = {
		new data_item { ship_name = "PATROL BOAT", ship_speed = 7.0f, ship_armor = 4000, ship_damage = 80, ship_reload = 6.0f, ship_price = 5000, ship_fire_count = 2, ship_missile_count = 0, ship_aircraft_count = 0, ship_sheild_count = 1 },
		new data_item { ship_name = "CORVETTE", ship_speed = 6.8f, ship_armor = 6000, ship_damage = 120, ship_reload = 5.6f, ship_price = 8000, ship_fire_count = 3, ship_missile_count = 1, ship_aircraft_count = 0, ship_sheild_count = 1 },
		new data_item { ship_name = "FRIGATE", ship_speed = 6.4f, ship_armor = 8000, ship_damage = 160, ship_reload = 5.2f, ship_price = 14000, ship_fire_count = 4, ship_missile_count = 2, ship_aircraft_count = 0, ship_sheild_count = 2 },
		new data_item { ship_name = "DESTROYER", ship_speed = 6.0f, ship_armor = 10000, ship_damage = 200, ship_reload = 4.8f, ship_price = 22000, ship_fire_count = 5, ship_missile_count = 3, ship_aircraft_count = 0, ship_sheild_count = 2 },
		new data_item { ship_name = "LIGHT CRUISER", ship_speed = 5.6f, ship_armor = 12000, ship_damage = 250, ship_reload = 4.4f, ship_price = 32000, ship_fire_count = 6, ship_missile_count = 4, ship_aircraft_count = 1, ship_sheild_count = 3 },
		new data_item { ship_name = "HEAVY CRUISER", ship_speed = 5.2f, ship_armor = 14000, ship_damage = 300, ship_reload = 4.0f, ship_price = 45000, ship_fire_count = 7, ship_missile_count = 5, ship_aircraft_count = 1, ship_sheild_count = 3 },
		new data_item { ship_name = "BATTLECRUISER", ship_speed = 4.8f, ship_armor = 17000, ship_damage = 360, ship_reload = 3.6f, ship_price = 60000, ship_fire_count = 8, ship_missile_count = 6, ship_aircraft_count = 2, ship_sheild_count = 4 },
		new data_item { ship_name = "BATTLESHIP", ship_speed = 4.4f, ship_armor = 20000, ship_damage = 430, ship_reload = 3.2f, ship_price = 80000, ship_fire_count = 9, ship_missile_count = 7, ship_aircraft_count = 2, ship_sheild_count = 4 },
		new data_item { ship_name = "CARRIER", ship_speed = 4.0f, ship_armor = 22000, ship_damage = 500, ship_reload = 2.8f, ship_price = 100000, ship_fire_count = 10, ship_missile_count = 8, ship_aircraft_count = 4, ship_sheild_count = 5 },
	};
}
