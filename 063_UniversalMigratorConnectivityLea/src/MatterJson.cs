/*
 * An immutable record for one matter: its id, descriptions, file number, type and status text,
 * four staff fields, archive, current and access flags, a numeric delete code and a list of card
 * ids. The strings default to empty and the card list to Empty, so an instance built without them
 * holds no nulls. The debugger display shows only a few fields on top of the base output.
 */
using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Macross.Json.Extensions;
using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Leap
{
    public record MatterJson
        : DisplayRecord
    {
        public String MatterId { get; init; } = String.Empty;
        public String CustomDescription { get; init; } = String.Empty;
        public String FileNumber { get; init; } = String.Empty;
        public String FirstDescription { get; init; } = String.Empty;
        public String SecondDescription { get; init; } = String.Empty;
        // Type
        public String MatterType { get; init; } = String.Empty;
        // Status
        public String MatterStatus { get; init; } = String.Empty;
        // Responsible
        // Credit
        // Actin
        // Assisting
        public String StaffResponsible { get; init; } = String.Empty;
        public String StaffCredit { get; init; } = String.Empty;
        public String StaffActing { get; init; } = String.Empty;
        public String StaffAssisting { get; init; } = String.Empty;
        public Boolean IsArchived { get; init; } = false;
        public Boolean IsCurrent { get; init; } = false;
        public Boolean Accessible { get; init; } = false;
        public Int64 DeleteCode { get; init; } = 0L;
        /// <summary>
        /// Empty is used here because a default ImmutableArray would throw when enumerated.
        /// </summary>
        public ImmutableArray<String> CardIdList { get; init; }
            = ImmutableArray<String>.Empty;

        public override DisplayBuilder GetDebuggerDisplayBuilder(
            DisplayBuilder Builder)
        {
            // MatterId goes to the Id section, then FileNumber followed by CustomDescription to
            // the Data section, in that order.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Id
                    .Add(this.MatterId)
                .Data
                    .Add(this.FileNumber, this.CustomDescription);
        }
    }
}
