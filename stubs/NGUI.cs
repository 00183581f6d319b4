// Stand-in for NGUI, in the global namespace as NGUI has it: only the members that the game's scripts call.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class TweenPosition : MonoBehaviour
{
	// set when the slide is played backwards
	public bool reversed;
	
	/// <summary>
	/// This only sets the flag, while NGUI's own PlayReverse also moves the object back.
	/// </summary>
	public void  PlayReverse (){
		reversed = true;
	}
}
