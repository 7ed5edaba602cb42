/*
 * Collects every row of the BaseCardData config table as SBaseCardData. Each call returns a new
 * list, which is empty when the table lookup gives null.
 */
using ConfigTables;
using SLua;
using System.Collections.Generic;
using UnityEngine;

namespace Game.Core
{
	[CustomLuaClass]
	public static class CardDataLoader
	{
		public static List<SBaseCardData> GetAllCardData()
		{
			List<SBaseCardData> list = new List<SBaseCardData>();
			Dictionary<int, ConfigRow> dictionary = DataTables.GetRecords(DataTableId.BaseCardData);
			List<SBaseCardData> result;
			if (dictionary == null)
			{
				result = list;
			}
			else
			{
				foreach (ConfigRow current in dictionary.Values)
				{
					// A row whose target is not an SBaseCardData makes this cast throw
					// InvalidCastException.
					SBaseCardData item = (SBaseCardData)current.GetTarget();
					list.Add(item);
				}
				result = list;
			}
			return result;
		}
	}
}
