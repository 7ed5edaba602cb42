/*
 * Keeps registered StageRecord objects in three dictionaries, chosen by the stage type that config
 * data gives for the record's stage id, and notifies listeners after each Register or Unregister.
 * Special and elite stages are keyed by stage id and normal stages by the record's index, so
 * Unregister needs both values. An id with no config entry is ignored and triggers no
 * notification.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Game.Util;

namespace Game.Core
{
	/// <summary>
	/// 关卡登记
	/// </summary>
	[SLua.CustomLuaClass]
	public sealed class StageRegistry
	{
		/// <summary>
		/// 变更回调
		/// </summary>
		private Action _changed;

		/// <summary>
		/// 特殊关卡
		/// </summary>
		private readonly Dictionary<int, StageRecord> _specialStages = new Dictionary<int, StageRecord>();

		/// <summary>
		/// 精英关卡
		/// </summary>
		private readonly Dictionary<int, StageRecord> _eliteStages = new Dictionary<int, StageRecord>();

		/// <summary>
		/// 普通关卡(按索引)
		/// </summary>
		private readonly Dictionary<int, StageRecord> _normalStages = new Dictionary<int, StageRecord>();

		/// <summary>
		/// 添加变更监听
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal void AddChangedListener(Action listener)
		{
			// Synchronized holds a lock on this instance for the whole call, so concurrent adds
			// and removes of listeners do not race on the delegate field.
			this._changed += listener;
		}

		/// <summary>
		/// 移除变更监听
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		internal void RemoveChangedListener(Action listener)
		{
			this._changed -= listener;
		}

		/// <summary>
		/// 登记关卡
		/// </summary>
		/// <param name="record">关卡记录</param>
		public void Register(StageRecord record)
		{
			SStageData data = DataManager.GetStageData(record.GetStageId());
			if(data == null)
			{
				return;
			}

			switch((ConfigTables.StageType)data.StageType)
			{
				case ConfigTables.StageType.Special:
					// When the key is already present, the new record is not stored and does not
					// replace the first one.
					if(this._specialStages.ContainsKey(record.GetStageId()) == false)
					{
						this._specialStages.Add(record.GetStageId(), record);
					}
					break;
				case ConfigTables.StageType.Elite:
					if(this._eliteStages.ContainsKey(record.GetStageId()) == false)
					{
						this._eliteStages.Add(record.GetStageId(), record);
					}
					break;
				case ConfigTables.StageType.Normal:
					// Normal stages are keyed by GetIndex, so two different normal stage ids with
					// the same index share one slot.
					if(this._normalStages.ContainsKey(record.GetIndex()) == false)
					{
						this._normalStages.Add(record.GetIndex(), record);
					}
					break;
			}

			// Listeners run after every Register that found config data, even when the record was
			// a duplicate or its type matched no case.
			if(null != this._changed)
			{
				this._changed();
			}
		}

		/// <summary>
		/// 注销关卡
		/// </summary>
		/// <param name="stageId">关卡Id</param>
		/// <param name="index">索引</param>
		public void Unregister(int stageId, int index)
		{
			SStageData data = DataManager.GetStageData(stageId);
			if(data == null)
			{
				return;
			}

			// The stage id's config type picks the dictionary; index is only read for normal
			// stages.
			switch((ConfigTables.StageType)data.StageType)
			{
				case ConfigTables.StageType.Special:
					if(this._specialStages.ContainsKey(stageId))
					{
						this._specialStages.Remove(stageId);
					}
					break;
				case ConfigTables.StageType.Elite:
					if(this._eliteStages.ContainsKey(stageId))
					{
						this._eliteStages.Remove(stageId);
					}
					break;
				case ConfigTables.StageType.Normal:
					if(this._normalStages.ContainsKey(index))
					{
						this._normalStages.Remove(index);
					}
					break;
			}

			if(null != this._changed)
			{
				this._changed();
			}
		}

		/// <summary>
		/// 获取全部关卡
		/// </summary>
		/// <returns>关卡列表</returns>
		internal List<StageRecord> GetAllStages()
		{
			// Returns a new list ordered special, then elite, then normal, each group in
			// dictionary enumeration order; the record objects themselves are shared with the
			// registry.
			int count = this._specialStages.Count + this._eliteStages.Count + this._normalStages.Count;
			List<StageRecord> stages = new List<StageRecord>(count);
			stages.AddRange(this._specialStages.Values);
			stages.AddRange(this._eliteStages.Values);
			stages.AddRange(this._normalStages.Values);
			return stages;
		}
	}
}
