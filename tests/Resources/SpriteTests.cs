/*
 * Checks that UIImage components fill their Image with sprites loaded by name from an atlas
 * bundle. It then checks that destroying the pools keeps only the sprites marked persistent.
 */
using Game.Core;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpriteTests : ResourceTest
{
    /// <summary>
    /// Setting SpriteName starts the load, and the Image's sprite arrives on later frames.
    /// </summary>
    private static Image Show(string name)
    {
        GameObject go = new GameObject(name);
        Image image = go.AddComponent<Image>();
        UIImage ui = go.AddComponent<UIImage>();
        ui.imagePath = "ui/icons";
        ui.imagePackagePath = "ui/atlas";
        ui.SpriteName = name;
        return image;
    }

    [Fact]
    public void ShowsSpritesByNameAndKeepsOnlyKeepAliveOnesOverARelease()
    {
        Manifest();
        AssetBundleManager manager = ReadyManager();
        StartPools();
        Bundle("ui/atlas", "gold.png", "silver.png");

        Image gold = Show("gold"), silver = Show("silver");
        RunUntil(() => gold.sprite.name == "gold" && silver.sprite.name == "silver");
        Sprite goldSprite = gold.sprite, silverSprite = silver.sprite;
        // Both images still use their sprites while the cleanup timer ticks for six seconds.
        RunSeconds(6f, manager.UpdateCleanupTimer);

        // Lua marks the sprite to keep (ObjectCreator.SetUiSpritePersistent); a scene change
        // releases the pools and with them the other sprites.
        PoolRouter.SetUiSpritePersistent("ui/icons/gold", true);
        EffectManager.DestroyPools();
        Assert.True(goldSprite != null);
        // The unmarked sprite is destroyed, and Unity's == then reports it as null.
        Assert.True(silverSprite == null);
        // A new image gets the kept instance instead of a reloaded one.
        Assert.Same(goldSprite, Show("gold").sprite);

        PoolRouter.SetUiSpritePersistent("ui/icons/gold", false);
        // Clearing the mark and releasing leaves the shared sprite cache without this test's
        // sprite.
        SpriteCache.ReleaseUnused();
    }
}
