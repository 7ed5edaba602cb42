/*
 * Root for UGUI HUD objects. It publishes itself statically, finds the UI camera by tag and caches
 * it, and creates children under a parent with reset local transforms. HUDs created through the
 * followName overload are pooled per name. GetHud reuses the most recently idled object, or
 * registers an empty pool for an unseen name. AddChild records new instances as active.
 * ResetHUDPool deactivates up to three idle objects per name and destroys the rest. An object can
 * be reused only after it is returned through ResetHUDPool under the same name.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///     UGUI的HUD根
/// </summary>
public class RootUGUIHUD : MonoBehaviour
{
    public static GameObject RootObject;

    //unity 的 UGUI HUD挂载点对象
    public static RootUGUIHUD Instance;

    //UI相机
    private Camera uiCamera;
    private Dictionary<string, HudPool> hudFollowPoolDic = new Dictionary<string, HudPool>();
    //HUD对象池的holder

    private void Awake()
    {
        Instance = this;
        RootObject = gameObject;
    }

    /// <summary>
    ///     获取ui相机出来的相机
    /// </summary>
    public Camera UICamera
    {
        get
        {
            // Unity's overloaded comparison treats a destroyed camera as null, so a lost camera is
            // looked up again.
            if (uiCamera != null)
            {
                return uiCamera;
            }

            uiCamera = GameObject.FindGameObjectWithTag(Game.Core.GameTags.TagName14).GetComponent<Camera>();
            return uiCamera;
        }
    }

    /// <summary>
    ///     （类似UI面板显示隐藏）
    ///     只是生成和销毁空对象, 一般来说生成加载后的UIPanel,都放在空对象里面管理.
    /// </summary>
    public static GameObject AddChild(GameObject parent)
    {
        var go = new GameObject();
        if (parent == null)
        {
            // With no parent, the new empty object stays at the scene root.
            return go;
        }

        var t = go.transform;
        t.parent = parent.transform;
        // Local values are reset after parenting, so the child sits at the parent's origin with
        // unit scale and takes the parent's layer.
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;

        go.layer = parent.layer;

        return go;
    }

    public GameObject AddChild(GameObject parent, GameObject prefab, bool isLast)
    {
        GameObject go = null;
        go = Instantiate(prefab);
        if (go != null && parent != null)
        {
            var t = go.transform;
            t.SetParent(parent.transform);
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            if (isLast)
            {
                // Sibling order sets UGUI draw order, so the last sibling draws on top.
                t.transform.SetAsLastSibling();
            }
            else
            {
                t.transform.SetAsFirstSibling();
            }

            go.layer = parent.layer;
        }

        return go;
    }


    public GameObject AddChild(GameObject parent, GameObject prefab, bool isLast, string followName)
    {
        GameObject go = GetHud(followName);
        
        if (go != null)
        { //先从对象池中查找一下是否有已经生成过的
            // A pooled object is returned as it is: it was deactivated by ResetHUDPool, and
            // nothing here reactivates, moves or reparents it.
            return go;
        }
        
        go = Instantiate(prefab);
        go.name = prefab.name;
        if (go != null && parent != null)
        {
            var t = go.transform;
            t.SetParent(parent.transform);
            t.localPosition = new Vector3(0, 1000, 0);
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            if (isLast)
            {
                t.transform.SetAsLastSibling();
            }
            else
            {
                t.transform.SetAsFirstSibling();
            }

            go.layer = parent.layer;
        }
        //加入到cache对象池中管理

        HudPool pool = null;
        // GetHud has already registered a pool for an unseen name, so this lookup finds it.
        // FollowInstanceId keeps only the most recently created instance's id.
        if (hudFollowPoolDic.TryGetValue(followName,out pool))
        {
            pool.FollowInstanceId = go.GetInstanceID();
            pool.ActiveObjects.Add(go);
        }

        return go;
    }


    private GameObject GetHud(string followName)
    {
        GameObject go = null;
        HudPool pool = null;
        if (hudFollowPoolDic.TryGetValue(followName, out pool))
        {
            //在该类型的对象中找
            if (pool.IdleObjects.Count > 0)
            { //如果缓存池中还有对象可用，那么取出直接使用
                // Idle objects are taken last in, first out.
                go = pool.IdleObjects[pool.IdleObjects.Count - 1];//取出最近放入的，更新了信息的
                pool.IdleObjects.RemoveAt(pool.IdleObjects.Count-1);//在缓存池移除
                pool.ActiveObjects.Add(go);
                return go;
            }
          
        }
        //缓存池不够用，直接return执行下面代码重新创建
        else
        {
            // The first request for a name only creates an empty pool and returns null, so the
            // caller instantiates a new object.
            hudFollowPoolDic.Add(followName, new HudPool());
        }//初始化缓存池对应hud类型

        return null;
    }


    public void ResetHUDPool(GameObject go, string followName)
    {
        HudPool pool = null;
        if (hudFollowPoolDic.TryGetValue(followName,out pool))
        {
            // Objects not tracked as active under this name, and names with no pool, are left
            // untouched.
            if (pool.ActiveObjects.Contains(go))
            {//判断是否在管理池中:ActiveObjects是否包含
                pool.ActiveObjects.Remove(go);//不能使用了，先移除
                // With three idle objects already pooled, a fourth returned object is destroyed
                // instead of kept.
                if (pool.IdleObjects.Count<3)//在缓存池中，只保留3个
                {//缓存到对象池中，对象池中最多缓存3个对象
                    go.SetActive(false); 
                    pool.IdleObjects.Add(go);
                }
                else
                { //超出了处理的最大数量，直接销毁
                    Destroy(go);
                }
            }
        }

    }

    #region 对象池思路-优化同类型的HUD

    /// <summary>
    /// 同屏显示同种类型的HUD最多数量。针对相同的类型HUD的优化处理
    /// </summary>
    class HudPool
    {
        public int FollowInstanceId;
        /// <summary>
        /// The capacity of 50 only preallocates the list, and ResetHUDPool keeps at most three idle
        /// objects.
        /// </summary>
        public List<GameObject> IdleObjects = new List<GameObject>(50);//赋予指定容量的同屏缓存数量
        public List<GameObject> ActiveObjects = new List<GameObject>();//当前池中正使用的对象

    }



    #endregion


}
