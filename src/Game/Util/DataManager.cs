/*
 * Typed lookups over the config tables, with no state of their own. Single-row getters fetch a row
 * by table id and key through DataTables.GetRecord and cast it with as, so a row of another class
 * also comes back as null. The sub-skill lookup chains two of these: first the skill row, then the
 * id held in one of its ten slots. The list builders walk every row of a table and keep the ones
 * of the right class. The base-card list is the one exception: it comes from CardDataLoader, not
 * DataTables.
 */
using System.Collections.Generic;
using ConfigTables;

namespace Game.Util
{
	/// <summary>
	/// Typed lookups over the loaded config tables, one per row class. Each returns null when the
	/// table is not loaded or the id has no row.
	/// </summary>
	[SLua.CustomLuaClass]
	public static class DataManager
	{
		/// <summary>
		/// Lookup by the sub-skill row's own id; the two-argument overload ends here after reading
		/// a slot.
		/// </summary>
		public static SSkillDataSub GetSkillDataSub(int id)
		{
			return DataTables.GetRecord(DataTableId.SkillDataSub, id) as SSkillDataSub;
		}

		/// <summary>
		/// The sub-skill in slot index (0 to 9, IDSkillSub0..IDSkillSub9) of skill skillId.
		/// </summary>
		public static SSkillDataSub GetSkillDataSub(int skillId, int index)
		{
			SSkillData skill = GetSkillData(skillId);
			if (skill == null)
			{
				return null;
			}

			int subId;
			// An index outside 0 to 9 returns null before any sub-skill lookup. For example, index
			// 3 reads IDSkillSub3, say 1203, and the method returns GetSkillDataSub(1203).
			switch (index)
			{
				case 0: subId = skill.IDSkillSub0; break;
				case 1: subId = skill.IDSkillSub1; break;
				case 2: subId = skill.IDSkillSub2; break;
				case 3: subId = skill.IDSkillSub3; break;
				case 4: subId = skill.IDSkillSub4; break;
				case 5: subId = skill.IDSkillSub5; break;
				case 6: subId = skill.IDSkillSub6; break;
				case 7: subId = skill.IDSkillSub7; break;
				case 8: subId = skill.IDSkillSub8; break;
				case 9: subId = skill.IDSkillSub9; break;
				default: return null;
			}

			// The slot value is passed on unchecked, so a slot whose id has no row gives null
			// here.
			return GetSkillDataSub(subId);
		}

		public static SSkillData GetSkillData(int id)
		{
			return DataTables.GetRecord(DataTableId.SkillData, id) as SSkillData;
		}

		public static SStageData GetStageData(int id)
		{
			return DataTables.GetRecord(DataTableId.StageData, id) as SStageData;
		}

		/// <summary>
		/// Ids of the stages whose StageType equals type, in table order; empty when none match.
		/// </summary>
		public static List<int> GetStageIdType(int type)
		{
			List<int> ids = new List<int>();
			Dictionary<int, ConfigRow> rows = DataTables.GetRecords(DataTableId.StageData);
			if (rows == null)
			{
				// A table that is not loaded gives an empty list rather than null, so callers can
				// iterate the result without a check.
				return ids;
			}

			foreach (ConfigRow row in rows.Values)
			{
				// Rows whose target is not an SStageData are skipped rather than failing the cast.
				SStageData stage = row.GetTarget() as SStageData;
				if (stage != null && stage.StageType == type)
				{
					ids.Add(stage.StageId);
				}
			}
			return ids;
		}

		public static SNPCData GetNpcData(int id)
		{
			return DataTables.GetRecord(DataTableId.NPCData, id) as SNPCData;
		}

		public static SArmoryData GetArmoryData(int id)
		{
			return DataTables.GetRecord(DataTableId.ArmoryData, id) as SArmoryData;
		}

		public static SBaseCardData GetBaseCardData(int id)
		{
			return DataTables.GetRecord(DataTableId.BaseCardData, id) as SBaseCardData;
		}

		public static SCardCallGroupData GetCardCallGroupData(int id)
		{
			return DataTables.GetRecord(DataTableId.CardCallGroupData, id) as SCardCallGroupData;
		}

		/// <summary>
		/// The base cards of one CardType, sorted by Order (then by IDCard for equal orders).
		/// </summary>
		public static List<SBaseCardData> GetOrderByBaseCardData(byte cardType)
		{
			List<SBaseCardData> cards = new List<SBaseCardData>();
			// Filters the full card list from CardDataLoader; the list is rebuilt on every call.
			foreach (SBaseCardData card in GetAllBaseCardData())
			{
				if (card.CardType == cardType)
				{
					cards.Add(card);
				}
			}

			// The IDCard tie-break makes the order independent of input order. For example,
			// (Order, IDCard) pairs (2,7), (1,9), (1,4) sort to (1,4), (1,9), (2,7).
			cards.Sort((a, b) => a.Order != b.Order ? a.Order.CompareTo(b.Order) : a.IDCard.CompareTo(b.IDCard));
			return cards;
		}

		public static List<SBaseCardData> GetAllBaseCardData()
		{
			return Game.Core.CardDataLoader.GetAllCardData();
		}

		/// <summary>
		/// Ids of every commander row, in table order.
		/// </summary>
		public static List<int> GetAllCommanderData()
		{
			List<int> ids = new List<int>();
			Dictionary<int, ConfigRow> rows = DataTables.GetRecords(DataTableId.CommanderInfo);
			if (rows == null)
			{
				// As in GetStageIdType, a missing table gives an empty list.
				return ids;
			}

			foreach (ConfigRow row in rows.Values)
			{
				// Only CCommanderInfo rows contribute their IDCommander; other rows are skipped.
				CCommanderInfo commander = row.GetTarget() as CCommanderInfo;
				if (commander != null)
				{
					ids.Add(commander.IDCommander);
				}
			}
			return ids;
		}

		public static CCommanderInfo GetCommanderData(int id)
		{
			return DataTables.GetRecord(DataTableId.CommanderInfo, id) as CCommanderInfo;
		}

		public static SCommanderGroup GetCommanderGroupData(int id)
		{
			return DataTables.GetRecord(DataTableId.CommanderGroup, id) as SCommanderGroup;
		}

		public static STechnoCardData GetTechnoCardData(int id)
		{
			return DataTables.GetRecord(DataTableId.TechnoCardData, id) as STechnoCardData;
		}

		public static SExpData GetExpData(int id)
		{
			return DataTables.GetRecord(DataTableId.ExpData, id) as SExpData;
		}

		public static SMissionData GetMissionData(int id)
		{
			return DataTables.GetRecord(DataTableId.MissionData, id) as SMissionData;
		}

		public static SSkinData GetSkinData(int id)
		{
			return DataTables.GetRecord(DataTableId.SkinData, id) as SSkinData;
		}

		public static CSportsAward GetSportsAwardData(int id)
		{
			return DataTables.GetRecord(DataTableId.CSportsAward, id) as CSportsAward;
		}

		public static SBuffMutexData GetMutexData(int id)
		{
			return DataTables.GetRecord(DataTableId.BuffMutexData, id) as SBuffMutexData;
		}

		public static SResearchAwardData GetResearchAwardData(int id)
		{
			return DataTables.GetRecord(DataTableId.ResearchAwardData, id) as SResearchAwardData;
		}
	}
}
