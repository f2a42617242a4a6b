/*
 * Reads every row of the Case_Member table into MatterParticipant records, one record per row, in
 * ascending Member_ID order. ListAsync holds the SQL text and hands it, the connection details and
 * the static Parser to LegacyParser.ListAsync, which returns the async sequence. Parser turns one
 * reader context into one record, so the column names it asks for must match the names or aliases
 * the SELECT produces.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy
{
    internal record MatterParticipant : AuditRecord<long>
    {
        public required Int64 MatterId { get; init; }

        public required Int64 ParticipantId { get; init; }

        public required MatterParticipantType ParticipantType { get; init; }

        public required Int64 GroupItemRoleId { get; init; }

        public required Int64? GroupItemChildRoleId { get; init; }

        public required Int64 ParentId { get; init; }

        public required String ReferenceNumber { get; init; }

        public required Boolean IsPlaintiff { get; init; }

        public required Boolean IsDefendant { get; init; }

        public required Boolean IsClient { get; init; }

        public required Boolean IsInjured { get; init; }

        public required Boolean IsCarbonCopy { get; init; }

        public required Boolean IsWitness { get; init; }

        public required Boolean IsBilling { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder);
        }

        /// <summary>
        /// Member_Type is parsed before the initializer is built so its result can be assigned
        /// there. The row's own key, Member_ID, becomes the record Id, while Case_Member_ID becomes
        /// ParticipantId.
        /// </summary>
        static MatterParticipant Parser(DataReaderParserContext Context)
        {
            var participantType = MatterParticipantTypes.Parse(Context.TryParseString("Member_Type", true));
            // Type_Indicator is read twice, with a separate substring check each time. A value
            // such as "PD" sets both IsPlaintiff and IsDefendant, and a value with neither letter
            // leaves both false. Alt_Parent_Group_Item_ID goes through ZeroIsNull to fill the
            // nullable GroupItemChildRoleId. The audit fields come from Added_By, Edited_By,
            // Date_Added and Date_Edited.
            return new MatterParticipant
            {
                Id = Context.TryParseLong("Member_ID"),
                MatterId = Context.TryParseLong("Matter_ID"),
                ParticipantId = Context.TryParseLong("Case_Member_ID"),
                GroupItemRoleId = Context.TryParseLong("Group_Item_ID"),
                GroupItemChildRoleId = Context.TryParseLong("Alt_Parent_Group_Item_ID").ZeroIsNull(),
                ParentId = Context.TryParseLong("Parent_ID"),
                ParticipantType = participantType,
                ReferenceNumber = Context.TryParseString("Reference_NO", true),
                IsPlaintiff = Context.TryParseText("Type_Indicator", true).Contains("P"),
                IsDefendant = Context.TryParseText("Type_Indicator", true).Contains("D"),
                IsClient = Context.TryParseBoolYN("Client_Yn"),
                IsInjured = Context.TryParseBoolYN("Injured_Yn"),
                IsCarbonCopy = Context.TryParseBoolYN("CC_List_Yn"),
                IsWitness = Context.TryParseBoolYN("Witness_Yn"),
                IsBilling = Context.TryParseBoolYN("Billing_Yn"),
                Created_By_UserId = Context.Created_By("Added_By"),
                Updated_By_UserId = Context.Updated_By("Edited_By"),
                Created_At_Local = Context.Created_At("Date_Added"),
                Updated_At_Local = Context.Updated_At("Date_Edited"),
            };
        }

        public static IAsyncEnumerable<MatterParticipant> ListAsync(
            String ConnectionString,
            DatabaseConnectionType ConnectionType,
            CancellationToken Token = default)
        {
            // TYPE_IND is aliased to Type_Indicator because that is the name Parser reads. NOLOCK
            // reads the table without taking shared locks, and ORDER BY Member_ID makes the stream
            // ascend by Id.
            var Query = @"/*lang=sql*/
SELECT
	Case_Member.Member_ID,
	Case_Member.Matter_ID,
	Case_Member.Case_Member_ID,
	Case_Member.Group_Item_ID,
	Case_Member.Alt_Parent_Group_Item_ID,
	Case_Member.Parent_ID,
	Case_Member.Member_Type,
	Case_Member.Reference_NO,
	Case_Member.Client_Yn,
	Case_Member.Injured_Yn,
	Case_Member.CC_List_Yn,
    Case_Member.Witness_Yn,
    Case_Member.Billing_Yn,
    Case_Member.TYPE_IND AS Type_Indicator,
	Case_Member.Added_By,
    Case_Member.Date_Added,
    Case_Member.Edited_By,
    Case_Member.Date_Edited
FROM Case_Member
WITH (NOLOCK)
ORDER BY
	Case_Member.Member_ID
;
";
            return LegacyParser.ListAsync(
                ConnectionString,
                ConnectionType,
                Parser,
                Query,
                Token);
        }
    }
}
