/*
 * Helpers that multiply the start size of every particle system under an object and restart an
 * effect's root particle system from empty.
 */
using UnityEngine;

namespace Game.Core
{
    public static class ParticleEffects
    {
        public static void ScaleParticles(GameObject go, float multiple)
        {
            var ps = go.GetComponentsInChildren<ParticleSystem>(true);

            foreach (var item in ps)
            {
                // The size is multiplied rather than set, so scaling twice by 2 gives 4 times the
                // original size.
                item.startSize *= multiple;
            }
        }

        public static void PlayParticles(GameObject effect)
        {
            if (effect != null)
            {
                effect.SetActive(true);
                var ps = effect.GetComponent<ParticleSystem>();
                if (ps)
                {
                    ps.Clear();
                    ps.Play();
                }
            }
        }
    }
}
