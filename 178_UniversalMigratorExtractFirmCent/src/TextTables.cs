// The text of these tables is not in this repository: the names of the document error kinds, of the
// payment, bank account and category kinds, placeholders and roles, of the service's feature pages, the
// matter list filters, the folder listing's paging, search and filter values, and the documents home's
// id. Each constant or property gives its own name, and so does each filter method.

namespace UniversalMigrator.Data.Tables.ClientMatter.Documents
{
	internal static class DataTypes
	{
		public const string NotAFolderAndNotAFile = nameof(NotAFolderAndNotAFile);
		public const string VersionNotCurrent = nameof(VersionNotCurrent);
		public const string VersionNotCurrentForOther = nameof(VersionNotCurrentForOther);
	}
}

namespace UniversalMigrator.Extract.FirmCentral.Agents
{
	internal static class PaymentMethods
	{
		public const string CreditCard = nameof(CreditCard);
		public const string DirectDeposit = nameof(DirectDeposit);
	}

	internal static class BankAccountTypes
	{
		public const string CheckingAccount = nameof(CheckingAccount);
		public const string CreditCardAccount = nameof(CreditCardAccount);
		public const string SavingsAccount = nameof(SavingsAccount);
	}

	internal static class MatterFileCategories
	{
		public const string GlBankAccount = nameof(GlBankAccount);
	}

	internal static class Placeholders
	{
		public const string Any = nameof(Any);
	}

	internal static class Helpers
	{
		public const string DefaultContactRoleName = nameof(DefaultContactRoleName);
	}

	internal static class AppConstants
	{
		public const string FileTimeKeeperRole = nameof(FileTimeKeeperRole);
	}

	internal static class MatterParticipations
	{
		public const string SelfRepresentedRole = nameof(SelfRepresentedRole);
	}

	internal partial class FeatureApiCache
	{
		private const string ACCOUNTING = nameof(ACCOUNTING);
		private const string BILLING = nameof(BILLING);
	}

	internal partial class MatterListApiCache
	{
		private static string Filter_Active() => nameof(Filter_Active);
		private static string Filter_Type() => nameof(Filter_Type);
	}

	internal partial class FirmFolderContentsApiCache
	{
		private const string TOP = nameof(TOP);
		private const string SKIP = nameof(SKIP);
	}

	internal partial class MatterFolderContentsApiCache
	{
		private static string Filter_ContentType() => nameof(Filter_ContentType);
	}

	internal static class SearchType
	{
		public const string AllItems = nameof(AllItems);
	}

	/// <summary>
	/// The id of the firm's documents home, the direct parent of the library, personal and matter roots.
	/// </summary>
	internal static class Document_HomeAndSpecial
	{
		public static class Firm
		{
			public static class DocumentsData
			{
				public const string Id = nameof(DocumentsData);
			}
		}
	}
}
