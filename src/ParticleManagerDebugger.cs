/*
 * MonoBehaviour that ParticleManager attaches to its persistent debugger object, kept out of the
 * Add Component menu by the empty path. PrintDebugInfo logs a warning for each particle system
 * holding live particles, naming it by its full parent chain.
 */
using UnityEngine;

[AddComponentMenu("")]
public class ParticleManagerDebugger : MonoBehaviour
{
    public bool enableDebug = false;
    public bool showDetail = false;
    public int maxParticleCount = 5000;

    public ParticleManagerDebugger()
    {
    }
    #region 开发用

    void OnDrawGizmos()
    {
    }

    private static void PrintDebugInfo(ParticleSystem[] allParticleSystem)
    {
        foreach (ParticleSystem particleSystem in allParticleSystem)
        {
            if (particleSystem.particleCount > 0)
            {
                Transform tmpTransform = particleSystem.transform.parent;
                string fullName = particleSystem.transform.name;
                while (tmpTransform != null)
                {
                    // Walks the parents up to the scene root, giving names such as
                    // Root->Child->Effect.
                    fullName = tmpTransform.name + "->" + fullName;
                    tmpTransform = tmpTransform.parent;
                }
                ConfigTables.GameLog.Warning(string.Format("Particle count {0} in {1}", fullName, particleSystem.particleCount));
            }
        }
    }
    #endregion
}
