/*
 * Describes an expense entry as an immutable record based on CommandBase, with init-only
 * properties fixed at creation. ToString writes a start label and an opening bracket, calls
 * PrintMembers, and closes with a space and a brace. PrintMembers prints the base members, adds a
 * comma and space if the base wrote anything, then appends a label constant and a value for each
 * property in declaration order. EqualityContract makes equality depend on this exact runtime
 * type.
 */
using System;
using System.Text;
using UniversalMigrator.Connectivity.SalesForceBase.Interfaces;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json
{
	public record ExpenseActivityCommand : CommandBase
	{
		protected override Type EqualityContract => typeof(ExpenseActivityCommand);

		/// <summary>
		/// Amount and Reimbursed_Amount__c are non-nullable decimals and are 0 when not set, while
		/// the nullable reductions value prints empty when unset.
		/// </summary>
		public decimal seltalio_pm__Amount__c { get; init; }
		public decimal? seltalio_pm__lit_Reductions__c { get; init; }
		public string? seltalio_pm__Bill__c { get; init; }
		public DateTimeOffset? seltalio_pm__Date__c { get; init; }
		public string? seltalio_pm__Expense_Description__c { get; init; }
		/// <summary>
		/// With no initializer, this property holds null unless set at creation, and Append then
		/// writes nothing after its label.
		/// </summary>
		public string seltalio_pm__ExpenseType2__c { get; init; }
		public string? seltalio_pm__lit_Invoice__c { get; init; }
		public string? seltalio_pm__Matter__c { get; init; }
		public string? seltalio_pm__Note__c { get; init; }
		public string? seltalio_ext__Payee_Party__c { get; init; }
		public string? seltalio_pm__lit_Payee__c { get; init; }
		public decimal Reimbursed_Amount__c { get; init; }
		public string? tso_Request__c { get; init; }
		public string? seltalio_pm__Status__c { get; init; }
		public string? seltalio_pm__TaskType__c { get; init; }

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append(JsonConstants.RecordToStringStart);
			builder.Append(JsonConstants.OpenBracket);
			// PrintMembers always returns true, so the space before the closing brace is always
			// written.
			if (this.PrintMembers(builder))
				builder.Append(' ');
			builder.Append('}');
			return builder.ToString();
		}

		protected override bool PrintMembers(StringBuilder builder)
		{
			// The separator is written only when the base reports output, so the first own label
			// is never preceded by a stray comma.
			if (base.PrintMembers(builder))
				builder.Append(JsonConstants.CommaSpace);

			// Each label constant is followed directly by its value, with no separator added here,
			// in the same order as the property declarations.
			builder.Append(JsonConstants.ExpenseActivityCommand.seltalio_pm__Amount__c);
			builder.Append(this.seltalio_pm__Amount__c.ToString());
			builder.Append(JsonConstants.ExpenseActivityCommand.seltalio_pm__lit_Reductions__c);
			builder.Append(this.seltalio_pm__lit_Reductions__c.ToString());
			builder.Append(JsonConstants.ExpenseActivityCommand.seltalio_pm__Bill__c);
			builder.Append(this.seltalio_pm__Bill__c);
			builder.Append(JsonConstants.ExpenseActivityCommand.seltalio_pm__Date__c);
			// An unset date prints as an empty string, and a set one uses the current culture's
			// default DateTimeOffset format.
			builder.Append(this.seltalio_pm__Date__c.ToString());
			builder.Append(JsonConstants.ExpenseActivityCommand.seltalio_pm__Expense_Description__c);
			builder.Append(this.seltalio_pm__Expense_Description__c);
			builder.Append(JsonConstants.ExpenseActivityCommand.seltalio_pm__ExpenseType2__c);
			builder.Append(this.seltalio_pm__ExpenseType2__c);
			builder.Append(JsonConstants.ExpenseActivityCommand.seltalio_pm__lit_Invoice__c);
			builder.Append(this.seltalio_pm__lit_Invoice__c);
			builder.Append(JsonConstants.ExpenseActivityCommand.seltalio_pm__Matter__c);
			builder.Append(this.seltalio_pm__Matter__c);
			builder.Append(JsonConstants.ExpenseActivityCommand.seltalio_pm__Note__c);
			builder.Append(this.seltalio_pm__Note__c);
			builder.Append(JsonConstants.ExpenseActivityCommand.seltalio_ext__Payee_Party__c);
			builder.Append(this.seltalio_ext__Payee_Party__c);
			builder.Append(JsonConstants.ExpenseActivityCommand.seltalio_pm__lit_Payee__c);
			builder.Append(this.seltalio_pm__lit_Payee__c);
			builder.Append(JsonConstants.ExpenseActivityCommand.Reimbursed_Amount__c);
			builder.Append(this.Reimbursed_Amount__c.ToString());
			builder.Append(JsonConstants.ExpenseActivityCommand.tso_Request__c);
			builder.Append(this.tso_Request__c);
			builder.Append(JsonConstants.ExpenseActivityCommand.seltalio_pm__Status__c);
			builder.Append(this.seltalio_pm__Status__c);
			builder.Append(JsonConstants.ExpenseActivityCommand.seltalio_pm__TaskType__c);
			builder.Append(this.seltalio_pm__TaskType__c);
			return true;
		}
	}
}
