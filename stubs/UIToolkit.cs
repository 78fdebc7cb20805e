// Stand-in for the sprite UI library (UIToolkit, UISprite, UIButton, UIText, UITextInstance, ...): it
// draws nothing, keeps each sprite's and text's state (file or text, hidden, the position asked for,
// size, alpha, animation) and lets a host touch a button.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIToolkit : MonoBehaviour
{
    public readonly List<UISprite> sprites = new List<UISprite>();
    public readonly List<UITextInstance> texts = new List<UITextInstance>();

    /// <summary>
    /// x, y and depth are ignored here, whereas the real toolkit places the sprite at them.
    /// </summary>
    public UISprite addSprite(string file, int x, int y, int depth, bool originInCenter = false)
    {
        UISprite sprite = new UISprite { file = file, centered = originInCenter };
        sprites.Add(sprite);
        return sprite;
    }
}

/// <summary>What sprites and texts share: shown or hidden, where they were asked to stand, alpha.</summary>
public class UIObject
{
    public bool hidden;
    public string position = "";
    public float alpha = 1;

    public void positionFromCenter(float top, float left) { position = "center " + top + " " + left; }
    public void positionFromTopLeft(float top, float left) { position = "top left " + top + " " + left; }
    public void positionFromTopRight(float top, float right) { position = "top right " + top + " " + right; }
    public void positionFromBottomLeft(float bottom, float left) { position = "bottom left " + bottom + " " + left; }
    public void positionFromBottomRight(float bottom, float right) { position = "bottom right " + bottom + " " + right; }
    public void positionCenter() { position = "center"; }

    /// <summary>
    /// Alpha jumps to target at once, with duration and ease ignored, where the real toolkit fades
    /// over the duration.
    /// </summary>
    public void alphaTo(float duration, float target, Func<float, float> ease) { alpha = target; }
}

public class UISprite : UIObject
{
    public string file;
    public bool centered;
    public float width, height;
    public string animation;
    private readonly Dictionary<string, UISpriteAnimation> animations = new Dictionary<string, UISpriteAnimation>();

    public void centerize() { centered = true; }
    public void setSize(float width, float height) { this.width = width; this.height = height; }

    public UISpriteAnimation addSpriteAnimation(string name, float frameTime, params string[] files)
    {
        return animations[name] = new UISpriteAnimation { name = name, frameTime = frameTime, files = files };
    }

    /// <summary>
    /// Only records the name: no frames advance and loopCount is ignored, unlike the real toolkit,
    /// which plays the frames.
    /// </summary>
    public void playSpriteAnimation(string name, int loopCount) { animation = animations[name].name; }
}

public class UISpriteAnimation
{
    public string name;
    public float frameTime;
    public string[] files;
}

public class UIButton : UISprite
{
    public string highlightedFile;
    public UIEdgeOffsets highlightedTouchOffsets;
    public AudioClip touchDownSound;
    public event Action<UIButton> onTouchUpInside;

    public static UIButton create(UIToolkit manager, string file, string highlightedFile, int x, int y, int depth)
    {
        UIButton button = new UIButton { file = file, highlightedFile = highlightedFile };
        manager.sprites.Add(button);
        return button;
    }

    /// <summary>A finger lifted inside the button; a hidden button takes no touch.</summary>
    public void touch()
    {
        if (!hidden && onTouchUpInside != null)
            onTouchUpInside(this);
    }
}

public struct UIEdgeOffsets
{
    public int top, left, bottom, right;
    public UIEdgeOffsets(int offset) { top = left = bottom = right = offset; }
}

public enum UITextAlignMode { Center }
public enum UITextVerticalAlignMode { Top, Middle }

public class UIText
{
    private readonly UIToolkit manager;

    public UIText(UIToolkit manager, string font, string texture) { this.manager = manager; }

    public UITextInstance addTextInstance(string text, float x, float y, float scale, int depth, Color color, UITextAlignMode alignMode, UITextVerticalAlignMode verticalAlignMode)
    {
        UITextInstance instance = new UITextInstance { text = text };
        manager.texts.Add(instance);
        return instance;
    }
}

public class UITextInstance : UIObject
{
    public string text;

    public void clear() { text = ""; }
}

public static class Easing
{
    public static class Linear
    {
        public static float easeIn(float t) { return t; }
    }
}
