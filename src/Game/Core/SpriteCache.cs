/*
 * Keeps one sprite per path, loaded through the ambient-effects loader. Load answers from the
 * cache at once, makes later callers for a key already in flight wait in a coroutine, or marks the
 * key and requests a Sprite (type 0) or a Texture2D (type 1). LoadImageOkCallback turns the result
 * into a sprite, caches it, clears the mark and calls back. SetKeepAlive adds keys to
 * mTempImageRes, and ReleaseUnused drops every cached sprite not in that set.
 */
namespace Game.Core
{
    public class SpriteCache
    {
        /// <summary>
        /// Finished sprites by key; only non-null results are stored, so a failed load is requested
        /// again on the next Load.
        /// </summary>
        static System.Collections.Generic.Dictionary<string, UnityEngine.Sprite> mLoadedImage = new System.Collections.Generic.Dictionary<string, UnityEngine.Sprite>();
        /// <summary>
        /// Keys with a request in flight; a second Load for such a key waits on this set instead of
        /// loading again.
        /// </summary>
        static System.Collections.Generic.HashSet<string> mLoadingImage = new System.Collections.Generic.HashSet<string>();
        /// <summary>
        /// Keys that survive ReleaseUnused, both in the cache and in the loading set.
        /// </summary>
        static System.Collections.Generic.HashSet<string> mTempImageRes = new System.Collections.Generic.HashSet<string>();

        /// <summary>
        /// 加载图片资源
        /// type 默认=0加载图集里的sprite
        /// type=1 加载单张图片
        /// imagePath为ab文件路径
        /// </summary>
        public static void Load(string path, string imagePath, System.Action<UnityEngine.Sprite> action, int type = 0)
        {
            // Load appends .png unconditionally, while SetKeepAlive appends it only when missing,
            // so keys match when callers pass the path without an extension.
            path += ".png";

            if (null == action)
            {
                UnityEngine.Debug.LogError("call back is null");
                return;
            }
        
            //从缓存取，有直接返回
            if (mLoadedImage.ContainsKey(path))
            {
                action(mLoadedImage[path]);
                return;
            }

            //加载中，只要回调加入队列
            if (mLoadingImage.Contains(path))
            {
                // Each waiting caller gets its own coroutine on GameMain, which runs until the
                // key's mark is removed and then reads the cache.
                GameMain.Instance.StartCoroutine(EagleLateLoadImage(path, action));
                return;
            }

            //根据type不同，去异步加载，回调
            if (type == 0)// 图集
            {
                mLoadingImage.Add(path);
                // The userData array order (action, type, key) is what LoadImageOkCallback reads
                // back by index.
                EffectManager.GetAmbientEffects().LoadAsset<UnityEngine.Sprite>(path, new Callbacks.AssetLoadCallback(LoadImageOkCallback), imagePath, new object[] { action, type, path });
            }
            else if (type == 1)// 单张
            {
                mLoadingImage.Add(path);
                EffectManager.GetAmbientEffects().LoadAsset<UnityEngine.Texture2D>(path, new Callbacks.AssetLoadCallback(LoadImageOkCallback), imagePath, new object[] { action, type, path });
            }
        }

        /// <summary>
        /// 设置临时加载的资源列表,在切换场景时调用
        /// path为ab路径
        /// </summary>
        public static void SetKeepAlive(string path, bool isTemp)
        {
            if (string.IsNullOrEmpty(path))
                return;

            if (!path.EndsWith(".png"))
                path += ".png";

            if (isTemp)
            {
                if(!mTempImageRes.Contains(path))
                    mTempImageRes.Add(path);
            }
            else
            {
                if(mTempImageRes.Contains(path))
                    mTempImageRes.Remove(path);
            }
        }

        public static void ReleaseUnused()
        {
            System.Collections.Generic.List<string> temp = new System.Collections.Generic.List<string>();
            // Loading marks are kept only for kept keys; clearing any other mark ends the waits on
            // it, and those waiters read the cache as it stands.
            foreach(var pair in mLoadingImage)
            {
                if (mTempImageRes.Contains(pair))
                {
                    temp.Add(pair);
                }
            }

            mLoadingImage.Clear();

            for(int i = 0; i < temp.Count; i++)
            {
                mLoadingImage.Add(temp[i]);
            }

            temp.Clear();

            System.Collections.Generic.Dictionary<string, UnityEngine.Sprite> tempResourcesDictionary = new System.Collections.Generic.Dictionary<string, UnityEngine.Sprite>();
            //去除不再使用的资源
            foreach(var pair in mLoadedImage)
            {
                if(!mTempImageRes.Contains(pair.Key))
                {
                    // In the editor a sprite is destroyed only when simulateBundles is set;
                    // otherwise it is just dropped from the cache.
                    if (!UnityEngine.Application.isEditor || AssetBundleManager.simulateBundles)
                    {
                        UnityEngine.Object.DestroyImmediate(pair.Value, true);//销毁的是一个不包含顶点数据的没有用到的sprite
                    }
                }
                else
                {
                    tempResourcesDictionary.Add(pair.Key, pair.Value);
                }
            }

            // The cache is rebuilt from a copy because a Dictionary cannot be changed while it is
            // being enumerated.
            mLoadedImage.Clear();

            foreach (var kp in tempResourcesDictionary)
            {
                mLoadedImage.Add(kp.Key, kp.Value);
            }

            temp.Clear();
            temp = null;
            tempResourcesDictionary.Clear();
            tempResourcesDictionary = null;
        }

        static System.Collections.IEnumerator EagleLateLoadImage(string path, System.Action<UnityEngine.Sprite> action)
        {
            if (action == null)
                yield break;

            // Polls once per frame.
            while (mLoadingImage.Contains(path))
            {
                yield return null;
            }

            bool success = mLoadedImage.TryGetValue(path, out UnityEngine.Sprite sprite);

            if (!success)
                UnityEngine.Debug.LogError("加载失败 ： " + path);

            action(sprite);

        }

        static void LoadImageOkCallback(UnityEngine.Object obj, object userData)
        {
            // On a null asset, the loading mark is still removed and callbacks receive null.
            if (userData == null)
                return;

            object[] paramArr = userData as object[];
            int type = (int)paramArr[1];
            string imagePath = (string)paramArr[2];

            UnityEngine.Sprite sprite = null;

            if (type == 0)//图集
            {
                sprite = (UnityEngine.Sprite)obj;
            }
            else if (type == 1 && null != obj)//单张
            {
                UnityEngine.Texture2D tex = (UnityEngine.Texture2D)obj;
                // A single texture becomes a sprite covering the whole texture with a centred
                // pivot; a 128×64 texture gives Rect(0, 0, 128, 64).
                sprite = UnityEngine.Sprite.Create(tex, new UnityEngine.Rect(0f, 0f, tex.width, tex.height), UnityEngine.Vector2.one * 0.5f);
                sprite.name = "sprite_" + tex.name;
            }

            // The mark is cleared before action runs, so waiting coroutines see the result on
            // their next frame.
            mLoadingImage.Remove(imagePath);
            if (null != sprite)
                mLoadedImage[imagePath] = sprite;

            System.Action<UnityEngine.Sprite> action = (System.Action<UnityEngine.Sprite>)paramArr[0];
            if (action != null)
                action(sprite);
            
        }
    }
}
