using UnityEngine;

namespace LoveDance.Client.Common
{
    /// <summary>
    /// How long a loaded effect plays.
    /// </summary>
    public static partial class CommonFunc
    {
        /// <summary>
        /// The longest particle lifetime among the effect's particle systems (its own and its
        /// children's, active or not): by then every particle it emitted is gone. No effect, or
        /// one without particles, gives 0.
        /// </summary>
        public static float ParticleSystemLength(GameObject effect)
        {
            float length = 0f;
            if (effect != null)
            {
                foreach (ParticleSystem ps in effect.GetComponentsInChildren<ParticleSystem>(true))
                {
                    length = Mathf.Max(length, ps.startLifetime);
                }
            }
            return length;
        }
    }
}
