/*
 * Binds a GameObject to a Lua table, loaded by a prefix string plus _scriptFile, and forwards
 * Awake, Start, OnEnable, OnDisable and OnDestroy to functions in it, passing the GameObject each
 * time. The handle is loaded only in Awake, so if that load returns null every later forward is
 * skipped. OnDestroy makes its call before releasing the handle.
 */
using UnityEngine;

#region uiluacontrol
[AddComponentMenu("Game/UI/UIScript")]
public class UIScript : MonoBehaviour
{
    private App.LuaTableHandle _script;
    //luafilebase
    [SerializeField]
    private string _scriptFile;
    //Enter link
    void Awake()
    {
        _script = App.LuaTableHandle.LoadExistingHandle(Localization.StringTable.GetString1033() + _scriptFile);
        if (_script != null)
            _script.CallFunction(Localization.StringTable.GetString933(), new object[] { gameObject });
    }

    // Use this for initialization
    void Start()
    {
        if (_script != null)
            _script.CallFunction(Localization.StringTable.GetString1034(), new object[] { gameObject });
    }

    void OnEnable()
    {
        if (_script != null)
            _script.CallFunction(Localization.StringTable.GetString1035(), new object[] { gameObject });
    }

    void OnDisable()
    {
        if (_script != null)
            _script.CallFunction(Localization.StringTable.GetString1036(), new object[] { gameObject });
    }

    void OnDestroy()
    {
        if (_script != null)
        {
            _script.CallFunction(Localization.StringTable.GetString1037(), new object[] { gameObject });
            // Released after the final call, so the script still has its table during its teardown
            // function; clearing the field makes GetScript return null afterwards.
            App.LuaTableHandle.ReleaseHandle(_script);
            _script = null;
        }
    }

    public App.LuaTableHandle GetScript()
    {
        if (_script != null)
        {
            return _script;
        }
        return null;
    }
}
#endregion
