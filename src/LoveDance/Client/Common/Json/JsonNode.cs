/*
 * Parses JSON text into a tree of JsonNode_Object, JsonNode_Array and JsonNode_ValueString nodes
 * in one recursive pass. A single cursor, passed by ref, walks the text through ParseValue,
 * ParseString and the small helpers, and each helper leaves it just past what it consumed. Take
 * and Expect skip whitespace before they look at the cursor. ParseString does not, so its callers
 * must skip whitespace first. Any point where the expected character is missing throws a
 * FormatException that gives the cursor position.
 */
using System.Globalization;
using System.Text;

namespace LoveDance.Client.Common.Json
{
    /// <summary>
    /// A node of a parsed JSON text: an object, an array or a value. Every value is kept as its
    /// text, strings unquoted and numbers, true, false and null as written.
    /// </summary>
    public abstract class JsonNode
    {
        /// <summary>
        /// Parses a whole JSON text; text that is not JSON throws a FormatException.
        /// </summary>
        public static JsonNode Parse(string json)
        {
            // The cursor starts at 0. After the root value only whitespace may remain, so "1 2"
            // parses 1 and then throws at position 2.
            int pos = 0;
            JsonNode node = ParseValue(json, ref pos);
            SkipSpace(json, ref pos);
            if (pos != json.Length)
            {
                throw new System.FormatException("JSON: text after the value at " + pos);
            }
            return node;
        }

        private static JsonNode ParseValue(string s, ref int pos)
        {
            SkipSpace(s, ref pos);
            // An empty or all-whitespace text ends up here and throws at its length.
            if (pos >= s.Length)
            {
                throw new System.FormatException("JSON: value expected at " + pos);
            }

            char c = s[pos];
            if (c == '{')
            {
                JsonNode_Object obj = new JsonNode_Object();
                ++pos;
                // Take consumes '}' straight away when it is there, so "{}" and "{ }" give an
                // empty object without entering the member loop.
                if (!Take(s, ref pos, '}'))
                {
                    do
                    {
                        // ParseString expects the quote at the cursor itself, so the space after
                        // '{' or ',' is skipped here.
                        SkipSpace(s, ref pos);
                        string key = ParseString(s, ref pos);
                        Expect(s, ref pos, ':');
                        // The indexer setter overwrites, so for a duplicate key the last value
                        // wins: {"a":1,"a":2} keeps "2".
                        obj[key] = ParseValue(s, ref pos);
                    } while (Take(s, ref pos, ','));
                    Expect(s, ref pos, '}');
                }
                return obj;
            }
            if (c == '[')
            {
                JsonNode_Array array = new JsonNode_Array();
                ++pos;
                // Same pattern as objects: "[]" is empty. Otherwise elements are read while a
                // comma follows, then ']' is required.
                if (!Take(s, ref pos, ']'))
                {
                    do
                    {
                        array.Add(ParseValue(s, ref pos));
                    } while (Take(s, ref pos, ','));
                    Expect(s, ref pos, ']');
                }
                return array;
            }
            if (c == '"')
            {
                return new JsonNode_ValueString(ParseString(s, ref pos));
            }

            // Any other value is kept as raw text up to a comma, '}', ']' or whitespace. For
            // example, true stays "true" and -1.5e3 stays "-1.5e3", with no check that it is a
            // valid literal.
            int start = pos;
            while (pos < s.Length && s[pos] != ',' && s[pos] != '}' && s[pos] != ']' && !char.IsWhiteSpace(s[pos]))
            {
                ++pos;
            }
            // This fires when the scan stops at once. For example, "[1,]" reaches ']' after the
            // comma, takes zero characters and throws "value expected".
            if (pos == start)
            {
                throw new System.FormatException("JSON: value expected at " + pos);
            }
            return new JsonNode_ValueString(s.Substring(start, pos - start));
        }

        private static string ParseString(string s, ref int pos)
        {
            if (pos >= s.Length || s[pos] != '"')
            {
                throw new System.FormatException("JSON: string expected at " + pos);
            }
            // Steps past the opening quote. The loop then copies characters until the next
            // unescaped quote.
            ++pos;
            StringBuilder sb = new StringBuilder();
            while (pos < s.Length && s[pos] != '"')
            {
                char c = s[pos++];
                // A backslash consumes the next character as an escape. An escaped quote therefore
                // does not end the loop.
                if (c == '\\' && pos < s.Length)
                {
                    char e = s[pos++];
                    switch (e)
                    {
                        case 'n': sb.Append('\n'); break;
                        case 't': sb.Append('\t'); break;
                        case 'r': sb.Append('\r'); break;
                        case 'b': sb.Append('\b'); break;
                        case 'f': sb.Append('\f'); break;
                        case 'u':
                            sb.Append((char)int.Parse(s.Substring(pos, 4), NumberStyles.HexNumber));
                            pos += 4;
                            break;
                        // Any other escaped character is copied as is, which covers \" to a quote,
                        // \\ to a backslash and \/ to a slash.
                        default: sb.Append(e); break;
                    }
                }
                else
                {
                    sb.Append(c);
                }
            }
            // If the text ended before a closing quote, the loop stopped at the end and this
            // throws.
            Expect(s, ref pos, '"');
            return sb.ToString();
        }

        private static void SkipSpace(string s, ref int pos)
        {
            while (pos < s.Length && char.IsWhiteSpace(s[pos]))
            {
                ++pos;
            }
        }

        /// <summary>
        /// Skips whitespace, then consumes c only if it is next. Whether it matched or not, the
        /// cursor stays past the skipped whitespace.
        /// </summary>
        private static bool Take(string s, ref int pos, char c)
        {
            SkipSpace(s, ref pos);
            if (pos < s.Length && s[pos] == c)
            {
                ++pos;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Take with a throw on mismatch; the position in the message is after any skipped
        /// whitespace.
        /// </summary>
        private static void Expect(string s, ref int pos, char c)
        {
            if (!Take(s, ref pos, c))
            {
                throw new System.FormatException("JSON: '" + c + "' expected at " + pos);
            }
        }
    }
}
