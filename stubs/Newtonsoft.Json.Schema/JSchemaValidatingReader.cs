// Stand-in for Newtonsoft.Json.Schema.JSchemaValidatingReader: a reader that validates what it reads against
// Schema. On the first Read it loads the whole document from the inner reader, validates it with NJsonSchema,
// raises ValidationEventHandler once per error, then hands the document's tokens on to its caller.

using Newtonsoft.Json.Linq;

namespace Newtonsoft.Json.Schema
{
    public class JSchemaValidatingReader : JsonReader
    {
        private readonly JsonReader _reader;
        private JsonReader _tokens;

        public JSchemaValidatingReader(JsonReader reader)
        {
            _reader = reader;
        }

        public JSchema Schema { get; set; }

        public event SchemaValidationEventHandler ValidationEventHandler;

        public override bool Read()
        {
            if (_tokens == null)
            {
                _reader.DateParseHandling = DateParseHandling.None;
                var document = JToken.ReadFrom(_reader, new JsonLoadSettings { LineInfoHandling = LineInfoHandling.Load });
                foreach (var error in Schema.Inner.Validate(document))
                    ValidationEventHandler?.Invoke(this, new SchemaValidationEventArgs(new ValidationError(error)));
                _tokens = document.CreateReader();
            }

            if (!_tokens.Read())
            {
                SetToken(JsonToken.None);
                return false;
            }
            SetToken(_tokens.TokenType, _tokens.Value);
            return true;
        }

        public override void Close()
        {
            base.Close();
            if (CloseInput)
                _reader.Close();
        }
    }
}
