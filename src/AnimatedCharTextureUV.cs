/*
 * Picks the kayak texture from the saved choice on start and provides aniSprite, which
 * AccelerometerMover calls every frame to show one cell of a sprite sheet on both the main and
 * bump map textures.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimatedCharTextureUV
	: MonoBehaviour
{
    public float kayakColour;
    public Texture2D kayak1;
    public Texture2D kayak2;
    public Texture2D kayak3;

	// Use this for initialization
    public virtual void Start()
    {
        // GetInt returns 0 for a missing key, which, like any value other than 1 or 2, selects
        // kayak3.
        kayakColour = PlayerPrefs.GetInt("kayak");

        if (kayakColour == 1)
            gameObject.renderer.material.mainTexture = kayak1;
        else if (kayakColour == 2)
            gameObject.renderer.material.mainTexture = kayak2;
        else
            gameObject.renderer.material.mainTexture = kayak3;
    }
	
	/// <summary>
	/// The cell index comes from Time.time, and rows are counted from the top of the sheet. Example
	/// with a 10 by 4 sheet, rowFrameStart 2 and index 3: size (0.1, 0.25), U 3, V 0, offset (0.3,
	/// 0.25).
	/// </summary>
	public virtual void aniSprite (float columnSize, float rowSize, float colFrameStart, float rowFrameStart, int totalFrames, int framesPerSecond)
	{
        int index = (int)(Time.time * framesPerSecond);
        index = index % totalFrames;
        Vector2 size = new Vector2 (1 / columnSize, 1 / rowSize);
        float U = index % columnSize;
        float V = Mathf.Floor(index / columnSize);
        Vector2 offset = new Vector2 ((U + colFrameStart) * size.x, 1 - size.y - (V + rowFrameStart) * size.y);
        renderer.material.mainTextureOffset = offset;
        renderer.material.mainTextureScale = size;
        renderer.material.SetTextureOffset("_BumpMap", offset);
        renderer.material.SetTextureScale("_BumpMap", size);
	}

	public virtual void Main ()
	{
	}
	
}
