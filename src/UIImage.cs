/*
 * Shows a sprite or texture on the sibling Image, loaded through SpriteCache by folder and name.
 * Setting SpriteName or TextureName first shows a shared 1×1 transparent sprite, then builds the
 * path imagePath/imageName and applies the loaded sprite when the callback arrives. isDestroy, set
 * in OnDestroy, makes every later callback and SetSprite call do nothing.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Game.Core;
using Game.Util;

/// <summary>
/// SLua.CustomLuaClass
/// </summary>
[SLua.CustomLuaClass]
public class UIImage : MonoBehaviour
{ 
    public enum ImageType
    {
        Sprite,
        Texture,
        Unset
    }

    public ImageType imageType = ImageType.Unset;
    private static readonly string split = "/";

    public bool disableSetNull;
    public bool AwakeSet;
    public string imageName;
    public string imagePath;
    public string imagePackagePath;
    private Image image;
    /// <summary>
    /// Created once and shared by all instances as the placeholder while a load is pending.
    /// </summary>
    private static Sprite sharedTransparentSprite;
    private bool isDestroy;


    private void Awake()
    {
        isDestroy = false;
        CreateDefault();
		// With AwakeSet the inspector name is applied at startup, using the part before the first
		// '.', so "icon.png" loads "icon".
		if (!AwakeSet || imageName == null || string.IsNullOrEmpty(imageName))
		{
			return;
		}
        string[] nameList = imageName.Split(new char[]{'.'});
        if(nameList.Length <= 0)
        {
            return;
        }
        SetDefaultSprite();
        if (imageType == ImageType.Sprite)
        {
            SpriteName = nameList[0];
        }
        else if(imageType == ImageType.Texture)
        {
            TextureName = nameList[0];
        }
    }

    private void OnDisable()
    {
        // With disableSetNull, disabling clears the sprite so the Image holds no reference to it.
        if (disableSetNull)
        {
            SetSprite(null);
        }
    }

    private void OnDestroy()
    {
        isDestroy = true;
        SetSprite(null);
    }

    void CreateDefault()
    {
        if (null == sharedTransparentSprite)
        {
           Texture2D texture = new Texture2D(1, 1, TextureFormat.ARGB32, false);
           texture.name = "Transparent";
           texture.SetPixel(0, 0, Color.clear);
           texture.Apply();

           sharedTransparentSprite = Sprite.Create(texture, new Rect(0f, 0f, 1f, 1f), Vector2.one * 0.5f);
           sharedTransparentSprite.name = "Test";
        }
    }

    public string SpriteName
    {
        get
        {
            return imageName;
        }
        set
        {
            SetDefaultSprite();
            imageName = value;
            GetSprite(0);
        }
    }
   
    public string TextureName
    {
        get
        {
            return imageName;
        }
        set
        {
            SetDefaultSprite();
            imageName = value;
            GetSprite(1);
        }
    }

    void SetDefaultSprite()
    {
        if(isDestroy)
        {
            return;
        }
        if(sharedTransparentSprite == null)
        {
            CreateDefault();
        }
        if (image == null)
        {
            image = GetComponent<Image>();
        }
        SetSprite(sharedTransparentSprite);
    }

    private void GetSprite(int _type)
    {
		if(image == null)
		{
			image = GetComponent<Image>();
		}
		if (image == null)
		{
			return;
		}

        // Example: imagePath "ui/icons" and imageName "sword" give the cache key
        // "ui/icons/sword.png"; sprites come from the bundle at imagePackagePath, textures from
        // "ui/icons/sword.jpg".
        StringBuilder builder = SharedStringBuilder.GetSharedBuilder();
        builder.Length = 0;
        builder.Append(imagePath);
        builder.Append(split);
        builder.Append(imageName);

        if (_type == 0)
        {
            SpriteCache.Load(builder.ToString(), imagePackagePath, LoadSpriteOkCallback);
        }
        else if(_type == 1)
        {
            SpriteCache.Load(builder.ToString(), builder.ToString() + ".jpg", LoadSpriteOkCallback, 1);
        }
        else
        {
            SetSprite(null);
        }
        
    }

    void SetSprite(Sprite sprite)
    {
        if (isDestroy)
        {
            return;
        }
        if (image == null)
        {
            image = GetComponent<Image>();
        }
        if (image != null)
        {
            image.sprite = sprite;
        }
    }

    public void LoadSpriteOkCallback(Sprite sprite)
    {
        if(isDestroy)
        {
            return;
        }

        // A null sprite from a failed load clears the Image rather than leaving the transparent
        // placeholder.
        if (null == sprite)
        {
            SetSprite(null);
            return;
        }

        SetSprite(sprite);
    }
}
