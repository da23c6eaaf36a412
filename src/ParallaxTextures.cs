using UnityEngine;

/// <summary>
/// Scrolls its renderer's texture while canParallax is set.
/// </summary>
public class ParallaxTextures : Singleton<ParallaxTextures>
{
    public bool canParallax = true;
    public float speed = 0.1f;

    void Update()
    {
        if (canParallax)
        {
            Material material = gameObject.renderer.material;
            material.mainTextureOffset = new Vector2(material.mainTextureOffset.x + speed * Time.deltaTime, material.mainTextureOffset.y);
        }
    }
}
