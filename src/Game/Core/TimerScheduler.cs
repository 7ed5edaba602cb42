/*
 * Runs timers for one owner, keyed by caller-chosen ids, and reports each tick to the single
 * callback given at construction. New timers wait in a sleep list and join the active list at the
 * start of the next Tick, so adding one inside a callback never alters the list being walked. Each
 * Tick fires every active node whose deadline has passed, as often as needed to catch up.
 * Cancelling only clears a flag, and removal waits for the end of Tick. Finished nodes go to a
 * static pool shared by all schedulers and are reset on reuse; ScriptTrigger creates one scheduler
 * and calls Tick from Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Localization;

namespace Game.Core
{
	/// <summary>
	/// Lua计时器类
	/// </summary>
	[SLua.CustomLuaClass]
	public sealed partial class TimerScheduler
	{
		#region 成员变量
		/// <summary>
		/// Lua计时回调
		/// </summary>
		internal delegate void TimerTickHandler(int timerId);

		/// <summary>
		/// 计时回调
		/// </summary>
		private TimerTickHandler _timerHandle;

		/// <summary>
		/// 活动节点
		/// </summary>
		private List<TimerEntry> _updateLogicCache;

		/// <summary>
		/// 等待节点
		/// </summary>
		private List<TimerEntry> _updateLogicSleep;

		/// <summary>
		/// 节点缓存池
		/// </summary>
		private static readonly Queue<TimerEntry> _poolTimerNodes = new Queue<TimerEntry>(64);
		#endregion

		#region 构造函数和析构函数
		/// <summary>
		/// 构造函数
		/// </summary>
		internal TimerScheduler(TimerTickHandler handle)
		{
			this._timerHandle = handle;
			this._updateLogicCache = new List<TimerEntry>(4);
			this._updateLogicSleep = new List<TimerEntry>(4);
		}
		#endregion

		#region 成员方法
		/// <summary>
		/// 释放计时器
		/// </summary>
		public void Dispose()
		{
			this._timerHandle = null;
			// ReturnAllToPool walks both lists, so it must run before they are set to null; after
			// Dispose, any Add, Cancel or Tick call dereferences a null list.
			this.ReturnAllToPool();
			this._updateLogicCache = null;
			this._updateLogicSleep = null;
		}

		/// <summary>
		/// 监听周期计时器
		/// </summary>
		/// <param name="timerId">计时Id</param>
		/// <param name="interval">时间间隔(秒)</param>
		public void AddOneShotTimer(int timerId, float interval)
		{
			this.AddLogicTimer(timerId, TimerKind.Period, interval, 1);
		}

		/// <summary>
		/// 监听循环计时器
		/// </summary>
		/// <param name="timerId">计时Id</param>
		/// <param name="interval">时间间隔(秒)</param>
		/// <param name="loopTimes">循环次数(小于等于0按1次)</param>
		public void AddRepeatingTimer(int timerId, float interval, int loopTimes)
		{
			this.AddLogicTimer(timerId, TimerKind.Loop, interval, loopTimes);
		}

		/// <summary>
		/// 删除一个计时器
		/// </summary>
		/// <param name="timerId">计时Id</param>
		public void CancelTimer(int timerId)
		{
			// 删除逻辑节点
			for(int i = 0; i < this._updateLogicSleep.Count; ++i)
			{
				// Every node with this id is flagged in both lists. Only the flag changes, so
				// calling this from a timer callback leaves the list Tick is walking intact.
				TimerEntry node = this._updateLogicSleep[i];
				if(node.timerId == timerId)
				{
					// 移除节点(延后移除)
					node.isActive = false;
				}
			}

			// 删除活动节点
			for(int i = 0; i < this._updateLogicCache.Count; ++i)
			{
				TimerEntry node = this._updateLogicCache[i];
				if(node.timerId == timerId)
				{
					// 移除节点(延后移除)
					node.isActive = false;
				}
			}
		}

		/// <summary>
		/// 回收全部节点
		/// </summary>
		public void ReturnAllToPool()
		{
			// Nodes are pooled as they are, active or not; AddLogicTimer overwrites every field
			// when it takes one back.
			for(int i = 0; i < this._updateLogicSleep.Count; ++i)
			{
				TimerEntry node = this._updateLogicSleep[i];
				_poolTimerNodes.Enqueue(node);
			}
			this._updateLogicSleep.Clear();

			for(int i = 0; i < this._updateLogicCache.Count; ++i)
			{
				TimerEntry node = this._updateLogicCache[i];
				_poolTimerNodes.Enqueue(node);
			}
			this._updateLogicCache.Clear();
		}
		#endregion

		#region 私有成员方法
		/// <summary>
		/// 增加逻辑计时器节点
		/// </summary>
		/// <param name="timerId">计时Id</param>
		/// <param name="kind">计时类型</param>
		/// <param name="interval">时间间隔(秒)</param>
		/// <param name="maxLoopTimes">循环次数(小于等于0按1次)</param>
		private void AddLogicTimer(int timerId, TimerKind kind, float interval, int maxLoopTimes)
		{
			// 获取节点
			TimerEntry node;
			if(_poolTimerNodes.Count > 0)
			{
				node = _poolTimerNodes.Dequeue();
			}
			else
			{
				node = new TimerEntry();
			}

			// 设置间隔
			if(interval < Mathf.Epsilon)
			{
				// Zero or negative intervals become 1 second, since with no forward step a Period
				// node would never leave the catch-up loop in Tick.
				Debug.LogError(StringTable.GetString931());
				interval = 1f;
			}

			// 设置循环
			if(maxLoopTimes <= 0)
			{
				maxLoopTimes = 1;
			}

			// 监听周期
			node.timerId = timerId;
			node.kind = kind;
			node.fireCount = 0;
			node.maxFires = maxLoopTimes;
			node.interval = interval;
			// The first fire comes one interval after the call: added at Time.time 10 with 0.5, it
			// fires on the first Tick at or after 10.5.
			node.nextFireTime = Time.time + interval;
			node.isActive = true;

			this._updateLogicSleep.Add(node);
		}


		/// <summary>
		/// 循环缓存数据
		/// </summary>
		internal void Tick()
		{
			// 添加缓存
			for(int i = 0; i < this._updateLogicSleep.Count; ++i)
			{
				TimerEntry node = this._updateLogicSleep[i];
				if(node.isActive)
				{
					this._updateLogicCache.Add(node);
				}
				else
				{
					// Nodes cancelled before their first Tick go straight back to the pool.
					_poolTimerNodes.Enqueue(node);
				}
			}
			this._updateLogicSleep.Clear();

			// 循环计时节点
			for(int i = 0; i < this._updateLogicCache.Count; ++i)
			{
				TimerEntry node = this._updateLogicCache[i];
				if(node.isActive == false)
				{
					continue;
				}

				// 循环计时
				while(node.isActive && Time.time >= node.nextFireTime)
				{
					// 增加计时
					node.fireCount++;

					// 设置单次截止
					node.nextFireTime += node.interval;

					// 调用脚本
					if(null != this._timerHandle)
					{
						// The callback may cancel this node, which ends the catch-up loop.
						this._timerHandle(node.timerId);
					}

					// 循环次数用尽
					if((node.kind != TimerKind.Period) && (node.fireCount >= node.maxFires))
					{
						// Only kinds other than Period stop on their own, after maxFires
						// callbacks; a Period node keeps firing until CancelTimer flags it.
						node.isActive = false;
						break;
					}
				}
			}

			// 移除节点
			this._updateLogicCache.RemoveAll(delegate(TimerEntry node)
			{
				// Inactive nodes, whether finished in this Tick or cancelled during callbacks, are
				// pooled and removed in one pass.
				if(node.isActive == false)
				{
					_poolTimerNodes.Enqueue(node);
					return true;
				}

				return false;
			});
		}
		#endregion

		/// <summary>
		/// 计时节点
		/// </summary>
		private sealed class TimerEntry
		{
			internal int timerId;
			internal TimerKind kind;
			/// <summary>
			/// Counts callbacks made so far and is compared with maxFires for kinds other than
			/// Period.
			/// </summary>
			internal int fireCount;
			internal int maxFires;
			internal float interval;
			/// <summary>
			/// Absolute deadline in Time.time seconds.
			/// </summary>
			internal float nextFireTime;
			internal bool isActive;
		}
	}
}
