// Stand-in for the SimpleJSON asset: JSON.Parse and JSONNode, handing on to Newtonsoft.Json.Linq.
// ToString() gives JSON text; a number node gives its digits, a string node its quoted text.
using Newtonsoft.Json.Linq;

namespace SimpleJSON
{
    public class JSONNode
    {
        readonly JToken token;
        internal JSONNode(JToken token) => this.token = token;

        public int Count => token is JContainer c ? c.Count : 0;
        public JSONNode this[int index] => new JSONNode(token[index]);
        public JSONNode this[string key]
        {
            // A missing key gives a null node here; SimpleJSON gives a lazy creator.
            get => new JSONNode(token[key] ?? JValue.CreateNull());
            set => token[key] = value.token;
        }

        public static implicit operator JSONNode(string text) => new JSONNode(new JValue(text));
        public override string ToString() => token.ToString(Newtonsoft.Json.Formatting.None);
    }

    public static class JSON
    {
        public static JSONNode Parse(string text) => new JSONNode(JToken.Parse(text));
    }
}
