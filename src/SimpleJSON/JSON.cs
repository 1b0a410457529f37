/*
 * Wraps SimpleJSON parsing and builds a flat JSON object string in which every key and value is
 * written as quoted text.
 */
using System.Collections.Generic;

namespace SimpleJSON
{
    public static class JSON
    {

        public static JSONNode Parse(string aJSON)
        {
            return JSONNode.Parse(aJSON);
        }

        public static string ConvertJson(Dictionary<object, object> data)
        {
            string jsonData = "{";

            foreach (KeyValuePair<object, object> entry in data)
            {
                jsonData += "\"" + Escape(entry.Key) + "\":\"" + Escape(entry.Value) + "\",";
            }

            // Strips only the trailing comma, since the string starts with a brace; an empty
            // dictionary gives {}.
            jsonData = jsonData.Trim(',') + "}";

            return jsonData;
        }

        // A backslash or a double quote inside the text is escaped, so the string stays valid JSON.
        private static string Escape(object text)
        {
            return ("" + text).Replace("\\", "\\\\").Replace("\"", "\\\"");
        }

    }
}
