/*
 * Holds a list of CParamNode entries and finds one by logic type and id, either through a per-type
 * dictionary cache or by a linear scan. It runs as a scene singleton. Nested types describe typed
 * material parameters (float, color, vector, texture), each tagged with a ParamKind. A
 * MaterialRegistry base supplies a static name-to-material dictionary and a helper that toggles
 * the agent color keyword on materials that have the matching property. Destroying the active
 * instance empties its own collections and clears that shared dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using Localization;

public class MaterialModifier : MonoBehaviour 
{
	static public readonly string AGENT_COLOR_SHADER_KEYWORD = StringTable.GetText138();
	
	/// <summary>
	/// Set by the first Awake; later instances never replace it.
	/// </summary>
	static private MaterialModifier m_cInstance = null;
	static public MaterialModifier Instance
	{
		get { return m_cInstance; }
	}
	
	public List<CParamNode> m_parameters = new List<CParamNode>();
	
	/// <summary>
	/// Length is (int)Fourth, i.e. three slots for First, Second and Third, which matches
	/// QueryParam's rejection of Fourth and above.
	/// </summary>
	private Dictionary<int, CParamNode>[] m_aParamQueryCache = new Dictionary<int, CParamNode>[(int)CParamNode.LogicType.Fourth];
	private Dictionary<int, MaterialRegistry> m_cAgentMatModifierSet = new Dictionary<int, MaterialRegistry>();
	
	/// <summary>
	/// Shader property id that SetAgentColorKeyword checks with HasProperty before touching the
	/// keyword; stays -1 until assigned elsewhere.
	/// </summary>
	public static int AGENT_COLOR_SHADER_PROPERTY = -1;
	/// <summary>
	/// Chooses the dictionary lookup over the list scan in QueryParam.
	/// </summary>
	private bool m_bSetupParamsCache = true;
	
	private void Awake()
	{
		// A second instance destroys its own GameObject and leaves the existing singleton in
		// place.
		if(null != m_cInstance)
		{
			Destroy(gameObject);
			Debug.LogWarning(StringTable.GetText139());
			return;
		}
		m_cInstance = this;
	}
	
	private void OnDestroy()
	{
		if(null != m_parameters)
			m_parameters.Clear();
		m_cAgentMatModifierSet.Clear();
		// The name registry is static, so destroying the singleton clears it for every user.
		if(m_cInstance == this)
			MaterialRegistry.MaterialsByName.Clear();
	}

	private CParamNode QueryParam(CParamNode.LogicType eLogicType, int nID)
	{	
		// Fourth or higher, an id of -1 (CParamNode's unset default) or a missing list all yield
		// null.
		if(eLogicType >= CParamNode.LogicType.Fourth || nID == -1 || null == m_parameters)
			return null;
			
		CParamNode res = null;
		
		if(m_bSetupParamsCache)
		{
			m_aParamQueryCache[(int)eLogicType].TryGetValue(nID, out res);
		}
		else
		{	
			// The scan returns the first node whose type and id both match, skipping null entries.
			for(int i = 0; i < m_parameters.Count; i++)
			{
				CParamNode node = m_parameters[i];
				if(null != node && eLogicType == node.m_logicType && nID == node.m_id)
				{
					res = node;
					break;
				}
			}
		}
		return res; 
	}
	
	public class MaterialParam
	{
		public enum ParamKind
		{
			None = 0,
			Float,
			Color,
			Vector,
			Texture,
			Other,
		}
		
		/// <summary>
		/// Set by each subclass constructor; a plain MaterialParam keeps None.
		/// </summary>
		protected ParamKind Kind;
		public string Name = string.Empty;
		
		public MaterialParam(string property)
		{
			Name = property;
		}
		
		public string GetName()
		{
			return Name;
		}
		
		public ParamKind GetKind()
		{
			return Kind;
		}
	}
	
	public class FloatParam : MaterialParam
	{
		public float FloatValue;
		
		public FloatParam(string property, float value) : base(property)
		{
			FloatValue = value;
			Kind = ParamKind.Float;
		}
	}
	
	public class ColorParam : MaterialParam
	{
		public Color ColorValue;
		
		public ColorParam(string property, Color value) : base(property)
		{
			ColorValue = value;
			Kind = ParamKind.Color;
		}
	}
	
	public class VectorParam : MaterialParam
	{
		public Vector4 VectorValue;
		
		public VectorParam(string property, Vector4 value) : base(property)
		{
			VectorValue = value;
			Kind = ParamKind.Vector;
		}
	}
	
	public class TextureParam : MaterialParam
	{
		public Texture TextureValue;
		
		public TextureParam(string property, Texture value) : base(property)
		{
			TextureValue = value;
			Kind = ParamKind.Texture;
		}
	}
	
	public class MaterialRegistry
	{
		static public Dictionary<string, Material> MaterialsByName = new Dictionary<string, Material>();
		
		public MaterialRegistry()
		{
		}
		
		~MaterialRegistry()
		{
		}
		
		/// <summary>
		/// Does nothing for a null material or one lacking AGENT_COLOR_SHADER_PROPERTY; otherwise
		/// bShow enables the keyword and false disables it.
		/// </summary>
		protected void SetAgentColorKeyword(Material material, bool bShow)
		{
			if(null == material)
				return;
			if(!material.HasProperty(AGENT_COLOR_SHADER_PROPERTY))
				return;
			
			if(bShow)
			{
				material.EnableKeyword(AGENT_COLOR_SHADER_KEYWORD);
			}
			else
			{
				material.DisableKeyword(AGENT_COLOR_SHADER_KEYWORD);
			}
		}
	}
}
