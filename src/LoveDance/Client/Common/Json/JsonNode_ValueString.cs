namespace LoveDance.Client.Common.Json
{
    /// <summary>
    /// A JSON value kept as its text: a string unquoted, any other value as written.
    /// </summary>
    public class JsonNode_ValueString : JsonNode
    {
        private string m_Value;

        public JsonNode_ValueString(string value)
        {
            m_Value = value;
        }

        /// <summary>
        /// The text as an integer; text that is not one throws.
        /// </summary>
        public int AsInt()
        {
            return int.Parse(m_Value);
        }

        public static explicit operator string(JsonNode_ValueString node)
        {
            return node.m_Value;
        }
    }
}
