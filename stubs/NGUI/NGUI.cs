// Stand-in for the NGUI widgets the game's scripts use (not NGUI's code): nothing is drawn. NGUI's
// OnClick and OnPress reach the scripts through the engine stand-in's input loop.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public string spriteName = "";
}

public class UIImageButton : MonoBehaviour { }
