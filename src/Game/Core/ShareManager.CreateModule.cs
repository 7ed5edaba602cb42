using System.Collections;
using System.IO;

using UnityEngine;


namespace Game.Core
{
	/// <summary>
	/// 分享代理类(模块创建)
	/// </summary>
	public partial class ShareManager
	{
		#region 成员方法(内部调用)
		/// <summary>
		/// 创建分享模块
		/// </summary>
		/// <param name="inPath">流资源中的分享图片</param>
		/// <param name="outPath">持久数据中的分享图片</param>
		private IEnumerator CreateModule(string inPath, string outPath)
		{
			// 读取分享图片: streaming assets are read through WWW, with the URL form GetFilePath
			// gives for this platform.
			WWW www = new WWW(this.GetFilePath(inPath));
			yield return www;

			if(string.IsNullOrEmpty(www.error))
			{
				// On Android the file sits inside the package, so the SDK is given a copy at
				// outPath, the path Initialize chose for _sTempPath there.
				if(Application.platform == RuntimePlatform.Android)
				{
					File.WriteAllBytes(outPath, www.bytes);
				}

				// 二维码图标: the same picture is the logo in the centre of the QR code, shown only
				// when it loads.
				this._logoEnable = this._qrIcon.LoadImage(www.bytes);
			}
			www.Dispose();

			// 平台可用: sharing is open once the module step has run, with or without the picture
			// (a share can name its own image).
			this._platformEnable = true;
		}
		#endregion
	}
}
