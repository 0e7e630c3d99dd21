/*
 * Checks three helpers on their own: the asset manager's texture loading from StreamingAssets and
 * its cache, the ShrinkOff timed scale-down, and the TestingRotateAround spin of a named object.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LibraryTests
{
    [Fact]
    public void AssetManagerLoadsAPngsSizeOnceAndThenFromTheCache()
    {
        Directory.CreateDirectory("StreamingAssets");
        byte[] header = { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 1, 44, 0, 0, 0, 200 };
        File.WriteAllBytes(Path.Combine("StreamingAssets", "panel.png"), header);
        Game.Fresh();
        Image image = new GameObject("image").AddComponent<Image>();
        SpriteRenderer sprite = new GameObject("sprite").AddComponent<SpriteRenderer>();

        // The first load reads the file. Deleting the file before the sprite and material loads
        // shows those two reuse the cached texture, and Assert.Same confirms this by identity.
        SSAsssetManager.instance.LoadTextureForImage(image, "panel.png");
        File.Delete(Path.Combine("StreamingAssets", "panel.png"));
        SSAsssetManager.instance.LoadTextureForSprite(sprite, "panel.png");
        SSAsssetManager.instance.LoadTextureForMaterial(sprite.material, "panel.png");

        Assert.Equal(300, image.sprite.texture.width);
        Assert.Equal(200, image.sprite.rect.height);
        Assert.Same(image.sprite.texture, sprite.sprite.texture);
        Assert.Same(image.sprite.texture, sprite.material.mainTexture);
        // A name that was never loaded and is absent on disk is not served from the cache and
        // throws.
        Assert.Throws<FileNotFoundException>(() => SSAsssetManager.instance.LoadTextureForImage(image, "missing.png"));
    }

    [Fact]
    public void ShrinkOffWaitsThreeSecondsThenShrinksToZero()
    {
        Game.Fresh();
        Transform shrinking = new GameObject("shrinking").AddComponent<ShrinkOff>().transform;
        // At 2.95 seconds the scale is still untouched; by 3.5 seconds it has reached zero on x
        // and z.
        Game.Do("wait 2.95");
        Assert.Equal(1f, shrinking.localScale.x);
        Game.Do("wait 0.55");
        Assert.Equal(0f, shrinking.localScale.x);
        Assert.Equal(0f, shrinking.localScale.z);
    }

    [Fact]
    public void RotateAroundTurnsTheLogoOnceAboutUpInOneSecond()
    {
        Game.Fresh();
        // The logo is created before the tester is added. Halfway through the one-second turn its
        // y angle is near 180, and at the end it is 360.
        Transform logo = new GameObject("LeanTweenLogo").transform;
        new GameObject("tester").AddComponent<TestingRotateAround>();
        Game.Do("wait 0.5");
        Assert.InRange(logo.eulerAngles.y, 170f, 190f);
        Game.Do("wait 0.5");
        Assert.Equal(360f, logo.eulerAngles.y);
        Assert.Equal(0f, logo.eulerAngles.x);
    }
}
