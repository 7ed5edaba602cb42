/*
 * Keeps a serialized list of F3DBeamEx beams and switches all their game objects on or off
 * together, in edit mode as well as play mode. Both methods return early when the list is null.
 */
using UnityEngine;

// /////////////////////////////////////////////////////
// 功能：特效的容器,允许一次处理特效序列
// /////////////////////////////////////////////////////
[ExecuteInEditMode]
public class F3DBeamExList : MonoBehaviour
{
    [SerializeField]
    F3DBeamEx[] m_beamList;
    public void ClearAgentTarget()
    {
        if(null == m_beamList)
        {
            return;
        }

        for(int iCounter = 0; iCounter < m_beamList.Length; ++iCounter)
        {
        }
    }

    public void Enable(bool bEnable)
    {
        if (null == m_beamList)
        {
            return;
        }

        for (int iCounter = 0; iCounter < m_beamList.Length; ++iCounter)
        {
            // Turning a beam's object off fires its OnDisable, and turning it on fires OnEnable,
            // which respawns it. A null entry in the array throws here.
            m_beamList[iCounter].gameObject.SetActive(bEnable);
        }
    }
}
