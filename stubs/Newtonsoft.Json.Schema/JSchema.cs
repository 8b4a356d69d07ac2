// Stand-in for Newtonsoft.Json.Schema.JSchema: a parsed JSON schema, held as an NJsonSchema schema.

namespace Newtonsoft.Json.Schema
{
    public class JSchema
    {
        internal NJsonSchema.JsonSchema Inner { get; private set; }

        public static JSchema Parse(string json)
        {
            return new JSchema { Inner = NJsonSchema.JsonSchema.FromJsonAsync(json).GetAwaiter().GetResult() };
        }
    }
}
