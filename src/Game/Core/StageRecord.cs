/*
 * Holds one stage's identity and placement as private fields behind getter and setter pairs,
 * exposed to Lua; no setter checks its value. Until they are set, stage id, key and index read -1,
 * and row and column read 65535.
 */
namespace Game.Core
{
	/// <summary>
	/// 关卡记录
	/// </summary>
	[SLua.CustomLuaClass]
	public class StageRecord
	{
		/// <summary>
		/// 等级
		/// </summary>
		private int _level;

		/// <summary>
		/// 阶级
		/// </summary>
		private int _tier;

		/// <summary>
		/// 关卡Id
		/// </summary>
		private int _stageId = -1;

		/// <summary>
		/// 关卡键值
		/// </summary>
		private long _stageKey = -1L;

		/// <summary>
		/// 行索引
		/// </summary>
		private ushort _rowIndex = 65535;

		/// <summary>
		/// 列索引
		/// </summary>
		private ushort _colIndex = 65535;

		/// <summary>
		/// 索引
		/// </summary>
		private int _index = -1;

		/// <summary>
		/// 标签
		/// </summary>
		private string _label = string.Empty;

		/// <summary>
		/// StageRegistry looks this id up in the stage config to choose the dictionary that stores
		/// the record.
		/// </summary>
		public int GetStageId()
		{
			return this._stageId;
		}

		public void SetStageId(int stageId)
		{
			this._stageId = stageId;
		}

		public long GetStageKey()
		{
			return this._stageKey;
		}

		public void SetStageKey(long stageKey)
		{
			this._stageKey = stageKey;
		}

		public ushort GetRowIndex()
		{
			return this._rowIndex;
		}

		public void SetRowIndex(ushort rowIndex)
		{
			this._rowIndex = rowIndex;
		}

		public ushort GetColIndex()
		{
			return this._colIndex;
		}

		public void SetColIndex(ushort colIndex)
		{
			this._colIndex = colIndex;
		}

		/// <summary>
		/// StageRegistry keys normal stages by this index, so changing it after Register leaves the
		/// record under its old key.
		/// </summary>
		public int GetIndex()
		{
			return this._index;
		}

		public void SetIndex(int index)
		{
			this._index = index;
		}

		public string GetLabel()
		{
			return this._label;
		}

		public void SetLabel(string label)
		{
			this._label = label;
		}

		public int GetLevel()
		{
			return this._level;
		}

		public void SetLevel(int level)
		{
			this._level = level;
		}

		public int GetTier()
		{
			return this._tier;
		}

		public void SetTier(int tier)
		{
			this._tier = tier;
		}
	}
}
