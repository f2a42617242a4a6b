/*
 * Maps agent types to the display names the base output localizer uses, by overriding
 * CreateFriendlyTypeNames. The table covers all five sign-in agents and the client info agent,
 * plus extracting agents such as templates, balances and damages. Entries use index initializers,
 * so a repeated type would not throw: the later assignment would silently replace the earlier
 * name.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Extract.Clio.Agents;

namespace UniversalMigrator.Extract.Clio;

/// <summary>
/// MigrationEngine in this namespace names this class as its localizer type argument.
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
		[typeof(SessionTokenAuthenticationAgent)] = "Session Token",
		[typeof(BrowserAuthenticationAgent)] = "Browser Sign-In",
		[typeof(BotClickerAuthenticationAgent)] = "Browser Sign-In (Automated)",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(StaticDataAgent)] = "Custom Field Definitions and Rate Classes (Built-In)",
		[typeof(UserContactAgent)] = "Client Portal Users",
		[typeof(GroupAgent)] = "User Groups",
		[typeof(BankAccountAgent)] = "Bank Accounts",
		[typeof(ContactTrustAccountBalanceAgent)] = "Contact Trust Balances",
		[typeof(MatterTrustAccountBalanceAgent)] = "Matter Trust Balances",
		[typeof(ConversationAgent)] = "Conversations",
		[typeof(ClientPortalCommunicationAgent)] = "Client Portal Messages",
		[typeof(DocumentFileTemplateAgent)] = "Document Templates",
		[typeof(DocumentFileVersionNoteAgent)] = "Document Comments",
		[typeof(DocumentFileInvoiceAgent)] = "Invoice Documents",
		[typeof(TimeActivityTemplateAgent)] = "Activity Descriptions",
		[typeof(ExpenseActivityTemplateAgent)] = "Expense Categories",
		[typeof(FeeActivityTemplateAgent)] = "Fixed Fee Categories",
		[typeof(BilledLineItemAgent)] = "Billed Activities",
		[typeof(UnbilledActivityAgent)] = "Unbilled Activities",
		[typeof(DamageAgent)] = "Damages",
		[typeof(MedicalRecordAgent)] = "Medical Records",
	};
}
