using System.Collections.Generic;

namespace LoveDance.Client.Data
{
    /// <summary>
    /// The effects that go with actions by name, as a shown model's actions register them (an
    /// action added again takes its new effect).
    /// </summary>
    public static class EffectData
    {
        private static Dictionary<string, string> s_ActionEffects = new Dictionary<string, string>();

        public static void AddEffect(string actionName, string effectName)
        {
            s_ActionEffects[actionName] = effectName;
        }

        /// <summary>The effect of an action; null when none is registered.</summary>
        public static string GetEffect(string actionName)
        {
            string effectName = null;
            s_ActionEffects.TryGetValue(actionName, out effectName);
            return effectName;
        }
    }
}
