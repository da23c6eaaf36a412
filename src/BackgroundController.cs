using UnityEngine;

/// <summary>
/// Puts the current background texture on the parallax background; the index wraps over the
/// textures.
/// </summary>
public class BackgroundController : Singleton<BackgroundController>
{
    public int currentBackgroundIndex;
    public Texture[] backgrounds;

    public void ChangeBackgrounds()
    {
        currentBackgroundIndex %= backgrounds.Length;
        Singleton<ParallaxTextures>.GetInstance().gameObject.renderer.material.mainTexture = backgrounds[currentBackgroundIndex];
    }
}
