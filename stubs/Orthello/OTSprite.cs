// Stand-in for the Orthello 2D framework's sprites, written from the game's calls: nothing is drawn,
// the frame, tint, alpha and text are kept for whoever reads them.
using UnityEngine;

public class OTSprite : OTObject
{
	public int frameIndex;
	public string frameName = string.Empty;
	public Color tintColor = Color.white;
	public float alpha = 1f;
}

public class OTTextSprite : OTSprite
{
	public string text = string.Empty;
}
