/*
 * Holds the settings a user picks for extracting from TimeSlips and turns them into a
 * MigrationEngineOptions for the migration engine. ToOptions copies the license, project, target
 * and per-entity include choices from values and methods of the base model. It then adds three
 * mappings built from this class's own selections: the contact deduplication field, the contact
 * fields and the matter fields. The PostSharp aspect gives the properties change notifications, so
 * a bound view and this model stay in step before ToOptions reads them.
 */
using System.Collections.Immutable;
using PostSharp.Patterns.Model;
using UniversalMigrator.Engine;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.TimeSlips.Wpf
{
	/// <summary>
	/// The aspect raises PropertyChanged for the public properties, so a setter that stores a new
	/// value also updates any bound control.
	/// </summary>
	[NotifyPropertyChanged]
	public class MigrationEngineModel : ExtractorDataModel
	{
		/// <summary>
		/// Source fields offered as choices for the mappings; this class only exposes it through
		/// NameFields and never assigns it.
		/// </summary>
		private ImmutableArray<ContactField> nameFields;

		/// <summary>
		/// These five fields hold the source field chosen for each target value; ToOptions reads
		/// them only through their properties.
		/// </summary>
		private ContactField contactReferenceCode;

		private ContactField contactFullName;

		private ContactField matterReferenceCode;

		private ContactField matterSubject;

		private ContactField matterDescription;

		/// <summary>
		/// When true, ToOptions makes the deduplicator match contacts on the field chosen for
		/// Contact_FullName.
		/// </summary>
		private bool contactDeduplicate;
		
		/// <summary>
		/// Gives the base model a fixed application name for this extractor.
		/// </summary>
		protected override string AppName
		{
			get { return "TimeSlips"; }
		}
		
		public ImmutableArray<ContactField> NameFields
		{
			get { return nameFields; }
		}

		public ContactField Contact_ReferenceCode
		{
			get { return contactReferenceCode; }
			set { contactReferenceCode = value; }
		}

		public ContactField Contact_FullName
		{
			get { return contactFullName; }
			set { contactFullName = value; }
		}

		public ContactField Matter_ReferenceCode
		{
			get { return matterReferenceCode; }
			set { matterReferenceCode = value; }
		}

		public ContactField Matter_Subject
		{
			get { return matterSubject; }
			set { matterSubject = value; }
		}

		public ContactField Matter_Description
		{
			get { return matterDescription; }
			set { matterDescription = value; }
		}

		public bool Contact_Deduplicate
		{
			get { return contactDeduplicate; }
			set { contactDeduplicate = value; }
		}

		/// <summary>
		/// Builds a new options object on each call from the model's current state, so call it
		/// after the user has finished editing. Nothing here checks that a mapping was chosen; an
		/// unset property passes through as it stands.
		/// </summary>
		public MigrationEngineOptions ToOptions()
		{
			var options = new MigrationEngineOptions();

			// Copied from the base model, as are the values read by the I-prefixed methods below.
			options.License_Engine = License_Engine;

			options.Include_OutputLog_CachePath = IInclude_OutputLog_CachePath();

			options.Project_Create = IProject_Create();
			options.Project_Database = IProject_Database();

			options.Target_Database = ITarget_Database();
			options.Target_TimeZone = IInclude_TargetTimeZone();

			// Each include flag maps one to one onto the option of the same suffix; an engine
			// option with no line here is left as the new object set it.
			options.Include_User = IInclude_User();
			options.Include_UserCustomFieldCategory = IInclude_UserCustomFieldCategory();
			options.Include_UserCustomFieldCategoryParticipatingCustomFieldDefinition = IInclude_UserCustomFieldCategoryParticipatingCustomFieldDefinition();
			options.Include_UserCustomFieldDefinition = IInclude_UserCustomFieldDefinition();
			options.Include_UserCustomFieldPreset = IInclude_UserCustomFieldPreset();
			options.Include_UserCustomFieldValue = IInclude_UserCustomFieldValue();
			options.Include_TextSnippet = IInclude_TextSnippet();
			options.Include_ContactCategory = IInclude_ContactCategory();
			options.Include_ContactCategoryParticipatingContact = IInclude_ContactCategoryParticipatingContact();
			options.Include_Contact = IInclude_Contact();
			options.Include_ContactNote = IInclude_ContactNote();
			options.Include_ContactCustomFieldValue = IInclude_ContactCustomFieldValue();
			options.Include_ContactCustomFieldCategory = IInclude_ContactCustomFieldCategory();
			options.Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition = IInclude_ContactCustomFieldCategoryParticipatingCustomFieldDefinition();
			options.Include_ContactCustomFieldDefinition = IInclude_ContactCustomFieldDefinition();
			options.Include_ContactCustomFieldPreset = IInclude_ContactCustomFieldPreset();
			options.Include_ContactRelatedContact = IInclude_ContactRelatedContact();
			options.Include_ContactEmailAddress = IInclude_ContactEmailAddress();
			options.Include_ContactPhoneNumber = IInclude_ContactPhoneNumber();
			options.Include_ContactPostalAddress = IInclude_ContactPostalAddress();
			options.Include_ContactSocialAddress = IInclude_ContactSocialAddress();
			options.Include_ContactWebAddress = IInclude_ContactWebAddress();
			options.Include_Matter = IInclude_Matter();
			options.Include_MatterNote = IInclude_MatterNote();
			options.Include_MatterCustomFieldCategory = IInclude_MatterCustomFieldCategory();
			options.Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition = IInclude_MatterCustomFieldCategoryParticipatingCustomFieldDefinition();
			options.Include_MatterCustomFieldDefinition = IInclude_MatterCustomFieldDefinition();
			options.Include_MatterCustomFieldPreset = IInclude_MatterCustomFieldPreset();
			options.Include_MatterCustomFieldValue = IInclude_MatterCustomFieldValue();
			options.Include_MatterParticipatingContact = IInclude_MatterParticipatingContact();
			options.Include_GlBankAccount = IInclude_GlBankAccount();
			options.Include_MatterTrustAccountBalance = IInclude_MatterTrustAccountBalance();
			options.Include_ArInvoice = IInclude_ArInvoice();
			options.Include_ArInvoiceRelatedMatter = IInclude_ArInvoiceRelatedMatter();
			options.Include_TimeActivityTemplate = IInclude_TimeActivityTemplate();
			options.Include_ExpenseActivityTemplate = IInclude_ExpenseActivityTemplate();
			options.Include_TimeActivity = IInclude_TimeActivity();
			options.Include_ExpenseActivity = IInclude_ExpenseActivity();
			options.Include_FeeActivity = IInclude_FeeActivity();
			options.Include_RateClass = IInclude_RateClass();
			options.Include_RateClassParticipatingUser = IInclude_RateClassParticipatingUser();
			options.Include_RateClassAssignedToMatter = IInclude_RateClassAssignedToMatter();

			// Deduplication has no field of its own: if Contact_Deduplicate is true and
			// Contact_FullName holds field X, contacts are matched on X. If it is false, Unknown
			// is sent even when a full name field is set.
			options.ContactDeduplicatorMapping = new ContactDeduplicatorMapping()
			{
				DeduplicateBy = Contact_Deduplicate ? Contact_FullName : ContactField.Unknown
			};

			// Contact_FullName feeds both this mapping and the deduplicator, so changing it
			// changes both.
			options.ContactFieldMapping = new ContactFieldMapping()
			{
				FullName = Contact_FullName,
				ReferenceCode = Contact_ReferenceCode
			};

			options.MatterFieldMapping = new MatterFieldMapping()
			{
				ReferenceCode = Matter_ReferenceCode,
				Subject = Matter_Subject,
				Description = Matter_Description
			};
			
			// The caller gets a fresh object; later edits to this model do not reassign its
			// properties.
			return options;
		}
	}
}
