// The texts of these tables are not in this repository: each constant gives its own name.
// (The texts the agents put where a value is missing, the firm's own contact id, the cost types,
// invoice statuses and boolean texts of activities, the role of a form's matter and the kind of a
// form template.)

namespace UniversalMigrator.Extract.ZolaSuite.Agents
{
	internal abstract partial class Agent<TData, TOptions>
	{
		protected const string NA = nameof(NA);
		protected const string ApiUnknown = nameof(ApiUnknown);
	}

	internal static class DbNull
	{
		public const string StringValue = nameof(StringValue);
	}

	internal static class CrmConstants
	{
		public const string Client = nameof(Client);
	}

	internal static class Constants
	{
		public const string NotApplicable = nameof(NotApplicable);

		internal static class Categories
		{
			public const string CustomFormTemplate = nameof(CustomFormTemplate);
		}
	}

	internal static class CommonBooleanString
	{
		public const string ValueTrue = nameof(ValueTrue);
	}

	internal static class InvoiceStatusTypes
	{
		public const string Invoiced = nameof(Invoiced);
	}

	internal static class FirmId
	{
		public const string Firm = nameof(Firm);
	}

	internal static class ExpenseActivityCostType
	{
		public const string UserMarkup = nameof(UserMarkup);
		public const string MiscellaneousFee = nameof(MiscellaneousFee);
	}
}

namespace Framework
{
	internal static class StringResources
	{
		internal static class CostTypes
		{
			public const string TimeEntry = nameof(TimeEntry);
		}

		internal static class BooleanValues
		{
			public const string True = nameof(True);
		}

		internal static class Agents
		{
			internal static class Odbc
			{
				public const string None = nameof(None);
			}
		}
	}
}
