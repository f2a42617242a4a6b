/*
 * Attributes read back for a phone entry.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Linq.Expressions;

using UniversalMigrator.Connectivity.Lawmatics;
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record PhoneAddressJsonAttributes : JsonAttributes
    {
        public string Label { get; init; }

        public string Info { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Writes the base builder's output first, then adds Info to the data part of the
            // debugger text and Label as its postfix.
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Info).Postfix.Add(Label);
        }
    }
}
