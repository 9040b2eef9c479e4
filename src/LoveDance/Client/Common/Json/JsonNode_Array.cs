/*
 * Holds a JSON array's elements in the order the parser added them. Reads go by index, and an
 * index outside 0 to Count - 1 throws from the list.
 */
using System.Collections.Generic;

namespace LoveDance.Client.Common.Json
{
    /// <summary>
    /// A JSON array: its elements in order.
    /// </summary>
    public class JsonNode_Array : JsonNode
    {
        /// <summary>
        /// Filled only through Add, so elements keep parse order.
        /// </summary>
        private List<JsonNode> m_Elements = new List<JsonNode>();

        public int Count
        {
            get { return m_Elements.Count; }
        }

        public JsonNode this[int index]
        {
            get { return m_Elements[index]; }
        }

        public void Add(JsonNode node)
        {
            m_Elements.Add(node);
        }
    }
}
