/*
 * Sends one caller-named property holding an arbitrary value.
 */
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data {
    public class CustomRequest :  RequestBase {
        public string Name { get; set; }
        public object Value { get; set; }
        protected override object GetNextContent() {
            // The key is Name passed through Coalesce, and Value is added under that key.
            return new System.Dynamic.ExpandoObject()
                .AddProperty(Value, Name.Coalesce([]));
        }
    }
}
