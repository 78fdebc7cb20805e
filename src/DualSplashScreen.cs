/*
 * Shows two splash images in turn on a GUITexture, fading each in and out through its alpha, then
 * loads the scene named by loadMenu. The screen flags, together with a comparison of the current
 * texture against texture2, track which of the four fades is running. The alpha reached is written
 * back to the texture at the end of every Update.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof( GUITexture ))]
public class DualSplashScreen
	: MonoBehaviour
{

    private GUITexture loadTexture;
    private bool screen1 = true;
    private bool screen2;
    private bool screen3;
    private bool menuLoaded;
    public string loadMenu;

    public Texture2D texture2;

    private float textureAlpha = 0.0f;

	// Use this for initialization
	public virtual void Start ()
	{
        loadTexture = (GUITexture)GetComponent(typeof(GUITexture));
        //Here in the script you can see we are setting the position of the GUI Texture by scripting. 
        int xPos = Screen.width / 2;

        // Inset x becomes half the screen width and y minus half the screen height.
        var inset = loadTexture.pixelInset;
		inset.x = xPos;
		loadTexture.pixelInset = inset;
		
	    //Y
		int yPos = Screen.height / 2 * - 1; 

        inset = loadTexture.pixelInset;
        inset.y = yPos;
        loadTexture.pixelInset = inset;
		
	}
	
	// Update is called once per frame

	public virtual void Update ()
	{
        ///This section is the one that handles the Fade IN and OUT of the Splash Screen.
        if (textureAlpha < 1.0f && screen1 == true && screen2 == false)
        {
            // Alpha moves 0.01 per frame, not per second, so each fade lasts about 100 frames
            // whatever the frame rate.
            textureAlpha += 0.01f;
        }
        else
        {
            screen1 = false;

            // The texture check stops this first fade-out from running again once the second image
            // is showing.
            if (textureAlpha > 0.0f && screen1 == false && screen2 == false && loadTexture.texture != texture2)
            {
                textureAlpha -= 0.01f;
            }
            else
            {
                screen2 = true;
                loadTexture.texture = texture2;

                // With no second image, the menu loads right after the first fade-out.
                if (texture2 == null)
                {
                    menuLoaded = true;
                    Application.LoadLevel(loadMenu);
                }
               

                if (textureAlpha < 1.0f && screen3 == false && loadTexture.texture == texture2)
                {
                    textureAlpha += 0.01f;
                }
                else
                {
                    // Once set, later frames skip the fade-in and go straight to the final
                    // fade-out.
                    screen3 = true;

                    if (textureAlpha > 0.0f && loadTexture.texture == texture2)
                    {
                        textureAlpha -= 0.01f;
                    }
                    else
                    {
                        menuLoaded = true;
                        Application.LoadLevel(loadMenu);
                    }
                }
            }
        }


			
		var color = loadTexture.color;
		color.a = textureAlpha; 
		loadTexture.color = color;
	}
	
	public virtual void Main ()
	{
	}
	
}
