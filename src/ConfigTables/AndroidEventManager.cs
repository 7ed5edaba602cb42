/*
 * Handles the back/Escape key for UI panels. HandleBackKey polls the key on Android and Windows,
 * and GoBack either dismisses the top entry of panelStack or, when the stack is empty, calls a Lua
 * function on a cached handle. Other code registers panels with PushPanel and RemovePanel. When
 * navigationState is changed through avw, the next HandleBackKey empties the stack. The top entry
 * is deactivated directly in None, Main and World, while in Popup a Lua close function is called
 * instead. LoadPanel and TogglePanel manage one extra panel kept in currentPanel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using App;
using Game.Core;
using Callbacks;
using Localization;

namespace ConfigTables
{
    //系统按键表
    [SLua.CustomLuaClass]
    public class AndroidEventManager
    {
        /// <summary>
        /// One shared instance; the private constructor keeps other code from creating more.
        /// </summary>
        public static readonly ConfigTables.AndroidEventManager avo = new ConfigTables.AndroidEventManager();
        AndroidEventManager() { }

        //按键处理队列
        List<GameObject> panelStack = new List<GameObject>();

        //当前激活的窗口GameObject
        GameObject currentPanel = null;

        //加载gui预设体的状态
        bool isLoadingPanel = false;

        //是否锁定返回按键
        public bool isLocked = false;

        LuaTableHandle mainMenuHandle = null;
        /// <summary>
        /// Last navigationState seen by HandleBackKey, compared on each call to detect a change of
        /// UI group.
        /// </summary>
        SceneType lastState = SceneType.None;

        SceneType navigationState = SceneType.None;

        //取当前UI组
        public SceneType awf()
        {
            return navigationState;
        }

        //设置UI组
        public void avw(SceneType value)
        {
            navigationState = value;
        }

        //场景切换时
        public void ResetPanels()
        {
            ClearPanels();
        }

        //场景退出时
        public void CloseAllPanels()
        {
            ClearPanels();
        }

        //场景更新时
        public void HandleBackKey()
        {
            // A change of group, e.g. Main to Popup, discards every panel pushed under the old
            // group before the key is read.
            if (lastState != awf())
            {
                lastState = awf();
                ClearPanels();
            }

            //新手引导时，不处理
            if (lastState == SceneType.Guide)
                return;

            //按下返回键
            if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
            {
                GoBack();
            }
            else if (Application.platform == RuntimePlatform.WindowsEditor
                || Application.platform == RuntimePlatform.WindowsPlayer)
            {
                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    GoBack();
                }
            }
        }

        //按下返回键
        public void GoBack()
        {
            //如果锁定
            if (isLocked) return;

            //处理快速点击
            if (UIEventTrigger.IsFastClick()) return;
            // The click time is recorded only after the fast-click check passes, so presses
            // arriving in quick succession are dropped.
            UIEventTrigger.SetClickTime();

            if (panelStack.Count > 0)
            {
                ProcessBack();
            }
            else
            {
                OpenMainMenu();
            }
        }

        public void OpenMainMenu()
        {
            if (panelStack.Count <= 0)
            {
                // The handle is looked up on first use and cached, so later calls reuse it.
                if (mainMenuHandle == null) mainMenuHandle = LuaTableHandle.LoadExistingHandle(StringTable.GetText151());
                mainMenuHandle.CallFunction(StringTable.GetText152(), new object[0]);
            }
        }

        private void ProcessBack()
        {
            // Any other state, such as Guide, makes a back press with a non-empty stack do
            // nothing.
            if (awf() == SceneType.None)
            {
                HideTopPanel();
            }
            else if (awf() == SceneType.Main)
            {
                HideTopPanel();
            }
            else if (awf() == SceneType.World)
            {
                HideTopPanel();
            }
            else if (awf() == SceneType.Popup)
            {
                CloseTopLuaPanel();
            }
        }

        /// <summary>
        /// The top entry is not removed from panelStack here. The Lua function named by GetText153
        /// is called on the first UIScript found on the top object, its parent or its grandparent,
        /// and if none has one nothing happens.
        /// </summary>
        private void CloseTopLuaPanel()
        {
            if (panelStack.Count > 0)
            {
                int i = panelStack.Count - 1;
                GameObject gameObject = panelStack[i];
                if (gameObject != null)
                {
                    var temp = gameObject.GetComponent<UIScript>();
                    if (null != temp)
                    {
                        var script = temp.GetScript();
                        script.CallFunction(StringTable.GetText153(), new object[0]);
                    }
                    else
                    {
                        temp = gameObject.transform.parent.GetComponent<UIScript>();
                        if (null != temp)
                        {
                            var script = temp.GetScript();
                            script.CallFunction(StringTable.GetText153(), new object[0]);
                        }
                        else
                        {
                            temp = gameObject.transform.parent.parent.gameObject.GetComponent<UIScript>();
                            if (null != temp)
                            {
                                var script = temp.GetScript();
                                script.CallFunction(StringTable.GetText153(), new object[0]);
                            }
                        }
                    }
                }
            }
        }

        private void HideTopPanel()
        {
            if (panelStack.Count > 0)
            {
                // Scans from the top down. Null entries above the first live one are skipped but
                // left in the list, and if every entry is null nothing is removed.
                for (int i = panelStack.Count - 1; i >= 0; i--)
                {
                    GameObject gameObject = panelStack[i];
                    if (gameObject != null)
                    {
                        panelStack.RemoveAt(i);
                        gameObject.gameObject.SetActive(false);
                        break;
                    }
                }
            }
            else
            {
                // Reached only when the stack is empty, so the inner count check is then always
                // true.
                if (panelStack.Count <= 0) TogglePanel();
                NetworkMonitor.SetState(ClientState.Idle);
            }
        }

        public void TogglePanel()
        {
            if (currentPanel == null)
            {
                // Loads only while currentPanel is null; once the load callback has set it, later
                // calls flip its active state.
                LoadPanel(StringTable.GetText154());
            }
            else
            {
                currentPanel.SetActive(!currentPanel.activeInHierarchy);
            }
        }

        public void ClearPanels()
        {
            // This is the only place isLoadingPanel is cleared.
            panelStack.Clear();
            currentPanel = null;
            isLoadingPanel = false;
        }

        public void PushPanel(GameObject obj)
        {
            panelStack.Add(obj);
        }

        public void RemovePanel(GameObject obj)
        {
            if (panelStack.Contains(obj))
            {
                panelStack.Remove(obj);
            }

            if (panelStack.Count <= 0) return;
        }

        //加载gui预设体
        public void LoadPanel(string path)
        {
            // LoadPanel runs at most once between ClearPanels calls: the flag is set here and the
            // callback never clears it, and returning for a missing Canvas also leaves it set.
            if (!isLoadingPanel)
                isLoadingPanel = true;
            else
                return;
            Canvas canvas = GameObject.FindObjectOfType(typeof(Canvas)) as Canvas;
            GameObject guiPanel = null;
            if (canvas != null)
            {
                guiPanel = canvas.gameObject;
            }

            SpawnRequest request = new SpawnRequest();
            request.Name = path;
            if (guiPanel == null) return;
            request.Callback = new AssetLoadCallback(delegate (UnityEngine.Object res, object data)
            {
                if (res == null)
                    return;

                currentPanel = (GameObject)res;
                currentPanel.name = path;
                // Scale is saved before reparenting and restored after, since assigning
                // transform.parent keeps world scale and would alter localScale. The panel is then
                // placed at local position (0, 0, -2000).
                Vector3 correctScale = currentPanel.transform.localScale;
                currentPanel.transform.parent = guiPanel.transform;
                currentPanel.transform.localScale = correctScale;
                currentPanel.transform.localRotation = Quaternion.identity;
                currentPanel.transform.localPosition = new Vector3(0f, 0f, -2000f);
            });
            // Loading completes through the callback, so currentPanel stays null until it has run
            // with a non-null result.
            PoolRouter.Spawn(request, 0);
        }
        public void awh()
        {
            Application.Quit();
        }


    }
}
