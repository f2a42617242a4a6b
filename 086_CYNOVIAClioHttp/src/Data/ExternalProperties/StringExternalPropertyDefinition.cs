/*
 * Stores strings without conversion, except that FromString turns null into "", so GetValue never
 * returns null here.
 */
using CYNOVIA.Clio.Http.Data.ExternalProperties;

namespace CYNOVIA.Clio.Http.Data.ExternalProperties
{
    public record StringExternalPropertyDefinition(string Name) : ExternalPropertyDefinition<string>(Name)
    {
        protected override string FromString(string Value) => Value ?? "";

        protected override string ToString(string Value) => Value;
    }
}
