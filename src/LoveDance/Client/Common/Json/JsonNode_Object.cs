using System.Collections.Generic;

namespace LoveDance.Client.Common.Json
{
    /// <summary>
    /// A JSON object: its members by key; a key it lacks reads as null.
    /// </summary>
    public class JsonNode_Object : JsonNode
    {
        private Dictionary<string, JsonNode> m_Members = new Dictionary<string, JsonNode>();

        public bool ContainsKey(string key)
        {
            return m_Members.ContainsKey(key);
        }

        public JsonNode this[string key]
        {
            get
            {
                JsonNode node = null;
                m_Members.TryGetValue(key, out node);
                return node;
            }
            set { m_Members[key] = value; }
        }
    }
}
