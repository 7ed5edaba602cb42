/*
 * Selects a material for a node identified by a logic type and an id. GetProperMaterial cuts the
 * given material name at the instance affix, appends the logic-type name and id in brackets, and
 * looks for an override material with exactly that name. If there is none, it falls back to the
 * template material. Each composed name's result, including a miss, is memoized in a private
 * dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System;
using Game.Util;
using Localization;

[System.Serializable]
public class CParamNode
{
	public enum LogicType
	{
		First = 0,
		Second,
		Third,
		Fourth,
	}
	
	/// <summary>
	/// One slot per LogicType value, read at index (int)m_logicType when composing the name.
	/// </summary>
	static public string[] m_aLogicTypeNameCache = new string[Enum.GetNames(typeof(LogicType)).Length];
	/// <summary>
	/// Separators and affix used only to build and trim the lookup name in GetProperMaterial.
	/// </summary>
	static public readonly string BRACKET_LEFT = StringTable.GetText134();
	static public readonly string BRACKET_RIGHT = StringTable.GetText135();
	static public readonly string UNDERLINE = StringTable.GetText136();
	static public readonly string MATERIAL_INSTANCE_AFFIX = StringTable.GetText137();
	public int m_id = -1;
	public CParamNode.LogicType m_logicType;
	public Material m_templateMaterial;
	public List<Material> m_overrideMaterials = new List<Material>();
	
	/// <summary>
	/// Maps a composed name to its index in m_overrideMaterials, or -1 when nothing matched;
	/// entries are never removed here, so a cached index is reused as is after the list changes.
	/// </summary>
	private Dictionary<string, int> m_cOverrideMaterialNameCache = new Dictionary<string, int>();
	
	public Material GetProperMaterial(string strMaterialName)
	{
		if(null == m_overrideMaterials || m_overrideMaterials.Count == 0 || string.IsNullOrEmpty(strMaterialName))
			return m_templateMaterial;
		
		StringBuilder strTargetName = SharedStringBuilder.GetSharedBuilder();
		// The base name ends where the affix starts, or is the whole name if the affix is absent;
		// e.g. "Stone" + affix + "x" gives "Stone", then "Stone" + BRACKET_LEFT + type name +
		// UNDERLINE + id + BRACKET_RIGHT.
		int affixIndex = strMaterialName.IndexOf(MATERIAL_INSTANCE_AFFIX);
		affixIndex = affixIndex < 0 ? strMaterialName.Length : affixIndex;
		strTargetName.Length = 0;
		strTargetName.Append(strMaterialName);
		string subStr = strTargetName.ToString(0, affixIndex);
		strTargetName.Length = 0;
		strTargetName.Append(subStr);
		strTargetName.Append(BRACKET_LEFT);
		strTargetName.Append(m_aLogicTypeNameCache[(int)m_logicType]);
		strTargetName.Append(UNDERLINE);
		strTargetName.Append(m_id);
		strTargetName.Append(BRACKET_RIGHT);
		string strObjName = strTargetName.ToString();
		
		int nMatCount = m_overrideMaterials.Count;
		int nIdx = -1;
		// A cached hit skips the scan; a cached -1 falls through to the template material.
		if(m_cOverrideMaterialNameCache.TryGetValue(strObjName, out nIdx))
		{
			if(nIdx < 0 || nIdx >= nMatCount)
			{
				//after checking failed, we don't clear the cache data,
				//all we should do is to check the param data in the params node, find some mistakes
				return m_templateMaterial;
			}
			
			return m_overrideMaterials[nIdx];
		}
		
		nIdx = -1;
		// Linear scan by exact name that skips null slots; with duplicate names the lowest index
		// wins.
		for(int i = 0; i < nMatCount; i++)
		{
			Material cCheckMat = m_overrideMaterials[i];
			if(cCheckMat == null)
				continue;
			if(string.Equals(cCheckMat.name, strObjName))
			{
				nIdx = i;
				break;
			}
		}
		if(nIdx < 0 || nIdx >= nMatCount)
		{
			// Misses are cached as -1 so later calls with the same name skip the scan.
			m_cOverrideMaterialNameCache.Add(strObjName, -1);
			return m_templateMaterial;
		}
		
		m_cOverrideMaterialNameCache.Add(strObjName, nIdx);
		return m_overrideMaterials[nIdx];
	}
	
	/// <summary>
	/// Compares logic type and id only, ignoring materials; this is an overload rather than an
	/// override of object.Equals, and a null argument throws.
	/// </summary>
	public bool Equals(CParamNode cObj)
	{
		return cObj.m_logicType == this.m_logicType && cObj.m_id == this.m_id;
	}
}
