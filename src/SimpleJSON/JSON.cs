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
                jsonData += "\"" + entry.Key + "\":\"" + entry.Value + "\",";
            }

            // Strips only the trailing comma, since the string starts with a brace; an empty
            // dictionary gives {}.
            jsonData = jsonData.Trim(',') + "}";

            return jsonData;
        }

    }
}
