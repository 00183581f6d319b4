/*
 * Drives the main menu end to end through menu_scene: load builds the scene and runs its start,
 * and send calls a click by its method name and then runs a second of frames. PlayerPrefs outlives
 * every load within a test, so loading again stands for coming back to the menu, and tests set
 * prefs or the game's statics before a load to pick the case. The stub engine writes each outside
 * request as one console line, so URLs, scene loads, quits and sounds are checked as text in
 * engine.
 */
using UnityEngine;
using System;
using System.IO;
using System.Linq;
using Xunit;

// PlayerPrefs, Screen and the game's statics are process-wide
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class menu_tests
{
	/// <summary>
	/// Receives all console output for this test, including the engine's request lines that the
	/// asserts search with Contains and EndsWith.
	/// </summary>
	StringWriter engine = new StringWriter();
	
	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every test and undoes what
	/// earlier tests left in the shared statics, and each test gets a fresh engine.
	/// </summary>
	public menu_tests (){
		PlayerPrefs.DeleteAll();
		Screen.SetResolution(1920, 1080, true);
		ingame.player_ship_id = 0;
		loading.levelname = null;
		Console.SetOut(engine);
	}
	
	/// <summary>
	/// Clicks run in the order given, each followed by its second of frames; the menu is returned
	/// so a call can be chained into an assert.
	/// </summary>
	static mainbar  click (mainbar menu, params string[] clicks){
		foreach (string name in clicks)
			menu_scene.send(menu, name);
		return menu;
	}
	
	/// <summary>
	/// Only the four objects that load gives a TweenPosition can be passed; on any other
	/// GetComponent gives null and reading reversed throws.
	/// </summary>
	static bool  slid_back (GameObject slide){
		return ((TweenPosition)slide.GetComponent("TweenPosition")).reversed;
	}
	
	[Fact]
	public void  start_saves_screen_and_control_pays_rating_once_and_shows_ship_back_from_battle (){
		mainbar menu = menu_scene.load();
		Assert.Equal((1920, 1080, 1f), (PlayerPrefs.GetInt("width"), PlayerPrefs.GetInt("height"), PlayerPrefs.GetFloat("control")));
		Assert.Equal(("1.0", "HIGH", "0"), (menu.contrl_uilabel.text, menu.graphic_uilabel.text, menu.money_uilabel.text));
		// With rating at 1, one more start moves it to 2, and the start after that shows 5000
		// money.
		PlayerPrefs.SetInt("rating", 1);
		menu_scene.load();
		Assert.Equal(2, PlayerPrefs.GetInt("rating"));
		Assert.Equal("5000", menu_scene.load().money_uilabel.text);
		// Id 3 is row 3 of ship_data, so coming back from battle shows DESTROYER.
		ingame.player_ship_id = 3;
		menu = menu_scene.load();
		Assert.Equal(("DESTROYER", 3), (menu.ship_name_uilabel.text, menu.ship_id));
	}
	
	[Fact]
	public void  browse_stays_within_the_nine_ships_and_shows_each (){
		// A stored speed level of 2 for ship 1 shows as level 3; its bonus 6.8 * 2 * 0.07 = 0.952
		// prints as 1.0, and the bar scale is (6.8 + 0.952 - 2) / 8.1, about 0.710. Going back
		// from ship 0 stays at 0, and the camera x of 10 is cam_pos_x[1] as load fills it.
		PlayerPrefs.SetInt("shiplv1speed", 2);
		mainbar menu = click(menu_scene.load(), "ui_previouse_ship");
		Assert.Equal((0, true, false), (menu.ship_id, menu.ship_upgrade_button.activeSelf, menu.ship_buy_button.activeSelf));
		click(menu, "ui_next_ship");
		Assert.Equal(("CORVETTE", "6.8 + 1.0", "3", "1800", "8000", "* 3"), (menu.ship_name_uilabel.text, menu.ship_speed_uilabel.text, menu.speed_level_uilabel.text, menu.speed_price_uilabel.text, menu.ship_price_uilabel.text, menu.fire_count_uilabel.text));
		Assert.Equal((true, false, false), (menu.ship_buy_button.activeSelf, menu.ship_lock.activeSelf, menu.ship_upgrade_button.activeSelf));
		Assert.Equal((6.8f + 6.8f * 2 * 0.07f - 2) / 8.1f, menu.speed_bar.transform.localScale.x, 4);
		Assert.Equal(10, menu.cam.transform.position.x, 0);
		// Eight more steps from ship 1 would reach 9, but browsing stops at 8, which is locked and
		// has no buy button.
		click(menu, Enumerable.Repeat("ui_next_ship", 8).ToArray());
		Assert.Equal((8, true, false), (menu.ship_id, menu.ship_lock.activeSelf, menu.ship_buy_button.activeSelf));
	}
	
	[Fact]
	public void  buy_takes_the_price_or_plays_no_at_the_sound_volume (){
		// With no money, buying ship 1 plays the no sound at volume 1; after the sound is switched
		// off, the same refusal plays at volume 0.
		mainbar menu = click(menu_scene.load(), "ui_next_ship", "ui_buy_ship", "ui_sound", "ui_buy_ship");
		Assert.Contains("PlayClipAtPoint no_audio volume 1" + Environment.NewLine + "PlayClipAtPoint no_audio volume 0", engine.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("ship_id"));
		// 9000 less the corvette's 8000 leaves the 1000 shown.
		PlayerPrefs.SetInt("money", 9000);
		click(menu, "ui_buy_ship");
		Assert.Equal((1, "1000", true, false), (PlayerPrefs.GetInt("ship_id"), menu.money_uilabel.text, menu.ship_upgrade_button.activeSelf, menu.ship_buy_button.activeSelf));
	}
	
	[Theory]
	[InlineData("speed")]
	[InlineData("armor")]
	[InlineData("damage")]
	[InlineData("reload")]
	public void  upgrade_takes_its_price_raises_the_level_and_stops_at_five (string stat){
		// From 1000, the first upgrade costs 375 (leaving 625), shows level 2 and a next price of
		// 750; the second click cannot pay 750, so money stays 625, the stored level stays 1 and
		// the no sound plays.
		PlayerPrefs.SetInt("money", 1000);
		mainbar menu = click(menu_scene.load(), "ui_upgrade_" + stat);
		Func<string, string> label = field => ((UILabel)typeof(mainbar).GetField(stat + field).GetValue(menu)).text;
		Assert.Equal((625, "2", "750"), (PlayerPrefs.GetInt("money"), label("_level_uilabel"), label("_price_uilabel")));
		click(menu, "ui_upgrade_" + stat);
		Assert.Equal((625, 1), (PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("shiplv0" + stat)));
		Assert.Contains("PlayClipAtPoint no_audio", engine.ToString());
		// A stored level of 5 hides that stat's upgrade button at the next start.
		PlayerPrefs.SetInt("shiplv0" + stat, 5);
		menu = menu_scene.load();
		Assert.False(((GameObject)typeof(mainbar).GetField(stat + "_button").GetValue(menu)).activeSelf);
	}
	
	[Fact]
	public void  back_shows_the_owned_ship_again (){
		// Back returns from ship 2 to the owned ship 0, with the camera at cam_pos_x[0].
		mainbar menu = click(menu_scene.load(), "ui_next_ship", "ui_next_ship", "ui_ship_back");
		Assert.Equal((0, "PATROL BOAT", false, true), (menu.ship_id, menu.ship_name_uilabel.text, menu.ship_lock.activeSelf, menu.ship_upgrade_button.activeSelf));
		Assert.Equal(0, menu.cam.transform.position.x, 0);
	}
	
	[Theory]
	[InlineData("music", "off", "on")]
	[InlineData("sound", "off", "on")]
	[InlineData("shadow", "on", "off")]
	public void  music_sound_and_shadow_flip_and_are_shown_at_start (string setting, string set, string unset){
		// Music and sound show on until set and off once set; shadow is the other way round. The
		// pref goes 1 then 0, and a reload in between shows the set state.
		Func<mainbar, string> sprite = menu => ((UISprite)typeof(mainbar).GetField(setting + "_spirte").GetValue(menu)).spriteName;
		mainbar menu = menu_scene.load();
		Assert.Equal(unset, sprite(menu));
		Assert.Equal((set, 1), (sprite(click(menu, "ui_" + setting)), PlayerPrefs.GetInt(setting)));
		Assert.Equal(set, sprite(menu_scene.load()));
		Assert.Equal((unset, 0), (sprite(click(menu, "ui_" + setting)), PlayerPrefs.GetInt(setting)));
	}
	
	[Fact]
	public void  graphic_goes_high_mid_low_and_sets_the_resolution (){
		// Each click steps HIGH, MID, LOW, HIGH; MID is 0.7 and LOW 0.35 of 1920x1080, a reload
		// keeps LOW's width, and HIGH is stored as 0.
		mainbar menu = click(menu_scene.load(), "ui_graphic");
		Assert.Equal(("MID", 1344, 756), (menu.graphic_uilabel.text, Screen.width, Screen.height));
		click(menu, "ui_graphic");
		Assert.Equal(("LOW", 672, 378), (menu.graphic_uilabel.text, Screen.width, Screen.height));
		Assert.Equal(("LOW", 672), (menu_scene.load().graphic_uilabel.text, Screen.width));
		click(menu, "ui_graphic");
		Assert.Equal(("HIGH", 1920, 0), (menu.graphic_uilabel.text, Screen.width, PlayerPrefs.GetInt("graphic")));
	}
	
	[Fact]
	public void  control_steps_by_a_tenth_from_0_1_to_2_0 (){
		// Twelve more steps from 1.1 would give 2.3 and twenty-two down from 2.0 would give -0.2,
		// so the asserts show the caps at 2.0 and 0.1; the stored float is checked by range
		// because tenths do not add exactly.
		mainbar menu = click(menu_scene.load(), "ui_control_add");
		Assert.Equal("1.1", menu.contrl_uilabel.text);
		click(menu, Enumerable.Repeat("ui_control_add", 12).ToArray());
		Assert.Equal("2.0", menu.contrl_uilabel.text);
		click(menu, Enumerable.Repeat("ui_control_sub", 22).ToArray());
		Assert.Equal("0.1", menu.contrl_uilabel.text);
		Assert.InRange(PlayerPrefs.GetFloat("control"), 0.09f, 0.11f);
	}
	
	[Fact]
	public void  rating_prompt_opens_after_four_missions_until_answered (){
		// Three missions do not open the prompt; four open it by the end of a click.
		PlayerPrefs.SetInt("mission", 3);
		Assert.False(click(menu_scene.load(), "ui_next_ship").rating_bar.activeSelf);
		PlayerPrefs.SetInt("mission", 4);
		mainbar menu = click(menu_scene.load(), "ui_next_ship");
		Assert.True(menu.rating_bar.activeSelf);
		click(menu, "ui_go_rating");
		Assert.Equal((false, 1), (menu.rating_bar.activeSelf, PlayerPrefs.GetInt("rating")));
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.examplegames.tiger", engine.ToString());
		// With rating reset, declining stores 2 and the prompt stays shut on the next click.
		PlayerPrefs.SetInt("rating", 0);
		click(menu, "ui_next_ship", "ui_no_rating", "ui_next_ship");
		Assert.Equal((false, 2), (menu.rating_bar.activeSelf, PlayerPrefs.GetInt("rating")));
	}
	
	[Fact]
	public void  store_links_ask_for_their_pages (){
		// Each of the three clicks asks for one page, in the order clicked.
		click(menu_scene.load(), "ui_ad01", "ui_ad02", "ui_more_game");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.examplegames.dragons" + Environment.NewLine
			+ "OpenURL https://play.google.com/store/apps/details?id=com.examplegames.city" + Environment.NewLine
			+ "OpenURL https://play.google.com/store/apps/developer?id=examplegames", engine.ToString());
	}
	
	[Fact]
	public void  help_and_quit_slide_the_shutters_back_then_leave (){
		// Help slides both shutters back, names help as the level for the loading scene and loads
		// the loading scene last.
		mainbar menu = click(menu_scene.load(), "ui_go_help");
		Assert.Equal((true, true, "help"), (slid_back(menu.dangban1), slid_back(menu.dangban2), loading.levelname));
		Assert.EndsWith("LoadLevel loading" + Environment.NewLine, engine.ToString());
		menu = click(menu_scene.load(), "ui_quit");
		Assert.Equal((true, true), (slid_back(menu.dangban1), slid_back(menu.dangban2)));
		Assert.EndsWith("Quit" + Environment.NewLine, engine.ToString());
	}
	
	[Fact]
	public void  stage_shows_missions_done_open_and_locked (){
		// With 14 missions done and twelve per stage, stage 2 has missions 1 and 2 done, 3 open
		// and 4 to 12 locked; stage 2 is 2 / 12 = 16.67 % done, stage 1 all done and stage 3 none.
		PlayerPrefs.SetInt("mission", 14);
		mainbar menu = click(menu_scene.load(), "ui_stage_02");
		Assert.Equal("STAGE 02", menu.mission_stage_uilabel.text);
		Func<GameObject[], string> shown = marks => string.Concat(marks.Select(mark => mark.activeSelf ? 1 : 0));
		Assert.Equal(("110000000000", "000111111111"), (shown(menu.mission_complete), shown(menu.mission_lock)));
		Assert.Equal("100.00 % 16.67 % 0.00 %", string.Join(" ", menu.stage_complete.Take(3).Select(label => label.text)));
		Assert.All(click(menu, "ui_stage_01").mission_complete, done => Assert.True(done.activeSelf));
	}
	
	[Fact]
	public void  mission_starts_the_battle_only_when_open (){
		// Mission 4 of stage 2 is locked, so it only plays the no sound; mission 3 slides all four
		// panels back and hands the battle stage 1 for the second stage, mission 3 and the owned
		// ship 2 before loading.
		PlayerPrefs.SetInt("mission", 14);
		PlayerPrefs.SetInt("ship_id", 2);
		mainbar menu = click(menu_scene.load(), "ui_stage_02", "ui_mission_04");
		Assert.Equal((false, null), (slid_back(menu.mission_bar), loading.levelname));
		Assert.Contains("PlayClipAtPoint no_audio", engine.ToString());
		click(menu, "ui_mission_03");
		Assert.True(new[] { menu.mission_bar, menu.state_bar, menu.dangban1, menu.dangban2 }.All(slid_back));
		Assert.Equal((true, 1, 3, 2, "battlefield"), (ingame.is_mission, ingame.cur_stage, ingame.cur_mission, ingame.player_ship_id, loading.levelname));
		Assert.EndsWith("LoadLevel loading" + Environment.NewLine, engine.ToString());
	}
}
