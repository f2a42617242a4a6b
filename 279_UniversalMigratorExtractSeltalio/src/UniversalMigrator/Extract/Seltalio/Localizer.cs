/*
 * Supplies the output localizer with display names keyed by agent type. Each call of the override
 * returns a new dictionary, so changing the returned map affects only that caller's copy. The
 * initializer uses the indexer, so listing a type twice would keep the later name instead of
 * throwing as Add would.
 */
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Extract.Seltalio.Agents;

namespace UniversalMigrator.Extract.Seltalio;

/// <summary>
/// The keys are Type objects with default equality, so a lookup matches only the exact agent class,
/// not a base or derived class.
/// </summary>
internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what
	/// they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(AccessTokenAuthenticationAgent)] = "Access Token",
		[typeof(UserAuthenticationAgent)] = "User Credentials",
		[typeof(BrowserAuthenticationAgent)] = "Browser Sign-In",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(IntakeStageAgent)] = "Intake Stages",
		[typeof(IntakeAgent)] = "Intakes (as Matters)",
		[typeof(MatterTeamMemberAgent)] = "Matter Team Members",
		[typeof(DeprecatedActivityTemplateAgent)] = "Task Types (Legacy)",
		[typeof(DeprecatedExpenseActivityTemplateAgent)] = "Expense Types (Legacy)",
		[typeof(DeprecatedInvoiceAgent)] = "Bills (Legacy)",
		[typeof(DeprecatedTimeActivityAgent)] = "Time Entries (Legacy)",
		[typeof(DeprecatedExpenseActivityAgent)] = "Expenses (Legacy)",
		[typeof(FinancialAccountAgent)] = "Financial Accounts",
		[typeof(TransactionAgent)] = "Trust Transactions",
		[typeof(DocRioDocumentCategoryAgent)] = "Document Categories",
		[typeof(DocumentFolderAssignmentAgent)] = "Document Folders",
		[typeof(DocRioDocumentFileVersionAgent)] = "Document Versions",
		[typeof(ContentVersionAgent)] = "Files",
		[typeof(QuestionnaireOutputAgent)] = "Questionnaire Outputs",
	};
}
