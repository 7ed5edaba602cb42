/*
 * Maps agent root-object names to texture-name affixes set in the inspector, behind one scene-wide
 * instance. Awake claims the static instance, or destroys a later duplicate's game object. It then
 * builds the lookup by appending a fixed string-table suffix to each configured agent name.
 * GetAgentTextureAffixByName reads that lookup, and OnDestroy clears the instance only if it still
 * points at this component.
 */
using UnityEngine;
using System.Collections.Generic;

// /////////////////////////////////////////////////////
// 功能：Agent染色，(最简单的代码，最快的完成功能，最少的bug)
// /////////////////////////////////////////////////////
public class AgentTintColorInScene : MonoBehaviour
{
    // 验重父母的名字
    static readonly string GAME_OBJECT_CLONE_AFFIX = Localization.StringTable.GetText131();
    /// <summary>
    /// Set by the first Awake to run and cleared in OnDestroy, so Instance is null before any
    /// instance wakes and after it is destroyed; callers must check for null.
    /// </summary>
    static AgentTintColorInScene m_cInstance;
    public static AgentTintColorInScene Instance
    {
        get { return m_cInstance; }
    }

    [System.Serializable]
    public class AgentInfoNode
    {
        public string m_agentName = string.Empty;
        public string m_textureName = string.Empty;
    }


    /// <summary>
    /// Entries with an empty agent name or texture name are skipped when the lookup is built.
    /// </summary>
    public AgentInfoNode[] m_agentNameList;

    public Color m_agentTintColor = Color.white;

    public float m_colorIntensity = 1.0f;

    /// <summary>
    /// Keys are the configured agent name plus GAME_OBJECT_CLONE_AFFIX, so lookups must pass that
    /// full root name, not the bare configured name.
    /// </summary>
    Dictionary<string, string> m_cAgentNameContainer = new Dictionary<string, string>();

    void Awake()
    {
        if (null != m_cInstance)
        {
            // The duplicate's whole game object is destroyed, and the early return keeps it from
            // touching the shared instance or building a lookup.
            Object.Destroy(this.gameObject);
            Debug.LogWarning(Localization.StringTable.GetText132());

            return;
        }

        m_cInstance = this;
        if (null != m_agentNameList)
        {
            for (int iCounter = 0; iCounter < m_agentNameList.Length; ++iCounter)
            {
                if (string.IsNullOrEmpty(m_agentNameList[iCounter].m_agentName) || string.IsNullOrEmpty(m_agentNameList[iCounter].m_textureName))
                {
                    continue;
                }

                // The builder is shared, so its length is reset to zero first to drop text left by
                // another caller.
                var stringFlay = Game.Util.SharedStringBuilder.GetSharedBuilder();
                stringFlay.Length = 0;
                stringFlay.Append(m_agentNameList[iCounter].m_agentName);
                stringFlay.Append(GAME_OBJECT_CLONE_AFFIX);
                string strFinalAgentName = stringFlay.ToString();
                // When two entries share an agent name, only the first entry's texture name is
                // kept.
                if (false == m_cAgentNameContainer.ContainsKey(strFinalAgentName))
                {
                    m_cAgentNameContainer.Add(strFinalAgentName, m_agentNameList[iCounter].m_textureName);
                }
            }
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    void OnDestroy()
    {
        if (m_cInstance == this)
        {
            m_cInstance = null;
        }
    }

    /// <summary>
    /// 注意传入的agent名称为根游戏物体名称(不是skinnedMeshRender所在游戏物体名字)
    /// </summary>
    /// <param name="strAgentName">Root game object's name</param>
    public string GetAgentTextureAffixByName(string strAgentName)
    {
        // Null, empty and unregistered names all give string.Empty; empty texture names are never
        // stored, so an empty result always means no match.
        if (string.IsNullOrEmpty(strAgentName))
        {
            return string.Empty;
        }

        string strRetAffix = string.Empty;
        if (false == m_cAgentNameContainer.TryGetValue(strAgentName, out strRetAffix))
        {
            return string.Empty;
        }

        return strRetAffix;
    }
}
