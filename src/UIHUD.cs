/*
 * Coordinates a unit's HUD pieces from prefab and offset pairs set in the Inspector. The HP bar,
 * the status-effect row and one floating-text holder per Quality value are each spawned on first
 * use through VersionStrings.Instance.SpawnHudChild. DestroyUIObject hands every spawned piece
 * back to RootUGUIHUD's pool and sets _Released so a second call does nothing. CreateUIObject
 * copies the float properties into the indexed table and clears _Released. AddFloatText reads that
 * table, so CreateUIObject must run before floating text is added.
 */
using UnityEngine;

[AddComponentMenu("Game/UI/UIHUD")]
public class UIHUD : MonoBehaviour
{
    #region Class HUDProperty
    /// <summary>
    /// A prefab to spawn, plus the position passed to SpawnHudChild with it.
    /// </summary>
    [System.Serializable]
    public class HUDProperty
    {
        public GameObject Prefab;
        public Vector3 Position;
    }
    #endregion Class HUDProperty

    #region variable
    [SerializeField]
    private HUDProperty PropertyFloatUGUIBeHit;
    [SerializeField]
    private HUDProperty PropertyFloatUGUICriticalBeHit;
    [SerializeField]
    private HUDProperty PropertyFloatUGUIBeHeal;
    [SerializeField]
    private HUDProperty PropertyGainUGUIExp;

    [SerializeField]
    private HUDProperty PropertyUGUIFix;
    [SerializeField]
    private HUDProperty PropertyUGUIStateEffect;
    #endregion variable

    #region member

    private UGUIHUDFix UGUIHUDFix;
    private UGUIHUDStateEffect UGUIHUDStateEffect;
    /// <summary>
    /// Both arrays are indexed by casting a Quality value to int and sized by Quality.Max.
    /// </summary>
    private UGUIHUDFloat[] UGUIHUDFloat = new UGUIHUDFloat[(int)Game.Core.Quality.Max];
    private HUDProperty[] floatPropp = new HUDProperty[(int)Game.Core.Quality.Max];

    [SerializeField]
    private bool isShowHud;

    /// <summary>
    /// Set after the pieces go back to the pool, and cleared by Awake and CreateUIObject so the
    /// pieces can be released again later.
    /// </summary>
    private bool _Released;
    #endregion

    #region mono_method
    void Awake()
    {
        _Released = false;
    }

    /// <summary>
    /// Copies five of the six property references and keeps this object's own state-effect
    /// property; HUDProperty is a class, so both components then share the same instances.
    /// </summary>
    public void CopyHUDProperty(UIHUD sourceUIHUD)
    {
        PropertyFloatUGUIBeHit = sourceUIHUD.PropertyFloatUGUIBeHit;
        PropertyFloatUGUICriticalBeHit = sourceUIHUD.PropertyFloatUGUICriticalBeHit;
        PropertyFloatUGUIBeHeal = sourceUIHUD.PropertyFloatUGUIBeHeal;
        PropertyUGUIFix = sourceUIHUD.PropertyUGUIFix;
        PropertyGainUGUIExp = sourceUIHUD.PropertyGainUGUIExp;
    }

    void OnDestroy()
    {
        DestroyUIObject();
    }

    #endregion mono_method

    #region public interface
    public void CreateUIObject()
    {
        // Until this runs the table entries are null, and AddFloatText reads .Prefab from them
        // when it spawns a holder.
        floatPropp[(int)Game.Core.Quality.UGUIBeHit] = PropertyFloatUGUIBeHit;
        floatPropp[(int)Game.Core.Quality.UGUICriticalBeHit] = PropertyFloatUGUICriticalBeHit;
        floatPropp[(int)Game.Core.Quality.UGUIBeHeal] = PropertyFloatUGUIBeHeal;
        floatPropp[(int)Game.Core.Quality.UGUIGainExp] = PropertyGainUGUIExp;
        _Released = false;
    }

