// The text of these tables is not in this repository: the query texts, column names, id prefixes, role
// and kind names of the EvlaVel reader and agents. Each constant, property or plain-named accessor gives
// its own name.
namespace UniversalMigrator.Extract.EvlaVel.Legacy
{
	/// <summary>
	/// The queries whose text stands in no record of the first commit.
	/// </summary>
	internal static class Queries
	{
		public const string ListMatters = nameof(ListMatters);
		public const string ListDocumentFiles = nameof(ListDocumentFiles);
		public const string ListMatterParticipatingContacts = nameof(ListMatterParticipatingContacts);
		public const string ListMatterParticipatingContactLinks = nameof(ListMatterParticipatingContactLinks);
		public const string ListMatterParticipatingChildContacts = nameof(ListMatterParticipatingChildContacts);
	}

	/// <summary>
	/// The columns of the participating-contact records that the shared column readers have no
	/// default for.
	/// </summary>
	internal static class Columns
	{
		public const string FullName = nameof(FullName);
		public const string Prefix = nameof(Prefix);
		public const string FirstName = nameof(FirstName);
		public const string LastName = nameof(LastName);
		public const string Company = nameof(Company);
		public const string Role = nameof(Role);
		public const string Title = nameof(Title);
		public const string PostalAddress = nameof(PostalAddress);
		public const string LegalAddress = nameof(LegalAddress);
		public const string Email = nameof(Email);
		public const string WebAddress = nameof(WebAddress);
		public const string Phone_Main = nameof(Phone_Main);
		public const string Phone_Cell = nameof(Phone_Cell);
		public const string Phone_Home = nameof(Phone_Home);
		public const string Phone_Fax = nameof(Phone_Fax);
		public const string MatterParticipatingContactId = nameof(MatterParticipatingContactId);
		public const string MatterParticipatingContactRoleId = nameof(MatterParticipatingContactRoleId);
		public const string DisplayOrder = nameof(DisplayOrder);
	}
}

namespace UniversalMigrator.Extract.EvlaVel.Agents
{
	internal abstract partial class Agent<TData, TOptions>
	{
		/// <summary>
		/// The keys that keep a participant's addresses and numbers apart.
		/// </summary>
		protected const string Primary = nameof(Primary);
		protected const string Main = nameof(Main);
		protected const string Mobile = nameof(Mobile);
		protected const string Fax = nameof(Fax);
	}

	/// <summary>
	/// The keys of the participating users' roles on a matter.
	/// </summary>
	internal static partial class Agent
	{
		public static string FE_code() => nameof(FE_code);
		public static string Partner() => nameof(Partner);
		public static string Secretary() => nameof(Secretary);
	}

	/// <summary>
	/// The prefixes of the two kinds of activity ids.
	/// </summary>
	internal static class StringResources
	{
		public static string TimeDayBookPrefix() => nameof(TimeDayBookPrefix);
		public static string TimeEntryPrefix() => nameof(TimeEntryPrefix);
	}

	/// <summary>
	/// The kinds that key a contact's addresses, numbers and notes.
	/// </summary>
	internal static class LocationKindChoiceNames
	{
		public static ShippingKinds Shipping { get; } = new();
		public static EmailKinds Email { get; } = new();
		public static WebKinds Web { get; } = new();
		public static HomeKinds Home { get; } = new();
		public static MobileKinds Mobile { get; } = new();
		public static WorkKinds Work { get; } = new();
		public static OtherKinds Other { get; } = new();

		internal sealed class ShippingKinds { public string Shipping => nameof(Shipping); }
		internal sealed class EmailKinds { public string Email => nameof(Email); }
		internal sealed class WebKinds { public string Web => nameof(Web); }
		internal sealed class HomeKinds { public string Main => nameof(Main); public string Home => nameof(Home); }
		internal sealed class MobileKinds { public string Mobile => nameof(Mobile); }
		internal sealed class WorkKinds { public string Fax => nameof(Fax); }
		internal sealed class OtherKinds { public string Notes => nameof(Notes); }
	}

	/// <summary>
	/// The kinds that key an employee's e-mail address and numbers.
	/// </summary>
	internal static class ContactEmailAddressPacketKind
	{
		public const string Email = nameof(Email);
	}

	internal static class ContactPhoneNumberPacketKind
	{
		public const string Phone_Home = nameof(Phone_Home);
		public const string Phone_Work = nameof(Phone_Work);
		public const string Phone_Cell = nameof(Phone_Cell);
		public const string Phone_Fax = nameof(Phone_Fax);
	}
}
