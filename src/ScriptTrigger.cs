using UnityEngine;
using System;
using App;
using Game.Core;
using Localization;

/// <summary>
/// 脚本触发区域
/// </summary>
[SLua.CustomLuaClass]
[AddComponentMenu("Game/Object/Trigger/ScriptTrigger")]
public class ScriptTrigger : MonoBehaviour
{
	/// <summary>
	/// 触发Id
	/// </summary>
	[SerializeField]
	private int _triggerId = -1;

	/// <summary>
	/// 脚本文件名
	/// </summary>
	[SerializeField]
	private string _scriptFile = string.Empty;

	/// <summary>
	/// 触发进入脚本
	/// </summary>
	[SerializeField]
	private bool _triggerEnter = true;

	/// <summary>
	/// 持续触发脚本
	/// </summary>
	[SerializeField]
	private bool _triggerStay = false;

	/// <summary>
	/// 脚本区域
	/// </summary>
	[SerializeField]
	private bool _triggerExit = true;

	/// <summary>
	/// 脚本
	/// </summary>
	private LuaTableHandle _script = null;

	private TimerScheduler _timerManager = null;

	/// <summary>
	/// 获取触发Id
	/// </summary>
	/// <returns>触发Id</returns>
	public int TriggerId
	{
		get
		{
			return this._triggerId;
		}
	}

	/// <summary>
	/// 获取触发管理器
	/// </summary>
	/// <returns>触发管理器</returns>
	public TimerScheduler TimerManager
	{
		get
		{
			return this._timerManager;
		}
	}

	/// <summary>
	/// Awake
	/// </summary>
	void Awake()
	{
		// The script is only loaded when a file name is set; the triggers and timer then do
		// nothing.
		if(string.IsNullOrEmpty(this._scriptFile) == false)
		{
			// 加载脚本
			if(string.IsNullOrEmpty(this._scriptFile) == false)
			{
				this._script = LuaTableHandle.LoadTableHandle(StringTable.GetString932() + this._scriptFile);
			}

			// 注册脚本
			if(null != this._script)
			{
				// The registration function receives this component so the script can keep it for
				// timers and lookups.
				this._script.CallFunction(StringTable.GetString933(), new object[] { this });
			}
		}

		// Created after the script's registration call, so timers the script adds there would hit
		// a null scheduler.
		this._timerManager = new TimerScheduler(this.OnTimer);
	}

	/// <summary>
	/// Update
	/// </summary>
	void Update()
	{
		// Timers only advance while the component is enabled, since Update runs only then.
		this._timerManager.Tick();
	}

	/// <summary>
	/// OnTriggerEnter
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		// Each trigger event is gated both by a loaded script and by its own inspector flag.
		if((null != this._script) && this._triggerEnter)
		{
			this._script.CallFunction(StringTable.GetString934(), new object[] { this, other });
		}
	}

	/// <summary>
	/// OnTriggerStay
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if((null != this._script) && this._triggerStay)
		{
			this._script.CallFunction(StringTable.GetString935(), new object[] { this, other });
		}
	}

	/// <summary>
	/// OnTriggerExit
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if((null != this._script) && this._triggerExit)
		{
			this._script.CallFunction(StringTable.GetString936(), new object[] { this, other });
		}
	}

	/// <summary>
	/// 计时
	/// </summary>
	/// <param name="timerId">计时Id</param>
	void OnTimer(int timerId)
	{
		if(null != this._script)
		{
			this._script.CallFunction(StringTable.GetString937(), new object[] { this, timerId });
		}
	}

	/// <summary>
	/// OnDestroy
	/// </summary>
	void OnDestroy()
	{
		if(null != this._script)
		{
			// The timers are left as they are; Dispose is not called here.
			LuaTableHandle.UnloadHandle(this._script);
			this._script = null;
		}
	}
}