    public void DestroyUIObject()
    {
        if (_Released)
        {
            return;
        }

        for (int i = 0; i < (int)Game.Core.Quality.Max; ++i)
        {
            if (null != UGUIHUDFloat[i])
            {
                // Each slot is cleared after its object goes back to the pool, so the next
                // AddFloatText spawns a new holder.
                RootUGUIHUD.Instance.ResetHUDPool(UGUIHUDFloat[i].gameObject, UGUIHUDFloat[i].name);
                UGUIHUDFloat[i] = null;
            }
        }

        if (null != UGUIHUDFix)
        {
            RootUGUIHUD.Instance.ResetHUDPool(UGUIHUDFix.gameObject, UGUIHUDFix.name);
            UGUIHUDFix = null;
        }

        if (null != UGUIHUDStateEffect)
        {
            RootUGUIHUD.Instance.ResetHUDPool(UGUIHUDStateEffect.gameObject, UGUIHUDStateEffect.name);
            UGUIHUDStateEffect = null;
        }

        _Released = true;
    }

    public void CreateHUDFix()
    {
        // Spawns at most once and only when a property is assigned; SetHp relies on this to create
        // the bar lazily.
        if (null == UGUIHUDFix && PropertyUGUIFix != null)
            UGUIHUDFix = Game.Core.VersionStrings.Instance.SpawnHudChild<UGUIHUDFix>(this, PropertyUGUIFix.Prefab, PropertyUGUIFix.Position);
    }

    public void SetHp(float hp)
    {
        if (null == UGUIHUDFix)
        {
            CreateHUDFix();
        }

        if (null != UGUIHUDFix)
        {
            UGUIHUDFix.SetHp(hp);
        }
    }

    /// <summary>
    /// Add Float Text
    /// </summary>
    public void AddFloatText(Game.Core.Quality textType, object obj)
    {
        // Rejects out-of-range values, including ints cast to Quality, before they are used as
        // array indexes.
        if (textType < 0 || textType >= Game.Core.Quality.Max)
        {
            return;
        }

        // Also passes when the global HudSwitch override is on, even if this HUD's own flag is
        // off.
        if (!IsShowHud)
        {
            return;
        }

        if (null == UGUIHUDFloat[(int)textType])
        {
            UGUIHUDFloat[(int)textType] = Game.Core.VersionStrings.Instance.SpawnHudChild<UGUIHUDFloat>(this, floatPropp[(int)textType].Prefab, floatPropp[(int)textType].Position);
        }

        if (null != UGUIHUDFloat[(int)textType])
        {
            // A holder deactivates itself showTime after its last Add, so it is turned back on
            // before new text goes in.
            if (!UGUIHUDFloat[(int)textType].gameObject.activeSelf)
            {
                UGUIHUDFloat[(int)textType].gameObject.SetActive(true);
            }
            UGUIHUDFloat[(int)textType].Add(obj);
        }
    }

    public void CreateHUDStateEffect()
    {
        if (null == UGUIHUDStateEffect && PropertyUGUIStateEffect != null)
            UGUIHUDStateEffect = Game.Core.VersionStrings.Instance.SpawnHudChild<UGUIHUDStateEffect>(this, PropertyUGUIStateEffect.Prefab, PropertyUGUIStateEffect.Position);
    }

    public void SetStateEffect(int nBuffId, bool IsAdd)
    {
        SSkillDataDamage DateBase = null;
        DateBase = (SSkillDataDamage)ConfigTables.DataTables.GetRecord(ConfigTables.DataTableId.SkillDataDamage, nBuffId);

        // Same config filter as UGUIHUDStateEffect.Delete, so buffs with no icon name never create
        // the state-effect row.
        if (null == DateBase || null == DateBase.StatusEffectUIName || DateBase.StatusEffectUIName.Length <= 2)
            return;

        if (null == UGUIHUDStateEffect)
        {
            CreateHUDStateEffect();
        }

        if (null != UGUIHUDStateEffect)
        {
            if(IsAdd)
            {

            }
            else
            {
                // Removal is keyed by buff id; the row recomputes its remaining slots.
                UGUIHUDStateEffect.Delete(nBuffId);
            }
        }
    }
    #endregion public interface

    #region private interface
    /// <summary>
    /// Affects only the HP bar, and only once it has been spawned.
    /// </summary>
    public void Show()
    {
        if (null != UGUIHUDFix)
        {
            if (!UGUIHUDFix.gameObject.activeSelf)
            {
                UGUIHUDFix.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// The getter ORs the local flag with HudSwitch's override; the setter changes only the local
    /// flag, so it cannot hide a HUD while the override is on.
    /// </summary>
    public bool IsShowHud
    {
        get
        {
            return isShowHud || Game.Core.HudSwitch.HudOverride();
        }
        set
        {
            isShowHud = value;
        }
    }
    #endregion private interface
}
