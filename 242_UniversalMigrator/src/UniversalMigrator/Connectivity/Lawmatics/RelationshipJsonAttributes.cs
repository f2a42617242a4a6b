/*
 * Attribute payload of a Lawmatics relationship record, carrying its name and the contact and
 * prospect ids it links.
 */
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.Lawmatics
{
    public record RelationshipJsonAttributes : JsonAttributes
    {
        public string Name { get; init; }
        public long Prospect_Id { get; init; }
        public long Contact_Id { get; init; }

        /// <summary>
        /// The debugger display shows the name as data, followed by a postfix mapping from the
        /// contact id to the prospect id.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.AddMapping(Contact_Id, Prospect_Id);
    }
}
