// A plain stand-in for 2D Toolkit's sprites and texts: nothing is drawn, each part keeps what the scripts
// set on it (the sprite's name, the playing clip, the text) for the screen to show.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1, 1);
	public string spriteName;
	public void SetSprite(string name) { spriteName = name; }
}
public class tk2dSprite : tk2dBaseSprite { }
public class tk2dSlicedSprite : tk2dBaseSprite { }

public class tk2dSpriteAnimator : MonoBehaviour
{
	public string playing;
	public void Play(string clip) { playing = clip; }
	public void Stop() { playing = null; }
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dSpriteCollectionData : MonoBehaviour { }
