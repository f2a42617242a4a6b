/*
 * Carries an optional picklist option value for a custom field definition command. GetNextContent
 * adds it to the base content under the fixed key "option_value", and GetDebuggerDisplayBuilder
 * appends it to the debugger display. Equality, hashing and text output each call the base first
 * and then include Option_Value.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Unicode;

#nullable enable
namespace UniversalMigrator.Connectivity.ZenleVik
{
    public partial record CustomFieldDefinitionPicklistOptionCommand :
            CommandBase
    
    {
        public Optional<string> Option_Value { get; init; }

        public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Option_Value);
        }

        protected override global::System.Dynamic.ExpandoObject GetNextContent()
        {
            return base.GetNextContent()
            .McAdd(Option_Value, "option_value");
        }

        public override string ToString()
        {
            var Builder = new global::System.Text.StringBuilder();
            Builder.Append("CustomFieldDefinitionPicklistOptionCommand").Append(" { ");
            // PrintMembers returns true here, so a space always goes before the closing brace,
            // giving e.g. "CustomFieldDefinitionPicklistOptionCommand { ..., Option_Value = ...
            // }".
            if (PrintMembers(Builder))
                Builder.Append(' ');
            Builder.Append('}');
            return Builder.ToString();
        }

        protected override bool PrintMembers(global::System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
                builder.Append(", ");
            builder.Append("Option_Value");
            builder.Append(" = ");
            builder.Append(Option_Value);
            return true;
        }

        public override int GetHashCode() => base.GetHashCode() * -1521134295 + global::System.Collections.Generic.EqualityComparer<Optional<string>>.Default.GetHashCode(Option_Value);

        public virtual bool Equals(CustomFieldDefinitionPicklistOptionCommand? other) => (object)this == other || (base.Equals(other) && global::System.Collections.Generic.EqualityComparer<Optional<string>>.Default.Equals(Option_Value, other.Option_Value));

        protected CustomFieldDefinitionPicklistOptionCommand(CustomFieldDefinitionPicklistOptionCommand original) : base(original)
        {
            Option_Value = original.Option_Value;
        }

        public CustomFieldDefinitionPicklistOptionCommand()
        {
            // Option_Value starts as a parameterless Optional. A with expression copies the
            // existing value through the protected copy constructor instead.
            Option_Value = new Optional<string>();
        }
    }
}
