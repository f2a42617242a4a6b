/*
 * Wires the ZalroRio extractor into the migration framework through three framework subclasses and
 * one record. LegacyDatabase registers, for each legacy model type, the ListAsync method that
 * lists its records. MigrationEngine runs one custom phase of agent invocations, and its Localizer
 * type argument supplies the display name for the user agent. The source registry and the agent
 * list are separate lists: adding a legacy model type means adding its ListAsync to GetSources,
 * and adding an agent means adding it to the phase array. Include_LanguagePreference is a typed
 * include value holding an optional array of integers.
 */
namespace UniversalMigrator.Extract.ZalroRio {
    using System;
    using System.Collections.Generic;
    using System.Collections.Immutable;
    using System.Diagnostics.CodeAnalysis;
    using Framework;


    using Framework.IO;
    using Framework.Text;
    using UniversalMigrator;
    using UniversalMigrator.Agents;
    using UniversalMigrator.Data;
    using UniversalMigrator.Data.Tables;
    using UniversalMigrator.Engine;
    using UniversalMigrator.Extract.ZalroRio.Agents;
    using LegacyModelLib = UniversalMigrator.Extract.ZalroRio.Legacy;

    
    /// <summary>
    /// Legacy source registry for this extractor; the base class calls GetSources rather than code
    /// in this file.
    /// </summary>
    internal class LegacyDatabase : LegacyDatabaseBase {
        
        /// <summary>
        /// Builds a fresh invoker collection on every call with 40 registrations, one per legacy
        /// model type, each paired with that type's own ListAsync as a method group.
        /// </summary>
        protected override LegacyDatabaseInvokers GetSources() {
            LegacyDatabaseInvokers TResult = default;
            TResult = new LegacyDatabaseInvokers();
            // The type argument is written out so each invoker is registered under the model type
            // whose records its ListAsync lists; pairing a type with another type's ListAsync
            // would compile only if the delegate signatures matched.
            TResult.Add<LegacyModelLib.ActivityTemplate>(LegacyModelLib.ActivityTemplate.ListAsync);
            TResult.Add<LegacyModelLib.ActivityTemplateCategory>(LegacyModelLib.ActivityTemplateCategory.ListAsync);
            TResult.Add<LegacyModelLib.ActivityEntry>(LegacyModelLib.ActivityEntry.ListAsync);
            TResult.Add<LegacyModelLib.ActivityTimeToInvoice>(LegacyModelLib.ActivityTimeToInvoice.ListAsync);
            TResult.Add<LegacyModelLib.BankAccount>(LegacyModelLib.BankAccount.ListAsync);
            TResult.Add<LegacyModelLib.CalendarEntry>(LegacyModelLib.CalendarEntry.ListAsync);
            TResult.Add<LegacyModelLib.CalendarEntryCategory>(LegacyModelLib.CalendarEntryCategory.ListAsync);
            TResult.Add<LegacyModelLib.CalendarEntryParticipatingUser>(LegacyModelLib.CalendarEntryParticipatingUser.ListAsync);
            TResult.Add<LegacyModelLib.Client>(LegacyModelLib.Client.ListAsync);
            TResult.Add<LegacyModelLib.ClientReferenceCode>(LegacyModelLib.ClientReferenceCode.ListAsync);
            TResult.Add<LegacyModelLib.CustomFieldDefinition>(LegacyModelLib.CustomFieldDefinition.ListAsync);
            TResult.Add<LegacyModelLib.CustomFieldValue>(LegacyModelLib.CustomFieldValue.ListAsync);
            TResult.Add<LegacyModelLib.ContactCategory>(LegacyModelLib.ContactCategory.ListAsync);
            TResult.Add<LegacyModelLib.DocumentFile>(LegacyModelLib.DocumentFile.ListAsync);
            TResult.Add<LegacyModelLib.DocumentFileCategory>(LegacyModelLib.DocumentFileCategory.ListAsync);
            TResult.Add<LegacyModelLib.DocumentFolder>(LegacyModelLib.DocumentFolder.ListAsync);
            TResult.Add<LegacyModelLib.DocumentNote>(LegacyModelLib.DocumentNote.ListAsync);
            TResult.Add<LegacyModelLib.DocumentStatus>(LegacyModelLib.DocumentStatus.ListAsync);
            TResult.Add<LegacyModelLib.GeneralLedgerTransaction>(LegacyModelLib.GeneralLedgerTransaction.ListAsync);
            TResult.Add<LegacyModelLib.GeneralLedgerTransactionCategory>(LegacyModelLib.GeneralLedgerTransactionCategory.ListAsync);
            TResult.Add<LegacyModelLib.Invoice>(LegacyModelLib.Invoice.ListAsync);
            TResult.Add<LegacyModelLib.InvoiceType>(LegacyModelLib.InvoiceType.ListAsync);
            TResult.Add<LegacyModelLib.LanguageOptions>(LegacyModelLib.LanguageOptions.ListAsync);
            TResult.Add<LegacyModelLib.MaritalStatusOptions>(LegacyModelLib.MaritalStatusOptions.ListAsync);
            TResult.Add<LegacyModelLib.Matter>(LegacyModelLib.Matter.ListAsync);
            TResult.Add<LegacyModelLib.MatterBillingMethod>(LegacyModelLib.MatterBillingMethod.ListAsync);
            TResult.Add<LegacyModelLib.MatterBillingRates>(LegacyModelLib.MatterBillingRates.ListAsync);
            TResult.Add<LegacyModelLib.MatterLocationOption>(LegacyModelLib.MatterLocationOption.ListAsync);
            TResult.Add<LegacyModelLib.MatterNote>(LegacyModelLib.MatterNote.ListAsync);
            TResult.Add<LegacyModelLib.MatterRelatedClient>(LegacyModelLib.MatterRelatedClient.ListAsync);
            TResult.Add<LegacyModelLib.MatterRelatedCompanyRole>(LegacyModelLib.MatterRelatedCompanyRole.ListAsync);
            TResult.Add<LegacyModelLib.MatterRelatedContact>(LegacyModelLib.MatterRelatedContact.ListAsync);
            TResult.Add<LegacyModelLib.MatterRelatedContactType>(LegacyModelLib.MatterRelatedContactType.ListAsync);
            TResult.Add<LegacyModelLib.MatterRelatedCompany>(LegacyModelLib.MatterRelatedCompany.ListAsync);
            TResult.Add<LegacyModelLib.Person>(LegacyModelLib.Person.ListAsync);
            TResult.Add<LegacyModelLib.PracticeArea>(LegacyModelLib.PracticeArea.ListAsync);
            TResult.Add<LegacyModelLib.TaskEntry>(LegacyModelLib.TaskEntry.ListAsync);
            TResult.Add<LegacyModelLib.TaskEntryCategory>(LegacyModelLib.TaskEntryCategory.ListAsync);
            TResult.Add<LegacyModelLib.TimeEntryUnit>(LegacyModelLib.TimeEntryUnit.ListAsync);
            TResult.Add<LegacyModelLib.User>(LegacyModelLib.User.ListAsync);
            // The collection is returned without any reordering or de-duplication done here, so
            // the order above is the order in which the entries were added.
            return TResult;
        }
    }
    
