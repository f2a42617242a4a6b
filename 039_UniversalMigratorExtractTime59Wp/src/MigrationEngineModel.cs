/*
 * Holds the Time59 extraction settings edited in the WPF interface and turns them into a
 * MigrationEngineOptions object. The PostSharp NotifyPropertyChanged aspect raises change
 * notifications for its properties. ToOptions reads the model's current state, including its login
 * data, each time it is called, so the options match what is set at that moment.
 */
using PostSharp.Aspects;
using PostSharp.Patterns.Model;
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Time59.Wpf;
using UniversalMigrator.Wpf;

namespace UniversalMigrator.Extract.Time59.Wpf {
	[NotifyPropertyChanged]
	public partial class MigrationEngineModel : ExtractorDataModel {
		/// <summary>
		/// Gives the ExtractorDataModel base class the Time59 application name.
		/// </summary>
		protected override string AppName => "Time59";

		/// <summary>
		/// Created once with the model and read-only, so bindings and ToOptions always use the same
		/// login instance.
		/// </summary>
		public LoginDataModel Authorization { get; } = new();

		/// <summary>
		/// Builds a new options object on every call. The API clients entry is always enabled. It
		/// passes the login model's client list through WhereIsNotNull and copies the result into
		/// an immutable array, so later edits to that list do not change options already built.
		/// </summary>
		public MigrationEngineOptions ToOptions() => new MigrationEngineOptions {
			License_Engine = License_Engine,
			Include_OutputLog_CachePath = IInclude_OutputLog_CachePath(),
			Project_Database = IProject_Database(),
			Project_Create = IProject_Create(),
			Authorization_ApiClients = new UniversalMigrator.Agents.Authorization_ApiClients<Connectivity.Time59.ApiClient>() {
				Enabled = true, Value = Authorization.Authorization_ApiClients.WhereIsNotNull().ToImmutableArray()
			},
			Include_User = IInclude_User(),
			Include_TextSnippet = IInclude_TextSnippet(),
			Include_TextSnippetAssignedToUser = IInclude_TextSnippetAssignedToUser(),
			Include_ContactCategory = IInclude_ContactCategory(),
			Include_ContactCategoryParticipatingContact = IInclude_ContactCategoryParticipatingContact(),
			Include_Contact = IInclude_Contact(),
			Include_ContactNote = IInclude_ContactNote(),
			Include_ContactRelatedContact = IInclude_ContactRelatedContact(),
			Include_ContactEmailAddress = IInclude_ContactEmailAddress(),
			Include_ContactPhoneNumber = IInclude_ContactPhoneNumber(),
			Include_ContactPostalAddress = IInclude_ContactPostalAddress(),
			Include_Matter = IInclude_Matter(),
			Include_MatterNote = IInclude_MatterNote(),
			Include_MatterParticipatingUser = IInclude_MatterParticipatingUser(),
			Include_ArInvoice = IInclude_ArInvoice(),
			Include_ArInvoiceRelatedContact = IInclude_ArInvoiceRelatedContact(),
			Include_ArPayment = IInclude_ArPayment(),
			Include_ArPaymentAllocation = IInclude_ArPaymentAllocation(),
			Include_ExpenseActivityTemplate = IInclude_ExpenseActivityTemplate(),
			Include_ExpenseActivity = IInclude_ExpenseActivity(),
			Include_TimeActivity = IInclude_TimeActivity(),
			Include_FeeActivity = IInclude_FeeActivity(),
			Include_ContactTrustAccountBalance = IInclude_ContactTrustAccountBalance(),
			Include_GlBankAccount = IInclude_GlBankAccount()
		};
	}
}
