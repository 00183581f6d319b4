// Stand-in for the Unity engine: only the members that the game's scripts call.
// What the engine does outside this process (open a URL, load a scene, quit, play a sound)
// is not done: one line saying what was asked is written to the console.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject { get; internal set; }
	}
	
	public class MonoBehaviour : Component
	{
		public static void  print (object message){
			Console.WriteLine(message);
		}
		
		// runs the coroutine through its waits to its end
		public void  StartCoroutine (IEnumerator routine){
			while (routine.MoveNext());
		}
	}
	
	public class GameObject
	{
		public Transform transform = new Transform();
		public bool activeSelf = true;
		List<Component> components = new List<Component>();
		
		public void  SetActive (bool value){
			activeSelf = value;
		}
		
		public T  AddComponent<T> () where T : Component, new(){
			return (T)AddComponent(typeof(T));
		}
		
		public Component  AddComponent (Type type){
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		
		public Component  GetComponent (string type){
			return components.Find(c => c.GetType().Name == type);
		}
	}
	
	public class Transform
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}
	
	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero = new Vector3(0, 0, 0);
		
		public Vector3 (float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}
	
	public static class Mathf
	{
		public static float  Clamp (float value, float min, float max){
			return Math.Clamp(value, min, max);
		}
		
		public static float  Lerp (float a, float b, float t){
			return a + (b - a) * Clamp(t, 0, 1);
		}
	}
	
	public static class Time
	{
		/// <summary>
		/// Fixed at 0.02 seconds, unlike Unity, where it is measured anew each frame, so one second
		/// of frames here is always 50 calls.
		/// </summary>
		public static float deltaTime = 0.02f;
	}
	
	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept only in memory for this process, unlike Unity, which saves these values to disk
		/// between runs.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		
		public static int  GetInt (string key){
			return prefs.TryGetValue(key, out object value) && value is int i ? i : 0;
		}
		
		public static float  GetFloat (string key){
			return prefs.TryGetValue(key, out object value) && value is float f ? f : 0;
		}
		
		public static void  SetInt (string key, int value){
			prefs[key] = value;
		}
		
		public static void  SetFloat (string key, float value){
			prefs[key] = value;
		}
		
		public static void  DeleteAll (){
			prefs.Clear();
		}
	}
	
	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
		
		public static void  SetResolution (int width, int height, bool fullscreen){
			Screen.width = width;
			Screen.height = height;
		}
	}
	
	public static class Application
	{
		public static void  OpenURL (string url){
			Console.WriteLine("OpenURL " + url);
		}
		
		public static void  LoadLevel (string name){
			Console.WriteLine("LoadLevel " + name);
		}
		
		public static void  Quit (){
			Console.WriteLine("Quit");
		}
	}
	
	public class AudioClip
	{
		public string name;
	}
	
	public static class AudioSource
	{
		public static void  PlayClipAtPoint (AudioClip clip, Vector3 position, float volume){
			Console.WriteLine("PlayClipAtPoint " + clip.name + " volume " + volume);
		}
	}
	
	public class WaitForSeconds
	{
		/// <summary>
		/// The delay is ignored, unlike Unity, where yielding this pauses a coroutine for that many
		/// seconds.
		/// </summary>
		public WaitForSeconds (float seconds){
		}
	}
}
