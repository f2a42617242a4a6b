/*
 * Holds every setting for one extraction run as init-only properties on a record derived from
 * ExtractorEngineOptionsBase. The properties fall into two groups: authorization settings that
 * come first, and a long run of inclusion settings, one per kind of extracted item or
 * relationship. Each property has its own dedicated type, so two settings cannot be swapped by
 * mistake. The record's generated text output is replaced so that every property is listed by name
 * in declaration order. Calling InvokeAsync passes the finished options, together with the
 * caller's logger and cancellation token, to a new MigrationEngine.
 */
using System.Collections.Generic;
using System.Text;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using Framework;

namespace UniversalMigrator.Extract.Advologix
{
    /// <summary>
    /// Being a record, this type gets value equality and a generated ToString from the compiler.
    /// Because every property is init-only, a configured instance cannot be changed after it is
    /// built. Callers fill it in an object initializer, or derive a variant with a `with`
    /// expression, which produces a new instance and leaves the original as it was. Any property
    /// left unset stays null.
    /// </summary>
    public record MigrationEngineOptions : ExtractorEngineOptionsBase
    {
        /// <summary>
        /// The authorization group runs from this property through Authorization_Scope. Four of its
        /// types are generic, closed over Shard, ApiClient, ApiClientBaseToken and
        /// ApiClientBaseUris. Those come from the imported connectivity namespaces, so changing one
        /// of these arguments changes which connector types the options carry. A property added
        /// here must also be appended in PrintMembers, or it will be missing from ToString output.
        /// </summary>
        public Authorization_Shard<Shard> Authorization_Shard { get; init; }
        public Authorization_Browser Authorization_Browser { get; init; }
        public Authorization_BotClicker Authorization_BotClicker { get; init; }
        /// <summary>
        /// The name ends in CachePath, like Include_DocumentContent_CachePath further down. Both
        /// appear to carry a cache location rather than an on/off choice. Their types, however, are
        /// not shown, so the exact meaning of the value is not settled here.
        /// </summary>
        public Authorization_UrlInvoker_CachePath Authorization_UrlInvoker_CachePath { get; init; }
        public Authorization_Users Authorization_Users { get; init; }
        public Authorization_ApiClients<ApiClient> Authorization_ApiClients { get; init; }
        public Authorization_AccessTokens<ApiClientBaseToken> Authorization_AccessTokens { get; init; }
        public Authorization_Scope<ApiClientBaseUris> Authorization_Scope { get; init; }
        /// <summary>
        /// The inclusion group runs from here through Include_CommunicationParticipatingUser. It
        /// names base entities such as Contact, Matter, CalendarEntry and DocumentFile, along with
        /// relationship entries that pair them, for example MatterParticipatingUser or
        /// TaskEntryAssignedToContact. The order below matches the order PrintMembers writes, so a
        /// new setting should be added in both places at the same position.
        /// </summary>
        public Include_UnmappedRelationship Include_UnmappedRelationship { get; init; }
        public Include_CustomObjectDefinition Include_CustomObjectDefinition { get; init; }
        public Include_CustomObjectDefinition_Name Include_CustomObjectDefinition_Name { get; init; }
        public Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { get; init; }
        public Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { get; init; }
        public Include_CustomObjectInstance Include_CustomObjectInstance { get; init; }
        public Include_CustomObjectCustomFieldValue Include_CustomObjectCustomFieldValue { get; init; }
        public Include_User Include_User { get; init; }
        public Include_NoteCategory Include_NoteCategory { get; init; }
        public Include_NoteCategoryParticipatingMatterNote Include_NoteCategoryParticipatingMatterNote { get; init; }
        public Include_Contact Include_Contact { get; init; }
        public Include_ContactEmailAddress Include_ContactEmailAddress { get; init; }
        public Include_ContactPostalAddress Include_ContactPostalAddress { get; init; }
        public Include_ContactWebAddress Include_ContactWebAddress { get; init; }
        public Include_ContactPhoneNumber Include_ContactPhoneNumber { get; init; }
        public Include_ContactNote Include_ContactNote { get; init; }
        public Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { get; init; }
        public Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { get; init; }
        public Include_ContactCustomFieldValue Include_ContactCustomFieldValue { get; init; }
        public Include_PracticeArea Include_PracticeArea { get; init; }
        public Include_Matter Include_Matter { get; init; }
        public Include_MatterStage Include_MatterStage { get; init; }
        public Include_MatterNote Include_MatterNote { get; init; }
        public Include_MatterParticipatingUser Include_MatterParticipatingUser { get; init; }
        public Include_MatterParticipatingContact Include_MatterParticipatingContact { get; init; }
        public Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { get; init; }
        public Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { get; init; }
        public Include_MatterCustomFieldValue Include_MatterCustomFieldValue { get; init; }
        public Include_ActivityTagCategory Include_ActivityTagCategory { get; init; }
        public Include_ActivityTag Include_ActivityTag { get; init; }
        public Include_ActivityTagRelatedTimeActivity Include_ActivityTagRelatedTimeActivity { get; init; }
        public Include_ActivityTagRelatedExpenseActivity Include_ActivityTagRelatedExpenseActivity { get; init; }
        public Include_TimeActivity Include_TimeActivity { get; init; }
        public Include_ExpenseActivity Include_ExpenseActivity { get; init; }
        public Include_CalendarEntry Include_CalendarEntry { get; init; }
        public Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { get; init; }
        public Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { get; init; }
        public Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { get; init; }
        public Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { get; init; }
        public Include_TaskEntry Include_TaskEntry { get; init; }
        public Include_TaskEntryRelatedMatter Include_TaskEntryRelatedMatter { get; init; }
        public Include_TaskEntryAssignedToUser Include_TaskEntryAssignedToUser { get; init; }
        public Include_TaskEntryAssignedToContact Include_TaskEntryAssignedToContact { get; init; }
        public Include_RateClass Include_RateClass { get; init; }
        public Include_RateClassParticipatingUser Include_RateClassParticipatingUser { get; init; }
        public Include_RateClassAssignedToMatter Include_RateClassAssignedToMatter { get; init; }
        public Include_DocumentFolder Include_DocumentFolder { get; init; }
        public Include_DocumentFile Include_DocumentFile { get; init; }
        public Include_DocumentFileVersion Include_DocumentFileVersion { get; init; }
        public Include_DocumentFileVersionNote Include_DocumentFileVersionNote { get; init; }
        /// <summary>
        /// This is the one setting in the inclusion group whose name carries a CachePath suffix
        /// rather than naming an entity. It sits among the document settings, after the file
        /// version note.
        /// </summary>
        public Include_DocumentContent_CachePath Include_DocumentContent_CachePath { get; init; }
        public Include_Communication Include_Communication { get; init; }
        public Include_CommunicationRelatedContact Include_CommunicationRelatedContact { get; init; }
        public Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { get; init; }
        public Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { get; init; }
        public Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { get; init; }
        public Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { get; init; }
        /// <summary>
        /// This explicit parameterless constructor only chains to the base constructor and sets no
        /// property. Every option therefore starts as whatever the base or the property type's
        /// default gives, which is null for these reference-typed properties.
        /// </summary>
        public MigrationEngineOptions() : base() { }
        /// <summary>
        /// This overrides the compiler-generated member printer that record ToString calls. The
        /// output becomes "MigrationEngineOptions { &lt;base members&gt;, Authorization_Shard: …, …
        /// }", with the names written by hand through nameof. Using nameof means a renamed property
        /// updates its label at compile time, but a newly added property is not picked up unless a
        /// line is added here.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder)
        {
            // The base printer returns true only when it wrote at least one member. The comma is
            // added in that case alone, so the output never begins with a stray ", ". For example,
            // if the base wrote "X: 1", the text continues "X: 1, Authorization_Shard: …". If the
            // base wrote nothing, it starts directly at Authorization_Shard.
            if (base.PrintMembers(builder))
                builder.Append(", ");
            // This first entry has no leading comma because the separator was decided just above.
            // Every later line begins with ", ". A null property value is interpolated as an empty
            // string, giving "Name: " with nothing after it rather than throwing.
            builder.Append($"{nameof(this.Authorization_Shard)}: {this.Authorization_Shard}");
            builder.Append($", {nameof(this.Authorization_Browser)}: {this.Authorization_Browser}");
            builder.Append($", {nameof(this.Authorization_BotClicker)}: {this.Authorization_BotClicker}");
            builder.Append($", {nameof(this.Authorization_UrlInvoker_CachePath)}: {this.Authorization_UrlInvoker_CachePath}");
            builder.Append($", {nameof(this.Authorization_Users)}: {this.Authorization_Users}");
            builder.Append($", {nameof(this.Authorization_ApiClients)}: {this.Authorization_ApiClients}");
            builder.Append($", {nameof(this.Authorization_AccessTokens)}: {this.Authorization_AccessTokens}");
            builder.Append($", {nameof(this.Authorization_Scope)}: {this.Authorization_Scope}");
            builder.Append($", {nameof(this.Include_UnmappedRelationship)}: {this.Include_UnmappedRelationship}");
            builder.Append($", {nameof(this.Include_CustomObjectDefinition)}: {this.Include_CustomObjectDefinition}");
            builder.Append($", {nameof(this.Include_CustomObjectDefinition_Name)}: {this.Include_CustomObjectDefinition_Name}");
            builder.Append($", {nameof(this.Include_CustomObjectCustomFieldDefinition)}: {this.Include_CustomObjectCustomFieldDefinition}");
            builder.Append($", {nameof(this.Include_CustomObjectCustomFieldPreset)}: {this.Include_CustomObjectCustomFieldPreset}");
            builder.Append($", {nameof(this.Include_CustomObjectInstance)}: {this.Include_CustomObjectInstance}");
            builder.Append($", {nameof(this.Include_CustomObjectCustomFieldValue)}: {this.Include_CustomObjectCustomFieldValue}");
            builder.Append($", {nameof(this.Include_User)}: {this.Include_User}");
            builder.Append($", {nameof(this.Include_NoteCategory)}: {this.Include_NoteCategory}");
            builder.Append($", {nameof(this.Include_NoteCategoryParticipatingMatterNote)}: {this.Include_NoteCategoryParticipatingMatterNote}");
            builder.Append($", {nameof(this.Include_Contact)}: {this.Include_Contact}");
            builder.Append($", {nameof(this.Include_ContactEmailAddress)}: {this.Include_ContactEmailAddress}");
            builder.Append($", {nameof(this.Include_ContactPostalAddress)}: {this.Include_ContactPostalAddress}");
            builder.Append($", {nameof(this.Include_ContactWebAddress)}: {this.Include_ContactWebAddress}");
            builder.Append($", {nameof(this.Include_ContactPhoneNumber)}: {this.Include_ContactPhoneNumber}");
            builder.Append($", {nameof(this.Include_ContactNote)}: {this.Include_ContactNote}");
            builder.Append($", {nameof(this.Include_ContactCustomFieldDefinition)}: {this.Include_ContactCustomFieldDefinition}");
            builder.Append($", {nameof(this.Include_ContactCustomFieldPreset)}: {this.Include_ContactCustomFieldPreset}");
            builder.Append($", {nameof(this.Include_ContactCustomFieldValue)}: {this.Include_ContactCustomFieldValue}");
            builder.Append($", {nameof(this.Include_PracticeArea)}: {this.Include_PracticeArea}");
            builder.Append($", {nameof(this.Include_Matter)}: {this.Include_Matter}");
            builder.Append($", {nameof(this.Include_MatterStage)}: {this.Include_MatterStage}");
            builder.Append($", {nameof(this.Include_MatterNote)}: {this.Include_MatterNote}");
            builder.Append($", {nameof(this.Include_MatterParticipatingUser)}: {this.Include_MatterParticipatingUser}");
            builder.Append($", {nameof(this.Include_MatterParticipatingContact)}: {this.Include_MatterParticipatingContact}");
            builder.Append($", {nameof(this.Include_MatterCustomFieldDefinition)}: {this.Include_MatterCustomFieldDefinition}");
            builder.Append($", {nameof(this.Include_MatterCustomFieldPreset)}: {this.Include_MatterCustomFieldPreset}");
            builder.Append($", {nameof(this.Include_MatterCustomFieldValue)}: {this.Include_MatterCustomFieldValue}");
            builder.Append($", {nameof(this.Include_ActivityTagCategory)}: {this.Include_ActivityTagCategory}");
            builder.Append($", {nameof(this.Include_ActivityTag)}: {this.Include_ActivityTag}");
            builder.Append($", {nameof(this.Include_ActivityTagRelatedTimeActivity)}: {this.Include_ActivityTagRelatedTimeActivity}");
            builder.Append($", {nameof(this.Include_ActivityTagRelatedExpenseActivity)}: {this.Include_ActivityTagRelatedExpenseActivity}");
            builder.Append($", {nameof(this.Include_TimeActivity)}: {this.Include_TimeActivity}");
            builder.Append($", {nameof(this.Include_ExpenseActivity)}: {this.Include_ExpenseActivity}");
            builder.Append($", {nameof(this.Include_CalendarEntry)}: {this.Include_CalendarEntry}");
            builder.Append($", {nameof(this.Include_CalendarEntryRelatedMatter)}: {this.Include_CalendarEntryRelatedMatter}");
            builder.Append($", {nameof(this.Include_CalendarEntryParticipatingContact)}: {this.Include_CalendarEntryParticipatingContact}");
            builder.Append($", {nameof(this.Include_CalendarEntryParticipatingUser)}: {this.Include_CalendarEntryParticipatingUser}");
            builder.Append($", {nameof(this.Include_CalendarEntryRelatedContact)}: {this.Include_CalendarEntryRelatedContact}");
            builder.Append($", {nameof(this.Include_TaskEntry)}: {this.Include_TaskEntry}");
            builder.Append($", {nameof(this.Include_TaskEntryRelatedMatter)}: {this.Include_TaskEntryRelatedMatter}");
            builder.Append($", {nameof(this.Include_TaskEntryAssignedToUser)}: {this.Include_TaskEntryAssignedToUser}");
            builder.Append($", {nameof(this.Include_TaskEntryAssignedToContact)}: {this.Include_TaskEntryAssignedToContact}");
            builder.Append($", {nameof(this.Include_RateClass)}: {this.Include_RateClass}");
            builder.Append($", {nameof(this.Include_RateClassParticipatingUser)}: {this.Include_RateClassParticipatingUser}");
            builder.Append($", {nameof(this.Include_RateClassAssignedToMatter)}: {this.Include_RateClassAssignedToMatter}");
            builder.Append($", {nameof(this.Include_DocumentFolder)}: {this.Include_DocumentFolder}");
            builder.Append($", {nameof(this.Include_DocumentFile)}: {this.Include_DocumentFile}");
            builder.Append($", {nameof(this.Include_DocumentFileVersion)}: {this.Include_DocumentFileVersion}");
            builder.Append($", {nameof(this.Include_DocumentFileVersionNote)}: {this.Include_DocumentFileVersionNote}");
            builder.Append($", {nameof(this.Include_DocumentContent_CachePath)}: {this.Include_DocumentContent_CachePath}");
            builder.Append($", {nameof(this.Include_Communication)}: {this.Include_Communication}");
            builder.Append($", {nameof(this.Include_CommunicationRelatedContact)}: {this.Include_CommunicationRelatedContact}");
            builder.Append($", {nameof(this.Include_CommunicationRelatedMatter)}: {this.Include_CommunicationRelatedMatter}");
            builder.Append($", {nameof(this.Include_CommunicationParticipatingEmailAddress)}: {this.Include_CommunicationParticipatingEmailAddress}");
            builder.Append($", {nameof(this.Include_CommunicationParticipatingContact)}: {this.Include_CommunicationParticipatingContact}");
            // This is the last entry. Nothing is appended after it, because the record's ToString
            // adds the closing brace itself.
            builder.Append($", {nameof(this.Include_CommunicationParticipatingUser)}: {this.Include_CommunicationParticipatingUser}");
            // Returning true tells any caller that this level wrote members. A record deriving
            // from this one would then insert its own ", " before its properties. The method
            // always returns true, since this level always writes at least the Authorization_Shard
            // entry.
            return true;
        }

        /// <summary>
        /// This builds a new MigrationEngine on every call and passes this options instance, along
        /// with the logger and token, unchanged. The engine's async sequence is returned directly,
        /// with no wrapping or buffering here. Whatever the engine yields, and how it reacts to the
        /// token, is decided inside MigrationEngine, not in this record.
        /// </summary>
        public override IAsyncEnumerable<object> InvokeAsync(ILogger Logger, CancellationToken Token) => new MigrationEngine().InvokeAsync(this, Logger, Token);
    }
}
