/*
 * Base class for agents that read rows of one data type from a legacy database and shape them for
 * migration. GetItemsAsync hands the base query extractor every row that LegacyDb.ListAsync yields
 * for TData. Derived agents share the folder names, document category ids and Get*Id helpers, so
 * ids for the same kind of record are built the same way in every agent. LegacyDb and
 * TargetTimeZone are required init-only properties, so both must be given when an agent is
 * created.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Linq;
using System.Threading;
using IO = System.IO;
using Console = System.Console;
using static System.Environment;
using static System.Linq.AsyncEnumerable;
using static UniversalMigrator.Storage.Frame;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.Prevail;
using System.Text.Json.Extensions;

namespace UniversalMigrator.Extract.Prevail;


#pragma warning disable CA1711
abstract class Agent<TData, TOptions>
    : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
    where TOptions : class
{
    /// <summary>
    /// Anyone creating the agent can set this, but only derived agents can read it.
    /// </summary>
    public required LegacyDatabase LegacyDb { protected get; init; }
    public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }


    /// <summary>
    /// The token is passed straight through and nothing is filtered here, so every row that
    /// ListAsync yields becomes an item.
    /// </summary>
    protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) => LegacyDb.ListAsync<TData>(Token);

    /// <summary>
    /// Every agent goes through the shared default serializer configuration, so all of them produce
    /// the same JSON shape; Content may be null.
    /// </summary>
    protected static String Serialize<T>(T? Content) => ConfiguredJsonSerializers.Default.Serialize(Content);


    protected static String HistoryFolder { get; } = "History";
    protected static String TemplateFolder { get; } = "Templates";
    /// <summary>
    /// This reuses HistoryFolder, so the history category id and the folder name stay the same
    /// text. It works because static initializers run in textual order and HistoryFolder is
    /// declared above.
    /// </summary>
    protected static String DocumentCategoryId_History { get; } = Agent<TData, TOptions>.HistoryFolder;
    protected static String DocumentCategoryId_HistoryAttachments { get; } = "HistoryAttachments";
    protected static String DocumentCategoryId_Medical { get; } = "Medical";
    protected static String DocumentCategoryId_MedicalAttachments { get; } = "MedicalAttachments";
    protected static String DocumentCategoryId_Ledger { get; } = "Ledger";
    protected static String DocumentCategoryId_LedgerAttachments { get; } = "LedgerAttachments";
    protected static String DocumentCategoryId_SMS { get; } = "SMS";
    /// <summary>
    /// This has the same text as TemplateFolder but is a separate literal, so changing one does not
    /// change the other.
    /// </summary>
    protected static String DocumentCategoryId_Template { get; } = "Templates";
    protected static String DocumentCategoryId_Evidence { get; } = "Evidence";
    protected static String DocumentCategoryId_EvidenceAttachments { get; } = "EvidenceAttachments";
    protected static String DocumentCategoryId_Employment { get; } = "Employment";
    protected static String DocumentCategoryId_EmploymentAttachments { get; } = "EmploymentAttachments";
    /// <summary>
    /// The reference codes of a history entry's creator and editor, and the source system that a
    /// ledger attachment's ids are prefixed with; their text is not in this repository, so each gives
    /// its own name.
    /// </summary>
    protected const String CommunicationParticipatingPacketRole_CreatedBy = nameof(CommunicationParticipatingPacketRole_CreatedBy);
    protected const String CommunicationParticipatingPacketRole_UpdatedBy = nameof(CommunicationParticipatingPacketRole_UpdatedBy);
    protected const String SourceSystemId = nameof(SourceSystemId);
    /// <summary>
    /// This copies DocumentCategoryId_Template, which is initialized earlier in textual order, so
    /// template documents are parented under that category.
    /// </summary>
    protected static String DocumentTemplateParentId { get; } = DocumentCategoryId_Template;


    /// <summary>
    /// Each helper passes its own fixed label with the source id to PrefixId. Changing a label
    /// changes every id built for that kind.
    /// </summary>
    protected static String GetHistoryId(String Id) => PrefixId("History", Id);
    protected static String GetLedgerId(String Id) => PrefixId("Ledger", Id);
    protected static String GetMedicalId(String Id) => PrefixId("Medical", Id);
    protected static String GetEvidenceId(String Id) => PrefixId("Evidence", Id);
    protected static String GetEvidenceAttachmentId(String Id) => PrefixId("EvidenceAttachment", Id);
    protected static String GetEmploymentId(String Id) => PrefixId("Employment", Id);
    protected static String GetEmploymentAttachmentId(String Id) => PrefixId("EmploymentAttachment", Id);
    protected static String GetSmsId(String Id) => PrefixId("SMS", Id);
    protected static String GetMessageId(String Id) => PrefixId("Message", Id);
    protected static String GetHistoryAttachmentId(String Id) => PrefixId("HistoryAttachment", Id);
    protected static String GetDocTemplateId(String Id) => PrefixId("DocTemplate", Id);
    /// <summary>
    /// The label here is "ClientNoteDoc", not the method's name, and ids built from it must keep
    /// this label to stay the same.
    /// </summary>
    protected static String GetHistoryDocumentId(String Id) => PrefixId("ClientNoteDoc", Id);
    protected static String GetLedgerDocumentId(String Id) => PrefixId("LedgerDoc", Id);
    protected static String GetMedicalDocumentId(String Id) => PrefixId("MedicalDoc", Id);
    protected static String GetUserCategoryId(String Id) => PrefixId("UserCategory", Id);
    /// <summary>
    /// This forwards Item1 and Item2, in that order, to the two-part form below.
    /// </summary>
    protected static String GetUserCategoryParticipatingUserd((String, String) Id) => GetUserCategoryParticipatingUserId(Id.Item1, Id.Item2);
    /// <summary>
    /// The two parts are first joined through AggregateId and then prefixed, so swapping Part1 and
    /// Part2 passes a different input.
    /// </summary>
    protected static String GetUserCategoryParticipatingUserId(String Part1, String Part2) => PrefixId("UserCategoryParticipatingUser", AggregateId(Part1, Part2));
    protected static String GetOfficeId(String Id) => PrefixId("Office", Id);
    protected static String GetProcessEntryId(String Id) => PrefixId("ProcessEntry", Id);
    protected static String GetProcessEntryStepId(String Id) => PrefixId("ProcessEntryStep", Id);
    protected static String GetMatterProcessEntryId(String Id) => PrefixId("MatterProcessEntry", Id);
    protected static String GetMatterProcessEntryStepId(String Id) => PrefixId("MatterProcessEntryStep", Id);
    /// <summary>
    /// Id "A1" with Number 5 gives PrefixId("TaskEntry", "A1", "5"). A blank Id or a null Number
    /// returns the unprefixed literal "NonTaskWorkEntry", so all such entries share one id.
    /// </summary>
    protected static String GetTaskEntryId(String Id, Int64? Number) => Id.IsNotBlank() && Number.HasValue ? PrefixId("TaskEntry", Id, $"{Number}") : "NonTaskWorkEntry";
}
