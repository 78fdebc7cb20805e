/*
 * Cycles a material through a grid of frames, by default 24 across and one down at 10 frames per
 * second. It sets offset and scale on _MainTex every frame and keeps the renderer switched on.
 */
using System;
using UnityEngine;

[Serializable]
public class AnimatedTextureUV
	: MonoBehaviour
{
    public int uvAnimationTileX = 24;
    public int uvAnimationTileY = 1;
    public float framesPerSecond = 10.0f;

	// Update is called once per frame
	public virtual void Update ()
	{
        renderer.enabled = true;
        int index = (int)(Time.time * framesPerSecond);
        // Example: at 3.05 seconds index 30 wraps to 6, giving offset (0.25, 0).
        index = index % (uvAnimationTileX * uvAnimationTileY);
        Vector2 size = new Vector2 (1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
        int uIndex = index % uvAnimationTileX;
        int vIndex = index / uvAnimationTileX;
        Vector2 offset = new Vector2 (uIndex * size.x, 1 - size.y - vIndex * size.y);
        renderer.material.SetTextureOffset ("_MainTex", offset);
        renderer.material.SetTextureScale ("_MainTex", size);
	}

	public virtual void Main ()
	{
	}
	
}
