/*
 * Gathers every version record of one document under a shared Id, sorts them, and keeps the first
 * and last of that order. Lookups elsewhere key trees on Last, so this sort decides whose fields
 * are used. ToString and PrintMembers write a record-style text form.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal record DocumentFileCsvTree : IdRecord<string>
    {
        public DocumentFileCsv First { get; init; }

        public DocumentFileCsv Last { get; init; }

        public ImmutableArray<DocumentFileCsv> All { get; init; }

        public DocumentFileCsvTree(string Id, IEnumerable<DocumentFileCsv> Values)
        {
            this.Id = Id;
            // Sorts ascending; for example, two records with version number 1 and display numbers
            // of length 1 and 2 come before number 2. Ties fall back to the earlier update time,
            // then the earlier creation time.
            All = ImmutableCollectionsMarshal.AsImmutableArray(Values
                .OrderBy(x => x.Version_Number) // Version major
                .ThenBy(x => x.Version_DisplayNumber.Length) // Version minor
                .ThenBy(x => x.Version_Updated_At)
                .ThenBy(x => x.Version_Created_At)
                .ToArray());
            // First and Last throw on an empty sequence, so Values must hold at least one record.
            First = All.First();
            Last = All.Last();
        }

        /// <summary>
        /// Takes the group key as the Id, which suits the output of GroupBy.
        /// </summary>
        public DocumentFileCsvTree(IGrouping<string, DocumentFileCsv> Values) : this(Values.Key, Values) { }

        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.Append(@"DocumentFileCsvTree").Append(@" { ");
            if (PrintMembers(builder)) { builder.Append(@" "); }
            builder.Append('}');
            return builder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            if (base.PrintMembers(builder)) { builder.Append(@", "); }
            builder.Append(@"First = ");
            builder.Append(First);
            builder.Append(@", ");
            builder.Append(@"Last = ");
            builder.Append(Last);
            builder.Append(@", ");
            builder.Append(@"All = ");
            builder.Append(All.ToString());
            return true;
        }
    }
}
