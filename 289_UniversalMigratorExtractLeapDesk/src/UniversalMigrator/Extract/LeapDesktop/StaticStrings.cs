// The text of these tables (the id prefixes and qualifiers of the records made here, the GL activity
// and account type names, the field type, address, web address and critical date names that the
// service's data carries, the warnings written into records, the cache folder names, and the
// registry key where the desktop program keeps its device id) is not in this repository: each
// member gives its own name (an extension property, whose own name nameof cannot reach there, as
// the same text).

namespace UniversalMigrator.Extract.LeapDesktop;

internal static class StaticStrings
{
	public const string AnticipatedDisbursement_Id = nameof(AnticipatedDisbursement_Id);
	public const string BillingCategory_Id = nameof(BillingCategory_Id);
	public const string CardNote_Id = nameof(CardNote_Id);
	public const string DocumentPacket_Id = nameof(DocumentPacket_Id);
	public const string DocumentRegister_Id = nameof(DocumentRegister_Id);
	public const string MatterCategory_Id = nameof(MatterCategory_Id);
	public const string MatterType_Id = nameof(MatterType_Id);
	public const string PersonNote_Id = nameof(PersonNote_Id);
	public const string Person_Id = nameof(Person_Id);
	public const string RateClass_Id = nameof(RateClass_Id);
	public const string ReportingGroup_Id = nameof(ReportingGroup_Id);
	public const string Staff_Id = nameof(Staff_Id);
	public const string User_Id = nameof(User_Id);

	public static class Null
	{
		public const string Currency = nameof(Currency);
		public const string Date = nameof(Date);
		public const string DateTime = nameof(DateTime);
		public const string Decimal = nameof(Decimal);
		public const string Email = nameof(Email);
		public const string File = nameof(File);
		public const string Integer = nameof(Integer);
		public const string MultiChoice = nameof(MultiChoice);
		public const string Other1 = nameof(Other1);
		public const string Other2 = nameof(Other2);
		public const string Rtf = nameof(Rtf);
		public const string TextLine = nameof(TextLine);
		public const string Time = nameof(Time);
		public const string Web = nameof(Web);
		public const string Yes = nameof(Yes);
	}

	public static class Input
	{
		public static class Unit
		{
			public const string Prefix = nameof(Prefix);
		}

		public static class Location
		{
			public const string POBox = nameof(POBox);
			public const string DX = nameof(DX);
		}
	}
}

internal static class DeviceIdRegistry
{
	public const string Key = nameof(Key);
	public const string Name = nameof(Name);
}

internal static class GlActivityTypes
{
	public const string Billing = nameof(Billing);
	public const string DebitJournal = nameof(DebitJournal);
	public const string Disbursement = nameof(Disbursement);
	public const string GeneralFee = nameof(GeneralFee);
	public const string JournalCredit = nameof(JournalCredit);
	public const string JournalDebit = nameof(JournalDebit);
	public const string OfficeExpense = nameof(OfficeExpense);
	public const string OfficeFee = nameof(OfficeFee);
	public const string OfficeJournal = nameof(OfficeJournal);
	public const string OfficePayment = nameof(OfficePayment);
	public const string OfficeReceipt = nameof(OfficeReceipt);
	public const string OperatingExpense = nameof(OperatingExpense);
	public const string OperatingPayment = nameof(OperatingPayment);
	public const string OperatingReceipt = nameof(OperatingReceipt);
	public const string Payment = nameof(Payment);
	public const string ServiceCharge = nameof(ServiceCharge);
	public const string TrustPayment = nameof(TrustPayment);
}

internal static class Providers
{
	public const string UnspecifiedProvider = nameof(UnspecifiedProvider);

	public static class CategoryFileInfoProvider
	{
		public const string BalanceAccountType = nameof(BalanceAccountType);
		public const string TrustAccountType = nameof(TrustAccountType);
		public const string UnknownAccountType = nameof(UnknownAccountType);
	}
}

internal static class StatusDates
{
	public const string Closed = nameof(Closed);
	public const string LastUpdated = nameof(LastUpdated);
}

internal static class Warnings
{
	public const string METADATA_Filename_has_extension_in_last_part_divided_by_char = nameof(METADATA_Filename_has_extension_in_last_part_divided_by_char);
	public const string PERFORMANCE_missing_matter_note_html = nameof(PERFORMANCE_missing_matter_note_html);
}

internal static class PrecedentStrings
{
	public static string VersionsFolder() => nameof(VersionsFolder);
}

internal static class DiagnosticContentJsons
{
	public const string TableName = nameof(TableName);
}

internal static class CachedHttpClient_IncludingCache
{
	public const string Querystring = nameof(Querystring);
}

internal static class CachedHttpClient_IncludingLogging
{
	public const string Querystring = nameof(Querystring);
}

internal static class FrameTexts
{
	extension(Frame)
	{
		/// <summary>
		/// The id of this module, first in the ids of its records.
		/// </summary>
		public static string ModuleId => "ModuleId";

		/// <summary>
		/// The folder of this module's files, first in their cache paths.
		/// </summary>
		public static string RootLocation => "RootLocation";
	}
}

internal abstract partial class Agent<TData, TOptions>
{
	protected const string Qualifier_NormalActivity = nameof(Qualifier_NormalActivity);
	protected const string Qualifier_CaseActivity = nameof(Qualifier_CaseActivity);
}
