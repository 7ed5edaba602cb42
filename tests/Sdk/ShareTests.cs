/*
 * Tests ShareManager from C# and from Lua. SdkData builds a fresh manager and the share prefab,
 * ConfigData starts Lua, and PlayerLoop steps frames so startup can finish. One test encodes the
 * same text with ZXing under matching options and compares the QR texture pixel by pixel, then
 * checks its cache. The others check that sharing returns false before startup, that success and
 * failure answers reach a Lua handler, and that a prefab without the SDK leaves sharing
 * unavailable.
 */
using System.Collections.Generic;
using cn.sharesdk.unity3d;
using Game.Core;
using LitJson;
using UnityEngine;
using Xunit;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using ZXing.QrCode.Internal;
using S = Localization.StringTable;

public class ShareTests
{
    [Fact]
    public void AQrTextureFollowsTheMatrixOfItsTextAndIsCachedUntilCleared()
    {
        ConfigData.Fresh();
        ShareManager share = SdkData.FreshShare();
        share.Initialize();
        // A second Initialize starts over with the same options.
        share.Initialize();
        PlayerLoop.Run(2);

        Texture2D texture = share.CreateQrTexture("some text");

        // These options must match the ones CreateQrTexture uses (256 by 256, no margin, error
        // correction H, a charset from StringTable), or the matrices differ.
        Dictionary<EncodeHintType, object> options = new Dictionary<EncodeHintType, object>
        {
            { EncodeHintType.WIDTH, 256 }, { EncodeHintType.HEIGHT, 256 }, { EncodeHintType.MARGIN, 0 },
            { EncodeHintType.PURE_BARCODE, false }, { EncodeHintType.CHARACTER_SET, S.GetString909() },
            { EncodeHintType.DISABLE_ECI, false }, { EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.H },
        };
        BitMatrix matrix = new QRCodeWriter().encode("some text", BarcodeFormat.QR_CODE, 256, 256, options);
        // Left and top end up at the first column and row holding a dark module. The texture crops
        // that blank edge and adds an 8-pixel border on each side, so with left = 24 the width is
        // 256 - 2 * 16 = 224.
        int left = 0, top = 0;
        while (!Column(matrix, left)) left++;
        while (!Row(matrix, top)) top++;
        Assert.Equal(256 - 2 * (left - 8), texture.width);
        Assert.Equal(256 - 2 * (top - 8), texture.height);
        for (int x = 0; x < texture.width; x++)
        {
            for (int y = 0; y < texture.height; y++)
            {
                bool border = x < 8 || y < 8 || x >= texture.width - 8 || y >= texture.height - 8;
                // Texture y runs bottom-up while matrix rows run top-down, hence the flip with 255
                // - row.
                bool dark = !border && matrix[x - 8 + left, 255 - (y - 8 + top)];
                Assert.Equal(dark, texture.GetPixel(x, y).r < 0.5f);
            }
        }

        // The same text returns the cached texture, and the sprite is built on that texture.
        Assert.Same(texture, share.CreateQrTexture("some text"));
        Assert.Same(texture, share.CreateQrSprite("some text").texture);
        share.ClearQrCache();
        Texture2D again = share.CreateQrTexture("some text");
        Assert.NotNull(again);
        Assert.NotSame(texture, again);
    }

    [Fact]
    public void LuaSharesThroughTheSdkOnceReadyAndGetsTheAnswer()
    {
        ConfigData.Fresh();
        SdkData.SharePrefab();
        ShareManager share = SdkData.FreshShare();
        SLua.LuaState lua = ConfigData.StartLua();
        lua.doString(
            "answers = {} " +
            "local m = ScriptMain.SnsShareManager.Instance " +
            "m.OnShareResultEvent = function(id, state, platform, result) answers[#answers + 1] = { id, state, platform, result } end");
        const string Share = "return ScriptMain.SnsShareManager.Instance:ShowShareContentEditorWeChat('text', 'title', 'url', '')";

        // Before Startup and Initialize, the share call returns false.
        Assert.Equal(false, lua.doString(Share));
        lua.doString("ScriptMain.SnsShareManager.Instance:Startup() ScriptMain.SnsShareManager.Instance:Initialize()");
        PlayerLoop.Run(3);
        // SetResponseState picks the answer the SDK platform gives to the next share.
        SdkData.Platform(share).SetResponseState(ResponseState.Success);
        Assert.Equal(true, lua.doString(Share));
        SdkData.Platform(share).SetResponseState(ResponseState.Fail);
        lua.doString(Share);

        // The first answer carries id 1, state 1 and platform 22; its fourth value is JSON of what
        // was shared, including an image path under the streaming assets.
        Assert.Equal("1 1 22", lua.doString("return table.concat(answers[1], ' ', 1, 3)"));
        JsonData shared = JsonMapper.ToObject((string)lua.doString("return answers[1][4]"));
        Assert.Equal(new[] { "text", "title", "url", Application.streamingAssetsPath + S.GetString907() },
            new[] { (string)shared["text"], (string)shared["title"], (string)shared["url"], (string)shared["imagePath"] });
        Assert.Equal("2 2 22", lua.doString("return table.concat(answers[2], ' ', 1, 3)"));
        // The failure answer's text starts with a StringTable message.
        Assert.StartsWith(S.GetString923(), (string)lua.doString("return answers[2][4]"));

        // Started again, with the share prefab already loaded, sharing is ready again.
        lua.doString("ScriptMain.SnsShareManager.Instance:Startup() ScriptMain.SnsShareManager.Instance:Initialize()");
        PlayerLoop.Run(3);
        Assert.Equal(true, lua.doString(Share));
    }

    [Fact]
    public void APrefabWithoutTheSdkLeavesSharingOff()
    {
        ConfigData.Fresh();
        SdkData.SharePrefab(false);
        ShareManager share = SdkData.FreshShare();
        share.Initialize();
        share.Authorize();

        List<string> errors = ConfigData.Errors(() => PlayerLoop.Run(3));

        // Exactly one error is logged. The platform then reports ready while the status stays
        // Initializing, and a share returns false.
        Assert.Equal(new[] { S.GetString918() }, errors);
        Assert.True(share.IsPlatformReady());
        Assert.Equal(ShareManager.ShareStatus.Initializing, share.GetStatus());
        Assert.False(share.ShareWithPlatformList("text", "title", "url", ""));
    }

    /// <summary>
    /// Column and Row report whether a column or a row of the matrix holds any dark module.
    /// </summary>
    private static bool Column(BitMatrix matrix, int x)
    {
        for (int y = 0; y < matrix.Height; y++) if (matrix[x, y]) return true;
        return false;
    }

    private static bool Row(BitMatrix matrix, int y)
    {
        for (int x = 0; x < matrix.Width; x++) if (matrix[x, y]) return true;
        return false;
    }
}
