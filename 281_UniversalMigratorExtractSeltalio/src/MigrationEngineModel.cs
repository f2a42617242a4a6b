/*
 * Holds the Seltalio extractor's WPF settings and turns them into engine options. It keeps a login
 * model and a DocRio API key toggle and value. It exposes a warning flag that the view can bind
 * when document versions are selected without a usable key, and it builds an optional key object
 * from the two key fields. ToOptions gathers everything, mostly from inherited I-prefixed helpers,
 * into one MigrationEngineOptions. Call it once editing is done, because it reads the values as
 * they stand at that moment.
 */
using System.Collections.Immutable;
using PostSharp.Patterns.Model;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Seltalio;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.Seltalio.Wpf;
using UniversalMigrator.Engine;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Seltalio.Wpf
{
	/// <summary>
	/// PostSharp weaves property-change notification into the class, so the plain setters below
	/// still raise change events for data binding.
	/// </summary>
	[NotifyPropertyChanged]
	public class MigrationEngineModel : ExtractorDataModel
	{
		/// <summary>
		/// Overrides the base model's application name with this source system's name.
		/// </summary>
		protected override string AppName => "Seltalio";

		/// <summary>
		/// Created once at construction and never reassigned in this class, which is what lets
		/// ToOptions dereference it with the null-forgiving operator.
		/// </summary>
		private LoginDataModel? _authorization = new();

		/// <summary>
		/// There is no setter, so callers change login data through the returned object rather than
		/// by replacing it.
		/// </summary>
		public LoginDataModel? Authorization
		{
			get => this._authorization;
		}

		/// <summary>
		/// The backing fields carry no logic of their own; change notification comes from the
		/// class-level aspect.
		/// </summary>
		private bool _authorization_DocRioApiKey;

		/// <summary>
		/// Whether the DocRio key is switched on. The key is sent only when this is true and a
		/// value is present.
		/// </summary>
		public bool Authorization_DocRioApiKey
		{
			get => this._authorization_DocRioApiKey;
			set => this._authorization_DocRioApiKey = value;
		}

		private string? _authorization_DocRioApiKey_value;

		/// <summary>
		/// Raw key text. It is kept while the toggle is off, so switching the toggle back on reuses
		/// the same value.
		/// </summary>
		public string? Authorization_DocRioApiKey_Value
		{
			get => this._authorization_DocRioApiKey_value;
			set => this._authorization_DocRioApiKey_value = value;
		}

		/// <summary>
		/// Computed from other properties rather than stored. The attribute lets PostSharp's
		/// dependency analysis accept this getter so bindings can observe it.
		/// </summary>
		[SafeForDependencyAnalysis]
		public bool Authorization_DocRioApiKey_Warning
		{
			get
			{
				bool retVal = false;

				// Only document version extraction needs the key. With both version options off,
				// the result is false whatever the key state.
				if (this.Include_DocumentFileVersion_Latest || this.Include_DocumentFileVersion_Historical)
				{
					// For example, Latest selected, toggle on and value blank gives true; Latest
					// selected, toggle off and value filled also gives true. Only toggle on plus a
					// non-blank value clears the warning.
					if (this.Authorization_DocRioApiKey_Value.IsBlank()
					    || this.Authorization_DocRioApiKey == false)
					{
						retVal = true;
					}
				}

				return retVal;
			}
		}

		/// <summary>
		/// Returns null unless the toggle is on and the value is not blank, so the engine gets
		/// either a complete key or none.
		/// </summary>
		public Authorization_DocRioApiKey? IAuthorization_DocRioApiKey()
		{
			Authorization_DocRioApiKey? apiKey = null;

			if (this.Authorization_DocRioApiKey &&
			    this.Authorization_DocRioApiKey_Value.IsNotBlank())
			{
				// Enabled is always true here, since the surrounding condition already required
				// the toggle.
				apiKey = new Authorization_DocRioApiKey
				         {
					         Enabled = this.Authorization_DocRioApiKey,
					         Value = this.Authorization_DocRioApiKey_Value
				         };
			}

			return apiKey;
		}

		/// <summary>
		/// Each call builds a fresh options object and calls every inherited helper again, so it
		/// reflects the current state of the model.
		/// </summary>
		public MigrationEngineOptions ToOptions()
		{
			// The API client list is always marked enabled. Entries pass through WhereIsNotNull
			// and are copied into a new immutable array, so later edits to the login model's list
			// do not alter these options.
			MigrationEngineOptions data =
				new()
				{
					License_Engine = this.License_Engine,
					Include_OutputLog_CachePath = this.IInclude_OutputLog_CachePath(),
					Project_Database = this.IProject_Database(),
					Project_Create = this.IProject_Create(),
					Authorization_ApiClients = new Authorization_ApiClients<ApiClient>
					                           {
						                           Enabled = true,
						                           Value = this.Authorization!.Authorization_ApiClients
						                                      .WhereIsNotNull()
						                                      .ToImmutableArray()
					                           },
					Authorization_DocRioApiKey = this.IAuthorization_DocRioApiKey(),
					Include_User = this.IInclude_User(),
					Include_PracticeArea = this.IInclude_PracticeArea(),
					Include_NoteCategory = this.IInclude_NoteCategory(),
					Include_NoteCategoryParticipatingContactNote = this.IInclude_NoteCategoryParticipatingContactNote(),
					Include_NoteCategoryParticipatingMatterNote = this.IInclude_NoteCategoryParticipatingMatterNote(),
					Include_UnmappedNote = this.IInclude_UnmappedNote(),
					Include_Contact = this.IInclude_Contact(),
					Include_ContactNote = this.IInclude_ContactNote(),
					Include_ContactPhoneNumber = this.IInclude_ContactPhoneNumber(),
					Include_ContactEmailAddress = this.IInclude_ContactEmailAddress(),
					Include_ContactPostalAddress = this.IInclude_ContactPostalAddress(),
					Include_ContactWebAddress = this.IInclude_ContactWebAddress(),
					Include_ContactCustomFieldDefinition = this.IInclude_ContactCustomFieldDefinition(),
					Include_ContactCustomFieldPreset = this.IInclude_ContactCustomFieldPreset(),
					Include_ContactCustomFieldValue = this.IInclude_ContactCustomFieldValue(),
					Include_Matter = this.IInclude_Matter(),
					Include_MatterNote = this.IInclude_MatterNote(),
					Include_MatterStage = this.IInclude_MatterStage(),
					Include_MatterParticipatingUser = this.IInclude_MatterParticipatingUser(),
					Include_MatterParticipatingContact = this.IInclude_MatterParticipatingContact(),
					Include_MatterCustomFieldDefinition = this.IInclude_MatterCustomFieldDefinition(),
					Include_MatterCustomFieldPreset = this.IInclude_MatterCustomFieldPreset(),
					Include_MatterCustomFieldValue = this.IInclude_MatterCustomFieldValue(),
					Include_CalendarEntry = this.IInclude_CalendarEntry(),
					Include_CalendarEntryParticipatingContact = this.IInclude_CalendarEntryParticipatingContact(),
					Include_CalendarEntryParticipatingUser = this.IInclude_CalendarEntryParticipatingUser(),
					Include_CalendarEntryRelatedMatter = this.IInclude_CalendarEntryRelatedMatter(),
					Include_TaskEntry = this.IInclude_TaskEntry(),
					Include_TaskEntryAssignedToContact = this.IInclude_TaskEntryAssignedToContact(),
					Include_TaskEntryAssignedToUser = this.IInclude_TaskEntryAssignedToUser(),
					Include_TaskEntryRelatedMatter = this.IInclude_TaskEntryRelatedMatter(),
					Include_ArInvoice = this.IInclude_ArInvoice(),
					Include_ArInvoiceRelatedContact = this.IInclude_ArInvoiceRelatedContact(),
					Include_ArInvoiceRelatedMatter = this.IInclude_ArInvoiceRelatedMatter(),
					Include_ActivityTag = this.IInclude_ActivityTag(),
					Include_ActivityTagCategory = this.IInclude_ActivityTagCategory(),
					Include_ActivityTagRelatedTimeActivity = this.IInclude_ActivityTagRelatedTimeActivity(),
					Include_ActivityTagRelatedExpenseActivity = this.IInclude_ActivityTagRelatedExpenseActivity(),
					Include_CustomObjectDefinition = this.IInclude_CustomObjectDefinition(),
					Include_CustomObjectDefinition_Name = this.IInclude_CustomObjectDefinition_Name(),
					Include_CustomObjectInstance = this.IInclude_CustomObjectInstance(),
					Include_CustomObjectCustomFieldDefinition = this.IInclude_CustomObjectCustomFieldDefinition(),
					Include_CustomObjectCustomFieldPreset = this.IInclude_CustomObjectCustomFieldPreset(),
					Include_CustomObjectCustomFieldValue = this.IInclude_CustomObjectCustomFieldValue(),
					Include_UnmappedRelationship = this.IInclude_UnmappedRelationship(),
					Include_TimeActivity = this.IInclude_TimeActivity(),
					Include_ExpenseActivity = this.IInclude_ExpenseActivity(),
					Include_GlBankAccount = this.IInclude_GlBankAccount(),
					Include_MatterTrustAccountBalance = this.IInclude_MatterTrustAccountBalance(),
					Include_RateClass = this.IInclude_RateClass(),
					Include_RateClassAssignedToMatter = this.IInclude_RateClassAssignedToMatter(),
					Include_RateClassParticipatingUser = this.IInclude_RateClassParticipatingUser(),
					Include_DocumentCategory = this.IInclude_DocumentCategory(),
					Include_DocumentFolder = this.IInclude_DocumentFolder(),
					Include_DocumentFile = this.IInclude_DocumentFile(),
					Include_DocumentFileVersion = this.IInclude_DocumentFileVersion(),
					Include_DocumentFileVersionNote = this.IInclude_DocumentFileVersionNote(),
					Include_DocumentContent_CachePath = this.IInclude_DocumentContent_CachePath(),
					Include_Communication = this.IInclude_Communication(),
					Include_CommunicationRelatedContact = this.IInclude_CommunicationRelatedContact(),
					Include_CommunicationRelatedMatter = this.IInclude_CommunicationRelatedMatter(),
					Include_CommunicationParticipatingUser = this.IInclude_CommunicationParticipatingUser(),
					Include_CommunicationParticipatingContact = this.IInclude_CommunicationParticipatingContact(),
					Include_CommunicationParticipatingEmailAddress = this.IInclude_CommunicationParticipatingEmailAddress(),
					Include_Damage = this.IInclude_Damage()
				};
			return data;
		}
	}
}