    /// <summary>
    /// Supplies display names used in output, keyed by agent type.
    /// </summary>
    internal class Localizer : UniversalMigrator.OutputLocalizer {
        
        /// <summary>
        /// Only UserAgent is given a friendly name, taken from the Strings resource rather than
        /// hard-coded text; any other agent type gets no entry in this dictionary. A new dictionary
        /// is built on each call.
        /// </summary>
        protected override IDictionary<Type, string> CreateFriendlyTypeNames() {
            return new Dictionary<Type, string>() {
                {
                    typeof(UniversalMigrator.Extract.ZalroRio.Agents.UserAgent),
                    Strings.UserAgent_FriendlyName}};
        }
    }
    
    /// <summary>
    /// Engine for this extractor, closed over this namespace's MigrationEngineOptions and the
    /// Localizer above, so the engine is tied to the Localizer's name map.
    /// </summary>
    internal class MigrationEngine : UniversalMigrator.Engine.MigrationEngineBase<UniversalMigrator.Extract.ZalroRio.MigrationEngineOptions, UniversalMigrator.Extract.ZalroRio.Localizer> {
        
        /// <summary>
        /// Returns the extractor's custom phases: exactly one phase holding 32 agent invocations.
        /// </summary>
        protected override IEnumerable<IMigrationEnginePhase> GetCustomMigrationEnginePhases() {
            // All agents share one phase built from a single array, so their grouping is fixed
            // here. StaticDataAgent is taken from the Omega extractor's Agents namespace rather
            // than this one, and it is the only agent named with a full namespace. To add an
            // agent, put its InvokeAgent call into this array or into a further phase passed to
            // CreatePhases.
            return CreatePhases(
                new IMigrationEnginePhase[] {
                    CreatePhase(
                        new IMigrationEngineAction[] {
                                InvokeAgent<ActivityTemplateAgent>(),
                                InvokeAgent<ActivityEntryAgent>(),
                                InvokeAgent<BankAccountAgent>(),
                                InvokeAgent<CalendarEntryAgent>(),
                                InvokeAgent<CalendarEntryCategoryAgent>(),
                                InvokeAgent<CalendarEntryParticipatingUserAgent>(),
                                InvokeAgent<ClientAgent>(),
                                InvokeAgent<ClientReferenceCodeAgent>(),
                                InvokeAgent<ContactCategoryAgent>(),
                                InvokeAgent<CustomFieldDefinitionAgent>(),
                                InvokeAgent<CustomFieldValueAgent>(),
                                InvokeAgent<DocumentFileAgent>(),
                                InvokeAgent<DocumentFileCategoryAgent>(),
                                InvokeAgent<DocumentFolderAgent>(),
                                InvokeAgent<DocumentNoteAgent>(),
                                InvokeAgent<GeneralLedgerTransactionAgent>(),
                                InvokeAgent<GeneralLedgerTransactionCategoryAgent>(),
                                InvokeAgent<InvoiceAgent>(),
                                InvokeAgent<LanguageOptionsAgent>(),
                                InvokeAgent<MaritalStatusOptionsAgent>(),
                                InvokeAgent<MatterAgent>(),
                                InvokeAgent<MatterBillingMethodAgent>(),
                                InvokeAgent<MatterBillingRatesAgent>(),
                                InvokeAgent<MatterNoteAgent>(),
                                InvokeAgent<MatterRelatedCompanyAgent>(),
                                InvokeAgent<MatterRelatedContactAgent>(),
                                InvokeAgent<PersonAgent>(),
                                InvokeAgent<PracticeAreaAgent>(),
                                InvokeAgent<UniversalMigrator.Extract.Omega.Agents.StaticDataAgent>(),
                                InvokeAgent<TaskEntryAgent>(),
                                InvokeAgent<TaskEntryCategoryAgent>(),
                                InvokeAgent<UserAgent>()})});
        }
    }
    
    /// <summary>
    /// The nullable wrapper lets the value be absent (null) as a separate case from an empty array;
    /// any other behaviour comes from Include_Value.
    /// </summary>
    public record Include_LanguagePreference : Include_Value<ImmutableArray<int>?>;
}
