using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Simulation.AI;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Simulation.Agents
{
    /// <summary>
    /// Base for simulation agents that yield generated frames and drop those whose include option
    /// is off. Subclasses supply the frames and leave the filtering to this class.
    /// </summary>
    internal abstract class SimulationAgent : Agent<object, Include_Any>
    {
        /// <summary>
        /// Produces every frame for the game before any include filtering. Zone is the run's target
        /// time zone.
        /// </summary>
        protected abstract IEnumerable<object> Frames(Game Game, TimeZoneInfo Zone);

        /// <summary>A node matching xpath /Run/Extract/Game</summary>
        public required Game_Resolved Game { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeOffice</summary>
        public required Include_Office Include_Office { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeOfficeParticipatingUser</summary>
        public required Include_OfficeParticipatingUser Include_OfficeParticipatingUser { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeUser</summary>
        public required Include_User Include_User { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeUserCustomFieldDefinition</summary>
        public required Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeUserCustomFieldValue</summary>
        public required Include_UserCustomFieldValue Include_UserCustomFieldValue { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeContact</summary>
        public required Include_Contact Include_Contact { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeContactEmailAddress</summary>
        public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeContactPhoneNumber</summary>
        public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeContactPostalAddress</summary>
        public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeContactWebAddress</summary>
        public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeContactCustomFieldDefinition</summary>
        public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeContactCustomFieldValue</summary>
        public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludePracticeArea</summary>
        public required Include_PracticeArea Include_PracticeArea { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeMatterStage</summary>
        public required Include_MatterStage Include_MatterStage { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeMatter</summary>
        public required Include_Matter Include_Matter { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeMatterNote</summary>
        public required Include_MatterNote Include_MatterNote { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeMatterParticipatingUser</summary>
        public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeMatterParticipatingContact</summary>
        public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeMatterCustomFieldDefinition</summary>
        public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeMatterCustomFieldValue</summary>
        public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeCalendarEntry</summary>
        public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeCalendarEntryRelatedMatter</summary>
        public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeCalendarEntryParticipatingUser</summary>
        public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeCalendarEntryParticipatingContact</summary>
        public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeTaskEntry</summary>
        public required Include_TaskEntry Include_TaskEntry { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeTaskEntryAssignedToUser</summary>
        public required Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeTaskEntryRelatedMatter</summary>
        public required Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeDocumentFolder</summary>
        public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeDocumentCategory</summary>
        public required Include_DocumentCategory Include_DocumentCategory { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeDocumentFile</summary>
        public required Include_DocumentFile Include_DocumentFile { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeDocumentFileVersion_Latest</summary>
        public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeDocumentFileVersion_Historical</summary>
        public required Include_DocumentFileVersion_Historical Include_DocumentFileVersion_Historical { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeCommunication</summary>
        public required Include_Communication Include_Communication { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeCommunicationRelatedMatter</summary>
        public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeCommunicationRelatedDocumentFile</summary>
        public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeCommunicationParticipatingUser</summary>
        public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeCommunicationParticipatingContact</summary>
        public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeTimeActivity_Billed</summary>
        public required Include_TimeActivity_Billed Include_TimeActivity_Billed { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeTimeActivity_Unbilled</summary>
        public required Include_TimeActivity_Unbilled Include_TimeActivity_Unbilled { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeExpenseActivity_Billed</summary>
        public required Include_ExpenseActivity_Billed Include_ExpenseActivity_Billed { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeExpenseActivity_Unbilled</summary>
        public required Include_ExpenseActivity_Unbilled Include_ExpenseActivity_Unbilled { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeArInvoice</summary>
        public required Include_ArInvoice Include_ArInvoice { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeArInvoiceRelatedMatter</summary>
        public required Include_ArInvoiceRelatedMatter Include_ArInvoiceRelatedMatter { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeArPayment</summary>
        public required Include_ArPayment Include_ArPayment { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeArPaymentAllocation</summary>
        public required Include_ArPaymentAllocation Include_ArPaymentAllocation { protected get; init; }

        /// <summary>A node matching xpath /Run/Extract/IncludeGlTransaction</summary>
        public required Include_GlTransaction Include_GlTransaction { protected get; init; }

		/// <summary>
		/// Input is passed through unchanged, because the frames are already in their final form
		/// when they are generated.
		/// </summary>
		protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
        { 
            yield return Input;
        }

        /// <summary>
        /// All frames are generated and held in memory before the first one is yielded. This is
        /// needed because whether a document version is latest depends on every version of the same
        /// file.
        /// </summary>
        protected override async IAsyncEnumerable<object> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
        {
            // Cancellation is checked only once, before generation begins, and not between yielded
            // frames.
            Token.ThrowIfCancellationRequested();

            // Materialized once because the frames are walked twice: once to find latest versions
            // and once to filter. Without ToList, Frames would run a second time and could produce
            // different records.
            List<object> Frames = this.Frames(Game.Value, TargetTimeZone.Value).ToList();

            // Identify the latest version of each document file.
            HashSet<string> Latest = LatestVersions(Frames);

            // Frames are yielded in the order Frames produced them. Dropped frames leave the
            // remaining order unchanged.
            foreach (object Frame in Frames)
            {
                if (!Keep(Frame, Latest))
                    continue;

                yield return Frame;
            }
        }

        /// <summary>
        /// Returns the Id of the latest version of each document file, where latest means the
        /// highest DisplayOrder among versions sharing a DocumentFile.Id. For example, versions
        /// with DisplayOrder 1, 2 and 3 yield only the Id of the one with 3. OrderBy is stable, so
        /// on a tie the last of the tied versions in frame order wins. A file with a single version
        /// counts that version as latest.
        /// </summary>
        private static HashSet<string> LatestVersions(List<object> Frames)
        {
            return Frames
                .OfType<Frame<DocumentFileVersionPacket>>()
                .GroupBy((x) => x.Final.DocumentFile.Id)
                .Select((x) => x.OrderBy((version) => version.Final.DisplayOrder).Last().Final.Id)
                .ToHashSet();
        }

        /// <summary>
        /// Chooses the include option that governs a frame. Several packet types are split by
        /// content. Email addresses and postal addresses follow their parent. Participants follow
        /// whether they are a user or a contact. Document versions follow whether they are latest.
        /// Time and expense activities count as billed when they carry an invoice Id and as
        /// unbilled when it is blank.
        /// </summary>
        private bool Keep(object Frame, HashSet<string> Latest)
        {
            // Determine whether or not to keep this frame.
            return Frame switch
            {
                Frame<OfficePacket> => On(Include_Office),
                Frame<OfficeParticipatingEntityPacket> => On(Include_OfficeParticipatingUser),
                Frame<UserPacket> => On(Include_User),
                Frame<ContactPacket> => On(Include_Contact),
                Frame<EmailAddressPacket> f => f.Final.Parent.Type == MigrationDbContextTables.UserPacket ? On(Include_User) : On(Include_ContactEmailAddress),
                Frame<PhoneAddressPacket> => On(Include_ContactPhoneNumber),
                Frame<WebAddressPacket> => On(Include_ContactWebAddress),
                Frame<PostalAddressPacket> f => f.Final.Parent.Type == MigrationDbContextTables.OfficePacket ? On(Include_Office) : On(Include_ContactPostalAddress),
                Frame<MatterPacket> => On(Include_Matter),
                Frame<MatterStagePacket> => On(Include_MatterStage),
                Frame<PracticeAreaPacket> => On(Include_PracticeArea),
                Frame<MatterParticipatingEntityPacket> f => f.Final.Participant.Type == MigrationDbContextTables.UserPacket ? On(Include_MatterParticipatingUser) : On(Include_MatterParticipatingContact),
                Frame<NotePacket> => On(Include_MatterNote),
                Frame<DocumentFolderPacket> => On(Include_DocumentFolder),
                Frame<DocumentCategoryPacket> => On(Include_DocumentCategory),
                Frame<DocumentFilePacket> => On(Include_DocumentFile),
                Frame<DocumentFileVersionPacket> f => Latest.Contains(f.Final.Id) ? On(Include_DocumentFileVersion_Latest) : On(Include_DocumentFileVersion_Historical),
                Frame<CommunicationPacket> => On(Include_Communication),
                Frame<CommunicationRelatedEntityPacket> => On(Include_CommunicationRelatedMatter),
                Frame<CommunicationParticipatingEntityPacket> f => f.Final.Participant.Type == MigrationDbContextTables.UserPacket ? On(Include_CommunicationParticipatingUser) : On(Include_CommunicationParticipatingContact),
                Frame<CommunicationRelatedDocumentFilePacket> => On(Include_CommunicationRelatedDocumentFile),
                Frame<TaskEntryPacket> => On(Include_TaskEntry),
                Frame<TaskEntryRelatedEntityPacket> => On(Include_TaskEntryRelatedMatter),
                Frame<TaskEntryAssignedToEntityPacket> => On(Include_TaskEntryAssignedToUser),
                Frame<CalendarEntryPacket> => On(Include_CalendarEntry),
                Frame<CalendarEntryRelatedEntityPacket> => On(Include_CalendarEntryRelatedMatter),
                Frame<CalendarEntryParticipatingEntityPacket> f => f.Final.Participant.Type == MigrationDbContextTables.UserPacket ? On(Include_CalendarEntryParticipatingUser) : On(Include_CalendarEntryParticipatingContact),
                Frame<TimeActivityPacket> f => f.Final.ArInvoice.Id.IsBlank() ? On(Include_TimeActivity_Unbilled) : On(Include_TimeActivity_Billed),
                Frame<ExpenseActivityPacket> f => f.Final.ArInvoice.Id.IsBlank() ? On(Include_ExpenseActivity_Unbilled) : On(Include_ExpenseActivity_Billed),
                Frame<GlTransactionPacket> => On(Include_GlTransaction),
                Frame<ArPaymentPacket> => On(Include_ArPayment),
                Frame<ArPaymentAllocationPacket> => On(Include_ArPaymentAllocation),
                Frame<ArInvoicePacket> => On(Include_ArInvoice),
                Frame<ArInvoiceRelatedEntityPacket> => On(Include_ArInvoiceRelatedMatter),
                Frame<CustomFieldDefinitionPacket> f => CustomField(f.Final.Parent.Type, Definition: true),
                Frame<CustomFieldValuePacket> f => CustomField(f.Final.Parent.Type, Definition: false),

                // For packets we haven't implemented, keep everything, more or less
                // This will help guard against data loss in migrations
                _ => true
            };
        }

        /// <summary>
        /// Maps a custom field's parent table to its include option; Definition picks between the
        /// definition and value options. Office custom fields follow Include_Office for both. Any
        /// other parent drops the packet, unlike Keep, which keeps unrecognized packet types.
        /// </summary>
        private bool CustomField(string Parent, bool Definition)
        {
            return Parent switch
            {
                var x when x == MigrationDbContextTables.OfficePacket => On(Include_Office),
                var x when x == MigrationDbContextTables.UserPacket => On(Definition ? Include_UserCustomFieldDefinition : Include_UserCustomFieldValue),
                var x when x == MigrationDbContextTables.ContactPacket => On(Definition ? Include_ContactCustomFieldDefinition : Include_ContactCustomFieldValue),
                var x when x == MigrationDbContextTables.MatterPacket => On(Definition ? Include_MatterCustomFieldDefinition : Include_MatterCustomFieldValue),
                _ => false
            };
        }

        /// <summary>
        /// String &lt;Extract&gt; include options are extremely clunky and are going to give us
        /// huge maintenance headaches if we make them a more complicated type.
        /// So we'll at least manage them in a single place.
        /// </summary>
        private static bool On(IFlagOption Option) => Option.IsEnabled();
    }
}
