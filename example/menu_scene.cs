// The start: does Unity's part for the main menu and no more. It loads the menu scene,
// sends each click named on the command line as an NGUI button does, and prints the menu.
using UnityEngine;
using System;
using System.Linq;
using System.Reflection;

public static class menu_scene
{
	/// <summary>
	/// Each click names a public parameterless method of mainbar. An unknown name makes GetMethod
	/// give null, and the call then throws.
	/// </summary>
	public static void  Main (string[] args){
		Console.WriteLine("== Start");
		mainbar menu = load();
		print_menu(menu);
		foreach (string click in args){
			Console.WriteLine("== " + click);
			send(menu, click);
			print_menu(menu);
		}
	}
	
	// the scene: an object for each of mainbar's public fields, then mainbar's Start
	public static mainbar  load (){
		mainbar menu = new GameObject().AddComponent<mainbar>();
		// Each public field of a listed type gets a new object, so Start finds none null. Object
		// arrays get 12 entries and label arrays get 6.
		foreach (FieldInfo field in typeof(mainbar).GetFields()){
			if (field.FieldType == typeof(GameObject))
				field.SetValue(menu, new GameObject());
			else if (field.FieldType == typeof(GameObject[]))
				field.SetValue(menu, Enumerable.Range(0, 12).Select(i => new GameObject()).ToArray());
			else if (field.FieldType == typeof(UILabel[]))
				field.SetValue(menu, Enumerable.Range(0, 6).Select(i => new GameObject().AddComponent<UILabel>()).ToArray());
			else if (field.FieldType.IsSubclassOf(typeof(Component)))
				field.SetValue(menu, new GameObject().AddComponent(field.FieldType));
		}
		// This runs after the loop because these objects exist only then. The tween lets show
		// report a slide played back.
		foreach (GameObject slide in new[] { menu.dangban1, menu.dangban2, menu.mission_bar, menu.state_bar })
			slide.AddComponent<TweenPosition>();
		menu.rating_bar.SetActive(false);
		// There is one camera x per ship id: 0, 10, ..., 80, so ship 1 puts the camera at 10.
		menu.cam_pos_x = Enumerable.Range(0, 9).Select(i => i * 10f).ToArray();
		menu.no_audio = new AudioClip { name = "no_audio" };
		menu.Start();
		frames(menu);
		return menu;
	}
	
	// a click on the button that calls this method, then one second of frames
	public static void  send (mainbar menu, string click){
		// The method must take no parameters, since it is invoked with none.
		typeof(mainbar).GetMethod(click).Invoke(menu, null);
		frames(menu);
	}
	
	static void  frames (mainbar menu){
		// With the stub's deltaTime of 0.02, this makes 50 Update calls.
		for (int i = 0; i < 1 / Time.deltaTime; i++)
			menu.Update();
	}
	
	static void  print_menu (mainbar menu){
		foreach (FieldInfo field in typeof(mainbar).GetFields()){
			object value = field.GetValue(menu);
			string shown = value is UILabel label ? label.text
				: value is UISprite sprite ? sprite.spriteName
				: value is GameObject game_object ? show(game_object)
				: value is UILabel[] labels ? string.Join(" | ", labels.Select(l => l.text))
				: value is GameObject[] game_objects ? string.Join(" ", game_objects.Select(show))
				: value is int ? value.ToString() : null;
			if (shown != null)
				Console.WriteLine(field.Name + ": " + shown);
		}
		Console.WriteLine("cam x: " + menu.cam.transform.position.x.ToString("f1") + ", screen: " + Screen.width + "x" + Screen.height + ", level to load: " + loading.levelname);
	}
	
	static string  show (GameObject game_object){
		TweenPosition tween = (TweenPosition)game_object.GetComponent("TweenPosition");
		return (game_object.activeSelf ? "on" : "off") + (tween != null && tween.reversed ? ", slid back" : "");
	}
}
