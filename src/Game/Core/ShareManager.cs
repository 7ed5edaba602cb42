/*
 * Wraps the ShareSDK component for the Lua side: it loads the component, passes its response
 * events to Lua-facing delegates, opens share dialogs and builds QR code textures. Initialize
 * resets the status flags, fills the ZXing encode options and starts the CreateModule coroutine
 * with two paths to one file. Authorize then loads a prefab, and SetSharePlatform connects that
 * prefab's ShareSDK component to the five private handlers before marking the status Ready. The
 * share methods check CanShareNow, fill ShareContent objects and hand them to the component.
 * Results arrive later through the handlers, which pass state, platform and a result string to the
 * public callbacks. CreateQrTexture encodes text, trims the encoder's padding, adds a fixed border
 * and caches the result by text for CreateQrSprite.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using ZXing;
using ZXing.Common;
using ZXing.QrCode;
using ZXing.QrCode.Internal;
using cn.sharesdk.unity3d;
using Callbacks;
using Localization;


namespace Game.Core
{
	/// <summary>
	/// 分享代理类
	/// </summary>
	[SLua.CustomLuaClass]
	public partial class ShareManager
	{
		/// <summary>
		/// 分享响应回调
		/// </summary>
		public delegate void ShareResponseHandler(int handlerId, int state, int platform, string result);

		/// <summary>
		/// 分享状态
		/// </summary>
		[SLua.CustomLuaClass]
		public enum ShareStatus
		{
			/// <summary>
			/// 未初始化
			/// </summary>
			Uninitialized = 0,

			/// <summary>
			/// 初始化
			/// </summary>
			Initializing,

			/// <summary>
			/// 可用
			/// </summary>
			Ready,
		}

		#region 成员变量(外部委托)
		/// <summary>
		/// 授权回调代理
		/// </summary>
		public ShareResponseHandler AuthCallback;

		/// <summary>
		/// 分享回调代理
		/// </summary>
		public ShareResponseHandler ShareCallback;

		/// <summary>
		/// 获取用户信息回调代理
		/// </summary>
		public ShareResponseHandler ShowUserCallback;

		/// <summary>
		/// 获取好友列表回调代理
		/// </summary>
		public ShareResponseHandler GetFriendsCallback;

		/// <summary>
		/// 关注好友回调代理
		/// </summary>
		public ShareResponseHandler FollowFriendCallback;
		#endregion

		#region 私有成员变量
		/// <summary>
		/// 单例
		/// </summary>
		private static ShareManager _ins = null;

		/// <summary>
		/// 分享平台代理
		/// </summary>
		private ShareSDK _sharePlatform = null;

		/// <summary>
		/// 分享状态
		/// </summary>
		private ShareStatus _shareStatus = ShareStatus.Uninitialized;

		/// <summary>
		/// 平台是否可用
		/// </summary>
		private bool _platformEnable = false;

		/// <summary>
		/// 是否显示图标
		/// </summary>
		private bool _logoEnable = false;

		/// <summary>
		/// 临时数据路径
		/// </summary>
		private string _sTempPath = string.Empty;

		/// <summary>
		/// 二维码字符
		/// </summary>
		private string _qrStr = string.Empty;

		/// <summary>
		/// 二维码宽度
		/// </summary>
		private readonly int _qrWidth = 256;

		/// <summary>
		/// 二维码高度
		/// </summary>
		private readonly int _qrHeight = 256;

		/// <summary>
		/// 空白边距
		/// </summary>
		private readonly int _qrMargin = 8;

		/// <summary>
		/// 二维码贴图
		/// </summary>
		private Texture2D _qrTexture = null;

		/// <summary>
		/// 二维码图标
		/// </summary>
		private Texture2D _qrIcon = null;

		/// <summary>
		/// 二维码精灵
		/// </summary>
		private Sprite _qrSprite = null;

		/// <summary>
		/// 二维码编码选项
		/// </summary>
		private Dictionary<EncodeHintType, object> _qrOptions = new Dictionary<EncodeHintType, object>();

		/// <summary>
		/// File name appended to both the streaming assets path and the persistent data path in
		/// Initialize; the chosen result becomes the default share image path.
		/// </summary>
		private readonly string _sdkFileName = StringTable.GetString907();
		#endregion

		#region 构造函数和析构函数
		/// <summary>
		/// 构造函数
		/// </summary>
		private ShareManager()
		{
		}

		/// <summary>
		/// 析构函数
		/// </summary>
		~ShareManager()
		{
		}
		#endregion

		#region 成员方法(外部访问)
		/// <summary>
		/// 初始化
		/// </summary>
		public void Initialize()
		{
			// Initialize can run again: these flags return to their starting values, while
			// _sharePlatform and any cached QR code and text are left as they are.
			this._shareStatus = ShareStatus.Uninitialized;
			this._platformEnable = false;
			this._logoEnable = false;

			// 创建二维码图像
			this._qrIcon = new Texture2D(1, 1);
			// The icon starts as a 1x1 texture; CreateQrTexture samples it bilinearly over the
			// centre square, and only when IsLogoShown is true.
			this._qrIcon.name = StringTable.GetString908();

			// 编码选项
			this._qrOptions.Clear();
			// The Clear above matters because Dictionary.Add throws on an existing key, so a
			// second Initialize would fail here without it.
			this._qrOptions.Add(EncodeHintType.WIDTH, this._qrWidth);
			this._qrOptions.Add(EncodeHintType.HEIGHT, this._qrHeight);
			// A zero margin asks the writer for no quiet zone, but it still scales the modules by
			// a whole factor and centres them in 256 by 256, so CreateQrTexture scans for the
			// first dark column and row to measure the leftover padding.
			this._qrOptions.Add(EncodeHintType.MARGIN, 0);
			this._qrOptions.Add(EncodeHintType.PURE_BARCODE, false);
			this._qrOptions.Add(EncodeHintType.CHARACTER_SET, StringTable.GetString909());
			this._qrOptions.Add(EncodeHintType.DISABLE_ECI, false);
			// CreateQrTexture reads this entry back when the logo is shown, and GetRatio turns
			// level H into 0.25, the share of each side covered by the icon.
			this._qrOptions.Add(EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.H);

			// 分享临时文件
			string inPath = Application.streamingAssetsPath + this._sdkFileName;
			string outPath = Application.persistentDataPath + this._sdkFileName;
			// On Android the persistent data copy becomes the default image path; elsewhere the
			// file is read straight from streaming assets.
			this._sTempPath = (Application.platform == RuntimePlatform.Android) ? outPath : inPath;

			// Starts CreateModule as a coroutine on GameMain.Instance, passing both the source and
			// the destination path.
			GameMain.Instance.StartCoroutine(this.CreateModule(inPath, outPath));

			return;
		}

		/// <summary>
		/// 开启分享平台
		/// </summary>
		public void Authorize()
		{
			if(this.CanShare() == false)
			{
				Debug.Log(StringTable.GetString910());
				return;
			}

			// Only a call made from Uninitialized starts a load; calls made while Initializing or
			// Ready return without logging.
			if(this._shareStatus != ShareStatus.Uninitialized)
			{
				return;
			}

			// Status is set before LoadAsset is started; SetSharePlatform rejects any callback that
			// does not see Initializing, and a cached prefab calls back inside LoadAsset itself.
			this._shareStatus = ShareStatus.Initializing;
			// The prefab name comes from StringTable, and SetSharePlatform receives the loaded
			// object.
			EffectManager.GetGeneralEffects().LoadAsset<GameObject>(StringTable.GetString911(), new AssetLoadCallback(this.SetSharePlatform), null);

			// 打印日志
			Debug.Log(StringTable.GetString912());

			return;
		}

		/// <summary>
		/// 关闭分享精灵
		/// </summary>
		public void ClearQrCache()
		{
			// The cached text goes with the references, so a later call with the same text builds
			// a new code.
			this._qrSprite = null;
			this._qrTexture = null;
			this._qrStr = string.Empty;
		}

		/// <summary>
		/// 分享二维码(Lua调用)
		/// </summary>
		/// <param name="text">编码文本</param>
		/// <returns>二维码</returns>
		public Texture2D CreateQrTexture(string text)
		{
			// 编码缓存
			if(text == this._qrStr)
			{
				// A repeat of the last encoded text returns the cached texture without encoding.
				// Before any build and after ClearQrCache the cached text is empty and the texture
				// is null, so an empty text returns null here.
				return this._qrTexture;
			}

			// 二维码写入
			var writer = new QRCodeWriter();

			// 创建图像
			var qrMatrix = writer.encode(text, BarcodeFormat.QR_CODE, this._qrWidth, this._qrHeight, this._qrOptions);

			// 二维码范围
			int xLeft = 0;
			// Scans columns from the left, and within each column the rows in order; the first
			// column above zero that holds a dark module ends the scan, and its index is the
			// padding width.
			for(int x = 0; x < qrMatrix.Width; ++x)
			{
				for(int y = 0; y < qrMatrix.Height; ++y)
				{
					if(qrMatrix[x, y] == false)
					{
						continue;
					}

					xLeft = x;
					break;
				}

				if(xLeft > 0)
				{
					break;
				}
			}

			int yBottom = 0;
			// Same scan by rows: the first row above zero that holds a dark module gives the
			// padding height at the top of the matrix.
			for(int y = 0; y < qrMatrix.Height; ++y)
			{
				for(int x = 0; x < qrMatrix.Width; ++x)
				{
					if(qrMatrix[x, y] == false)
					{
						continue;
					}

					yBottom = y;
					break;
				}

				if(yBottom > 0)
				{
					break;
				}
			}

			// 创建二维码
			int xMargin = (xLeft - this._qrMargin) * 2;
			int yMargin = (yBottom - this._qrMargin) * 2;
			// Padding is cut from both sides and the 8-pixel border is added back on each. With
			// xLeft 20, xMargin is (20 - 8) * 2 = 24, so the texture is 256 - 24 = 232 wide: 216
			// for the code plus 8 on each side.
			this._qrTexture = new Texture2D(this._qrWidth - xMargin, this._qrHeight - yMargin, TextureFormat.RGBA32, false, false);
			this._qrTexture.name = StringTable.GetString913();
			// The sprite covers the whole texture with a centred pivot and is replaced together
			// with it, so CreateQrSprite hands out the sprite built from the current texture.
			this._qrSprite = Sprite.Create(this._qrTexture, new Rect(0f, 0f, this._qrTexture.width, this._qrTexture.height), Vector2.one * 0.5f);
			this._qrSprite.name = StringTable.GetString914();

			// 创建颜色
			Color botColor = Color.black;
			// The same light colour fills both the border and the light modules, so the border and
			// the code background match.
			Color topColor = new Color32(243, 234, 213, 255);

			// 构建二维码
			int qrLow = qrMatrix.Height - 1;
			int texWidth = this._qrTexture.width;
			int texHeight = this._qrTexture.height;
			// Pixels within 8 of any texture edge are border; the rest map back into the matrix.
			// Column xWidth - 8 + xLeft means xWidth 8 reads column xLeft. Texture rows count up
			// from the bottom while matrix rows count down from the top, so the row is flipped
			// with qrLow: yHeight 8 with yBottom 20 reads row qrLow - 20.
			for(int xWidth = 0; xWidth < texWidth; ++xWidth)
			{
				for(int yHeight = 0; yHeight < texHeight; ++yHeight)
				{
					if((xWidth < this._qrMargin) || (xWidth >= (texWidth - this._qrMargin)) || (yHeight < this._qrMargin) || (yHeight >= (texHeight - this._qrMargin)))
					{
						// 背景颜色
						this._qrTexture.SetPixel(xWidth, yHeight, topColor);
					}
					else
					{
						// 修正黑白位置
						bool isBlack = qrMatrix[(xWidth - this._qrMargin + xLeft), (qrLow - (yHeight - this._qrMargin + yBottom))];
						this._qrTexture.SetPixel(xWidth, yHeight, isBlack ? botColor : topColor);
					}
				}
			}

			// 添加图标
			if(this.IsLogoShown())
			{
				float qrRatio = this.GetRatio(this._qrOptions[EncodeHintType.ERROR_CORRECTION] as ErrorCorrectionLevel);
				// The icon square covers the GetRatio share of each side and is centred. With
				// ratio 0.25 and a 232-pixel texture it is 58 pixels wide and spans 87 up to 145.
				int iconWidth = (int)(texWidth * qrRatio);
				int iconHeight = (int)(texHeight * qrRatio);
				int leftXWidth = (texWidth - iconWidth) / 2;
				int leftYHeight = (texHeight - iconHeight) / 2;
				int rightXWidth = leftXWidth + iconWidth;
				int rightYHeight = leftYHeight + iconHeight;

				for(int xWidth = leftXWidth; xWidth < rightXWidth; ++xWidth)
				{
					for(int yHeight = leftYHeight; yHeight < rightYHeight; ++yHeight)
					{
						// Offsets are divided by the size minus one, so the first pixel samples
						// the icon at 0 and the last pixel samples it at 1.
						this._qrTexture.SetPixel(xWidth, yHeight, this._qrIcon.GetPixelBilinear((xWidth - leftXWidth) / (float)(iconWidth - 1), (yHeight - leftYHeight) / (float)(iconHeight - 1)));
					}
				}
			}

			// 应用贴图
			this._qrTexture.Apply();

			// 编码字符
			this._qrStr = text;

			return this._qrTexture;
		}

		/// <summary>
		/// 分享二维码(Lua调用)
		/// </summary>
		/// <param name="text">编码文本</param>
		/// <returns>二维码精灵</returns>
		public Sprite CreateQrSprite(string text)
		{
			// Builds or reuses the texture for this text; the sprite field was set in that same
			// build, so it wraps that texture.
			this.CreateQrTexture(text);
			return this._qrSprite;
		}

		/// <summary>
		/// 直接分享(Lua调用)
		/// </summary>
		/// <param name="content">分享内容文本</param>
		/// <param name="title">分享标题文本</param>
		/// <param name="url">分享网址地址</param>
		/// <param name="imgPath">分享图片路径</param>
		/// <returns>成功或者失败</returns>
		public bool ShareWithPlatformList(string content, string title, string url, string imgPath)
		{
			// 平台检查
			if(this.CanShareNow() == false)
			{
				// False means no dialog was opened. True only means the request went to ShareSDK;
				// the outcome comes later through ShareHandle and ShareCallback.
				return false;
			}

			// 图片路径
			if(string.IsNullOrEmpty(imgPath))
			{
				// An empty or null image path falls back to the default file chosen in Initialize.
				imgPath = this._sTempPath;
			}

			// 通用分享参数
			ShareContent normalContent = new ShareContent();
			normalContent.SetText(content);
			normalContent.SetTitle(title);
			normalContent.SetUrl(url);
			normalContent.SetImagePath(imgPath);
			// This is the content for platforms without a customised entry: an image share
			// carrying the text, title, URL and image.
			normalContent.SetShareType((int)ContentType.Image);

			// 新浪微博参数
			ShareContent weiboContent = new ShareContent();
			// Weibo gets the URL folded into its text and has no separate title or link field.
			weiboContent.SetText(content + url);
			weiboContent.SetImagePath(imgPath);
			weiboContent.SetShareType((int)ContentType.Image);
			normalContent.SetShareContentCustomize(PlatformType.SinaWeibo, weiboContent);

			// 微信好友参数，微信收藏和朋友圈使用相同参数
			ShareContent wechatContent = new ShareContent();
			// One webpage-type object holding only the URL and image is reused for WeChat,
			// WeChatMoments and WeChatFavorites.
			wechatContent.SetUrl(url);
			wechatContent.SetImagePath(imgPath);
			wechatContent.SetShareType((int)ContentType.Webpage);
			normalContent.SetShareContentCustomize(PlatformType.WeChat, wechatContent);
			normalContent.SetShareContentCustomize(PlatformType.WeChatFavorites, wechatContent);
			normalContent.SetShareContentCustomize(PlatformType.WeChatMoments, wechatContent);

			// 分享内容
			this._sharePlatform.ShowPlatformList(new PlatformType[] { PlatformType.SinaWeibo, PlatformType.WeChat, PlatformType.WeChatMoments, PlatformType.WeChatFavorites }, normalContent, 100, 100);

			return true;
		}

		/// <summary>
		/// 指定编辑新浪微博(Lua调用)
		/// </summary>
		/// <param name="content">分享内容文本</param>
		/// <param name="title">分享标题文本</param>
		/// <param name="url">分享网址地址</param>
		/// <param name="imgPath">分享图片路径</param>
		/// <returns>成功或者失败</returns>
		public bool ShowShareEditorPrimary(string content, string title, string url, string imgPath)
		{
			// 平台检查
			if(this.CanShareNow() == false)
			{
				return false;
			}

			// 图片路径
			if(string.IsNullOrEmpty(imgPath))
			{
				imgPath = this._sTempPath;
			}

			// 分享内容
			ShareContent shareContent = new ShareContent();
			// Same Weibo layout as in ShareWithPlatformList: the URL is appended to the text and
			// the title is not used.
			shareContent.SetText(content + url);
			shareContent.SetImagePath(imgPath);
			shareContent.SetShareType((int)ContentType.Image);
			this._sharePlatform.ShowShareContentEditor(PlatformType.SinaWeibo, shareContent);

			return true;
		}

		/// <summary>
		/// 指定编辑微信(Lua调用)
		/// </summary>
		/// <param name="content">分享内容文本</param>
		/// <param name="title">分享标题文本</param>
		/// <param name="url">分享网址地址</param>
		/// <param name="imgPath">分享图片路径</param>
		/// <returns>成功或者失败</returns>
		public bool ShowLinkEditorSecondary(string content, string title, string url, string imgPath)
		{
			// 平台检查
			if(this.CanShareNow() == false)
			{
				return false;
			}

			// 图片路径
			if(string.IsNullOrEmpty(imgPath))
			{
				imgPath = this._sTempPath;
			}

			// 分享内容
			ShareContent shareContent = new ShareContent();
			// ShowLinkEditorSecondary, Tertiary and Quaternary build the same webpage content.
			// They differ only in target: WeChat, WeChatMoments and WeChatFavorites.
			shareContent.SetText(content);
			shareContent.SetTitle(title);
			shareContent.SetUrl(url);
			shareContent.SetImagePath(imgPath);
			shareContent.SetShareType((int)ContentType.Webpage);
			this._sharePlatform.ShowShareContentEditor(PlatformType.WeChat, shareContent);

			return true;
		}

		/// <summary>
		/// 指定编辑微信朋友圈(Lua调用)
		/// </summary>
		/// <param name="content">分享内容文本</param>
		/// <param name="title">分享标题文本</param>
		/// <param name="url">分享网址地址</param>
		/// <param name="imgPath">分享图片路径</param>
		/// <returns>成功或者失败</returns>
		public bool ShowLinkEditorTertiary(string content, string title, string url, string imgPath)
		{
			// 平台检查
			if(this.CanShareNow() == false)
			{
				return false;
			}

			// 图片路径
			if(string.IsNullOrEmpty(imgPath))
			{
				imgPath = this._sTempPath;
			}

			// 分享内容
			ShareContent shareContent = new ShareContent();
			shareContent.SetText(content);
			shareContent.SetTitle(title);
			shareContent.SetUrl(url);
			shareContent.SetImagePath(imgPath);
			shareContent.SetShareType((int)ContentType.Webpage);
			this._sharePlatform.ShowShareContentEditor(PlatformType.WeChatMoments, shareContent);

			return true;
		}

		/// <summary>
		/// 指定编辑微信收藏(Lua调用)
		/// </summary>
		/// <param name="content">分享内容文本</param>
		/// <param name="title">分享标题文本</param>
		/// <param name="url">分享网址地址</param>
		/// <param name="imgPath">分享图片路径</param>
		/// <returns>成功或者失败</returns>
		public bool ShowLinkEditorQuaternary(string content, string title, string url, string imgPath)
		{
			// 平台检查
			if(this.CanShareNow() == false)
			{
				return false;
			}

			// 图片路径
			if(string.IsNullOrEmpty(imgPath))
			{
				imgPath = this._sTempPath;
			}

			// 分享内容
			ShareContent shareContent = new ShareContent();
			shareContent.SetText(content);
			shareContent.SetTitle(title);
			shareContent.SetUrl(url);
			shareContent.SetImagePath(imgPath);
			shareContent.SetShareType((int)ContentType.Webpage);
			this._sharePlatform.ShowShareContentEditor(PlatformType.WeChatFavorites, shareContent);

			return true;
		}

		/// <summary>
		/// URL编码
		/// </summary>
		/// <param name="text">编码文本</param>
		/// <returns>编码文本</returns>
		public string EscapeUrl(string text)
		{
			if(string.IsNullOrEmpty(text))
			{
				return string.Empty;
			}

			string encodeStr = WWW.EscapeURL(text, Encoding.UTF8);

			return encodeStr;
		}

		/// <summary>
		/// URL解码
		/// </summary>
		/// <param name="text">解码文本</param>
		/// <returns>解码文本</returns>
		public string UnescapeUrl(string text)
		{
			// Mirrors EscapeUrl: null or empty gives an empty string, and anything else is decoded
			// as UTF-8.
			if(string.IsNullOrEmpty(text))
			{
				return string.Empty;
			}

			string decodeStr = WWW.UnEscapeURL(text, Encoding.UTF8);

			return decodeStr;
		}
		#endregion

		#region 成员方法(内部调用)
		/// <summary>
		/// 设置平台
		/// </summary>
		/// <param name="mainobj">主对象</param>
		/// <param name="param">参数</param>
		private void SetSharePlatform(UnityEngine.Object mainobj, System.Object param)
		{
			// 设置判断
			if(this._shareStatus != ShareStatus.Initializing)
			{
				// Reached through the LoadAsset started by Authorize; a callback arriving in any
				// other status is logged and ignored.
				Debug.LogError(StringTable.GetString915());
				return;
			}

			// Each failed check here logs and returns with the status still Initializing. IsReady
			// then stays false, and Authorize, which only starts from Uninitialized, does not load
			// again.
			if(null == mainobj)
			{
				Debug.LogError(StringTable.GetString916());
				return;
			}

			GameObject obj = mainobj as GameObject;
			if(null == obj)
			{
				Debug.LogError(StringTable.GetString917());
				return;
			}

			// The component must sit on the loaded object itself, because GetComponent does not
			// search child objects.
			this._sharePlatform = obj.GetComponent<ShareSDK>();
			if(null == this._sharePlatform)
			{
				Debug.LogError(StringTable.GetString918());
				return;
			}

			// 授权回调
			this._sharePlatform.authHandler = this.AuthHandle;
			// All handlers are assigned before the status turns Ready, so no share call can reach
			// the component before its responses are routed to the callbacks.
			this._sharePlatform.shareHandler = this.ShareHandle;
			this._sharePlatform.showUserHandler = this.GetUserInfoHandle;
			this._sharePlatform.getFriendsHandler = this.GetFriendListHandle;
			this._sharePlatform.followFriendHandler = this.FollowFriendHandle;

			// 初始化完成
			this._shareStatus = ShareStatus.Ready;

			return;
		}

		/// <summary>
		/// 获取文件路径
		/// </summary>
		/// <param name="filename">文件名称</param>
		/// <returns>文件路径</returns>
		private string GetFilePath(string filename)
		{
			if(Application.platform == RuntimePlatform.IPhonePlayer)
			{
				return StringTable.GetString817() + filename;
			}
			else if(Application.platform == RuntimePlatform.Android)
			{
				return filename;
			}
			else if((Application.platform == RuntimePlatform.WindowsPlayer) || (Application.platform == RuntimePlatform.WindowsEditor))
			{
				return StringTable.GetString818() + filename;
			}

			return StringTable.GetString817() + filename;
		}

		/// <summary>
		/// 修正系数
		/// </summary>
		/// <param name="level">错误修正等级</param>
		/// <returns>修正系数</returns>
		private float GetRatio(ErrorCorrectionLevel level)
		{
			// Maps each error correction level to the share of a QR side given to the icon: H and
			// Q give 0.25, M gives 0.15 and L gives 0.07. Any other value gives 0, which makes the
			// icon loops draw nothing.
			float retRatio = 0f;

			if(ErrorCorrectionLevel.H == level)
			{
				retRatio = 0.25f;
			}
			else if(ErrorCorrectionLevel.L == level)
			{
				retRatio = 0.07f;
			}
			else if(ErrorCorrectionLevel.M == level)
			{
				retRatio = 0.15f;
			}
			else if(ErrorCorrectionLevel.Q == level)
			{
				retRatio = 0.25f;
			}

			return retRatio;
		}

		/// <summary>
		/// 授权处理
		/// </summary>
		private void AuthHandle(int handlerId, ResponseState state, PlatformType platform, System.Collections.Hashtable reseAsp)
		{
			// Only Success, Fail and Cancel reach AuthCallback; any other state is dropped.
			// Success and Cancel send an empty result, and Fail sends a message built from two
			// entries of the response table.
			if(state == ResponseState.Success)
			{
				// 授权成功
				if(null != this.AuthCallback)
				{
					this.AuthCallback(handlerId, (int)state, (int)platform, string.Empty);
				}
			}
			else if(state == ResponseState.Fail)
			{
				Debug.LogError(StringTable.GetString919() + reseAsp[StringTable.GetString920()] + StringTable.GetString921() + reseAsp[StringTable.GetString922()]);

				// 授权失败
				if(null != this.AuthCallback)
				{
					this.AuthCallback(handlerId, (int)state, (int)platform, StringTable.GetString923() + reseAsp[StringTable.GetString920()] + StringTable.GetString921() + reseAsp[StringTable.GetString922()]);
				}
			}
			else if(state == ResponseState.Cancel)
			{
				Debug.Log(StringTable.GetString924());

				// 授权取消
				if(null != this.AuthCallback)
				{
					this.AuthCallback(handlerId, (int)state, (int)platform, string.Empty);
				}
			}
		}

		/// <summary>
		/// 分享内容回调
		/// </summary>
		private void ShareHandle(int handlerId, ResponseState state, PlatformType platform, System.Collections.Hashtable resAsp)
		{
			if(state == ResponseState.Success)
			{
				// 分享成功
				if(null != this.ShareCallback)
				{
					// A successful share passes the whole response table to Lua as JSON from
					// MiniJSON.jsonEncode.
					this.ShareCallback(handlerId, (int)state, (int)platform, MiniJSON.jsonEncode(resAsp));
				}
			}
			else if(state == ResponseState.Fail)
			{
				// Each entry falls back to a fixed StringTable text when the table is null or
				// lacks the key, so a response with missing fields still yields a message.
				string errorCode = ((null != resAsp) && resAsp.Contains(StringTable.GetString920())) ? resAsp[StringTable.GetString920()].ToString() : StringTable.GetString925();
				string errorMsg = ((null != resAsp) && resAsp.Contains(StringTable.GetString922())) ? resAsp[StringTable.GetString922()].ToString() : StringTable.GetString926();

				Debug.LogError(StringTable.GetString919() + errorCode + StringTable.GetString921() + errorMsg);

				// 分享失败
				if(null != this.ShareCallback)
				{
					this.ShareCallback(handlerId, (int)state, (int)platform, StringTable.GetString923() + errorCode + StringTable.GetString921() + errorMsg);
				}
			}
			else if(state == ResponseState.Cancel)
			{
				string errorCode = ((null != resAsp) && resAsp.Contains(StringTable.GetString920())) ? resAsp[StringTable.GetString920()].ToString() : StringTable.GetString925();
				string errorMsg = ((null != resAsp) && resAsp.Contains(StringTable.GetString922())) ? resAsp[StringTable.GetString922()].ToString() : StringTable.GetString926();

				// A cancel is logged at error level with the same fields, but ShareCallback
				// receives an empty result.
				Debug.LogError(StringTable.GetString927() + errorCode + StringTable.GetString921() + errorMsg);

				// 分享取消
				if(null != this.ShareCallback)
				{
					this.ShareCallback(handlerId, (int)state, (int)platform, string.Empty);
				}
			}
		}

		/// <summary>
		/// 获取用户信息回调
		/// </summary>
		private void GetUserInfoHandle(int handlerId, ResponseState state, PlatformType platform, System.Collections.Hashtable resAsp)
		{
			if(state == ResponseState.Success)
			{
				// 获取信息成功
				if(null != this.ShowUserCallback)
				{
					// User info reaches Lua as the JSON-encoded response table.
					this.ShowUserCallback(handlerId, (int)state, (int)platform, MiniJSON.jsonEncode(resAsp));
				}
			}
			else if(state == ResponseState.Fail)
			{
				Debug.LogError(StringTable.GetString919() + resAsp[StringTable.GetString920()] + StringTable.GetString921() + resAsp[StringTable.GetString922()]);

				// 获取信息失败
				if(null != this.ShowUserCallback)
				{
					this.ShowUserCallback(handlerId, (int)state, (int)platform, StringTable.GetString923() + resAsp[StringTable.GetString920()] + StringTable.GetString921() + resAsp[StringTable.GetString922()]);
				}
			}
			else if(state == ResponseState.Cancel)
			{
				Debug.Log(StringTable.GetString928());

				// 获取信息取消
				if(null != this.ShowUserCallback)
				{
					this.ShowUserCallback(handlerId, (int)state, (int)platform, string.Empty);
				}
			}
		}

		/// <summary>
		/// 获取好友列表回调
		/// </summary>
		private void GetFriendListHandle(int handlerId, ResponseState state, PlatformType platform, System.Collections.Hashtable resAsp)
		{
			if(state == ResponseState.Success)
			{
				// 获取列表成功
				if(null != this.GetFriendsCallback)
				{
					// The friend list reaches Lua as the JSON-encoded response table.
					this.GetFriendsCallback(handlerId, (int)state, (int)platform, MiniJSON.jsonEncode(resAsp));
				}
			}
			else if(state == ResponseState.Fail)
			{
				Debug.LogError(StringTable.GetString919() + resAsp[StringTable.GetString920()] + StringTable.GetString921() + resAsp[StringTable.GetString922()]);

				// 获取列表失败
				if(null != this.GetFriendsCallback)
				{
					this.GetFriendsCallback(handlerId, (int)state, (int)platform, StringTable.GetString923() + resAsp[StringTable.GetString920()] + StringTable.GetString921() + resAsp[StringTable.GetString922()]);
				}
			}
			else if(state == ResponseState.Cancel)
			{
				Debug.Log(StringTable.GetString929());

				// 获取列表取消
				if(null != this.GetFriendsCallback)
				{
					this.GetFriendsCallback(handlerId, (int)state, (int)platform, string.Empty);
				}
			}
		}

		/// <summary>
		/// 关注好友回调
		/// </summary>
		private void FollowFriendHandle(int handlerId, ResponseState state, PlatformType platform, System.Collections.Hashtable resAsp)
		{
			if(state == ResponseState.Success)
			{
				// 关注好友成功
				if(null != this.FollowFriendCallback)
				{
					// Success is reported with an empty result; the response table is not passed
					// on.
					this.FollowFriendCallback(handlerId, (int)state, (int)platform, string.Empty);
				}
			}
			else if(state == ResponseState.Fail)
			{
				Debug.LogError(StringTable.GetString919() + resAsp[StringTable.GetString920()] + StringTable.GetString921() + resAsp[StringTable.GetString922()]);

				// 关注好友失败
				if(null != this.FollowFriendCallback)
				{
					this.FollowFriendCallback(handlerId, (int)state, (int)platform, StringTable.GetString923() + resAsp[StringTable.GetString920()] + StringTable.GetString921() + resAsp[StringTable.GetString922()]);
				}
			}
			else if(state == ResponseState.Cancel)
			{
				Debug.Log(StringTable.GetString930());

				// 关注好友取消
				if(null != this.FollowFriendCallback)
				{
					this.FollowFriendCallback(handlerId, (int)state, (int)platform, string.Empty);
				}
			}
		}
		#endregion

		#region 成员属性
		/// <summary>
		/// 获取实例
		/// </summary>
		/// <returns>分享管理器</returns>
		public static ShareManager Instance()
		{
			// Created on first call; since the constructor is private, this is the only way to
			// obtain an instance.
			if(_ins == null)
			{
				_ins = new ShareManager();
			}

			return _ins;
		}

		/// <summary>
		/// 是否开启
		/// </summary>
		/// <returns>成功或者失败</returns>
		public bool CanShare()
		{
			return true;
		}

		/// <summary>
		/// 是否可授权
		/// </summary>
		/// <returns>成功或者失败</returns>
		public bool CanAuthorize()
		{
			return true;
		}

		/// <summary>
		/// 分享状态
		/// </summary>
		/// <returns>分享状态</returns>
		public ShareStatus GetStatus()
		{
			return this._shareStatus;
		}

		/// <summary>
		/// 是否已经初始化
		/// </summary>
		/// <returns>成功或者失败</returns>
		public bool IsReady()
		{
			// Becomes true only after SetSharePlatform has found the component and connected its
			// handlers.
			return (ShareStatus.Ready == this._shareStatus);
		}

		/// <summary>
		/// 平台是否可用
		/// </summary>
		/// <returns>成功或者失败</returns>
		public bool IsPlatformReady()
		{
			return this._platformEnable;
		}

		/// <summary>
		/// 是否显示图标
		/// </summary>
		/// <returns>成功或者失败</returns>
		public bool IsLogoShown()
		{
			return this._logoEnable;
		}

		/// <summary>
		/// 分享是否可用
		/// </summary>
		/// <returns>成功或者失败</returns>
		public bool CanShareNow()
		{
			// Every share entry point checks this. It requires CanShare, a Ready status and
			// _platformEnable, which Initialize sets to false.
			return this.CanShare() && this.IsReady() && this.IsPlatformReady();
		}
		#endregion
	}
}
