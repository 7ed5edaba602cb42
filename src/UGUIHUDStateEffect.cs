/*
 * Lays out status-effect icons in a row above a target. effectList holds the icon objects, and
 * targetPostition holds the slot for each icon at the same index. Delete looks up the buff's
 * damage config record and builds the icon's expected name from it. It then destroys matching
 * icons, drops their slots and recomputes the remaining slots. Disabling the component destroys
 * every icon and clears both lists.
 */
using System;
using SLua;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[RequireComponent(typeof(UGUIFollowTarget))]
public class UGUIHUDStateEffect : MonoBehaviour
{
    public float speed = 75f;

    /// <summary>
    /// Parallel to targetPostition: ReCalPosition writes targetPostition[i] for each icon, so that
    /// list must be at least as long as this one.
    /// </summary>
    private List<GameObject> effectList;
    private List<Vector3> targetPostition;

    private float width;
    /// <summary>
    /// Horizontal spacing between icon slots, used by ReCalPosition.
    /// </summary>
    public float cellWidth = 45;
    
    #region public interface
    void Awake()
    {
        effectList = new List<GameObject>();
        targetPostition = new List<Vector3>();

        // Needs a RectTransform on the same object.
        width = GetComponent<RectTransform>().rect.width;
    }
    
    void Update()
    {
    }
    void OnEnalbe()
    { }

    void OnDisable()
    {
        Reset();
    }

    private void Reset()
    {
        if (effectList.Count > 0)
        {
            // The predicate destroys each GameObject and returns true, so every icon is destroyed
            // and removed in one pass.
            effectList.RemoveAll(delegate (GameObject go)
            {
                GameObject.Destroy(go);
                return true;
            });
            effectList.Clear();
        }
        targetPostition.Clear();
    }

    public void Delete(int nBuffId)
    {
        SSkillDataDamage DateBase = null;
        DateBase = (SSkillDataDamage)ConfigTables.DataTables.GetRecord(ConfigTables.DataTableId.SkillDataDamage, nBuffId);

        // Buffs with no record, or with a UI name of two characters or fewer, have no icon and are
        // ignored.
        if(null == DateBase || null == DateBase.StatusEffectUIName || DateBase.StatusEffectUIName.Length <= 2)
            return;

        var deleteTargetPositionList = new List<Vector3>();
        effectList.RemoveAll(delegate (GameObject go)
        {
            // An icon matches when its name equals the configured UI name, then a string-table
            // separator, then the buff id.
            if (null != go && go.name == (DateBase.StatusEffectUIName + Localization.StringTable.GetText136() + nBuffId))
            {
                var nIndex = effectList.IndexOf(go);
               
                // An index with no matching slot logs a warning, but the icon is still destroyed
                // and removed.
                if(nIndex < 0 || nIndex >= targetPostition.Count)
                {
                    Debug.LogWarning(Localization.StringTable.GetEffectIndexWarning() + nIndex);
                    Destroy(go);
                    return true;
                }
                deleteTargetPositionList.Add(targetPostition[nIndex]);
                Destroy(go);
                return true;
            }
            return false;
        });

        for (var i = 0; i < deleteTargetPositionList.Count; ++i)
        {
            // List.Remove drops the first position equal to each collected value, not necessarily
            // the slot at the original index.
            targetPostition.Remove(deleteTargetPositionList[i]);
        }

        ReCalPosition(false);
    }
    #endregion
    
    #region private interface
    /// <summary>
    /// Slot layout: one icon sits at 0 and two sit at ±cellWidth/2. For three or more, slot i is
    /// cellWidth*(i - n + 2), so with 45 and four icons the slots are -90, -45, 0 and 45.
    /// </summary>
    private void ReCalPosition(bool isAdd)
    {
        if (effectList.Count > 0)
        {
            if (effectList.Count == 1)
            {
                targetPostition[0] = new Vector3(0, 0, 0);
            }
            else if (effectList.Count == 2)
            {
                targetPostition[0] = new Vector3(-cellWidth/2, 0, 0);
                targetPostition[1] = new Vector3(cellWidth/2, 0, 0);
            }
            else
            {
                for (var i = 0; i < effectList.Count; ++i)
                {
                    targetPostition[i] = new Vector3(cellWidth, 0, 0) - new Vector3(cellWidth * (effectList.Count - i - 1), 0,0);          
                }
            }
            //更改新添加状态的值
             if(isAdd)
             {    
                 // Only the newest icon is moved at once; Delete passes false, so here only target
                 // slots change.
                 effectList[effectList.Count - 1].transform.localPosition = targetPostition[effectList.Count - 1];
            }
        }
    }
    #endregion
}
