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
    }
}
