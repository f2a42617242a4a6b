/*
 * Holds a user account with its name parts and contact details, and derives display values and
 * fallback values from them. The first and last names fall back to a shared unknown-name value
 * when blank. ReferenceCode_Computed chains through the initials. Static helpers split a raw name
 * into parts and build custom field definition ids from member expressions.
 */
using System.Security;
using Humanizer;

namespace UniversalMigrator.Storage;

public class UserPacket
	: Packet
	, IKind<string>
{
	public string Kind { get; set; } = UserPacketKind.Internal;

	public string Title { get; set; } = string.Empty;
	public string FullName { get; set; } = string.Empty;
	public string Prefix { get; set; } = string.Empty;
	public string FirstName { get; set; } = string.Empty;
	public string MiddleName { get; set; } = string.Empty;
	public string LastName { get; set; } = string.Empty;
	public string Suffix { get; set; } = string.Empty;
	public string Email { get; set; } = string.Empty;
	public string Phone { get; set; } = string.Empty;
	public string Fax { get; set; } = string.Empty;
	public string UserName { get; set; } = string.Empty;
	public string Password { get; set; } = string.Empty;
	public string TimeZone { get; set; } = string.Empty;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add([FirstName, MiddleName, LastName]);

	/// <summary>
	/// A blank Password falls back to Passwords.Default followed by this packet's Id.
	/// </summary>
	public string Password_Computed()
		=> new[]
			{
				Password,
				Passwords.Default + Id,
			}
			.WhereIsNotBlank()
			.Coalesce();

	public string FirstName_Computed()
		=> new[]
			{
				FirstName,
				VirtualRecords.UNKNOWN_NAME,
			}
			.WhereIsNotBlank()
			.Coalesce();

	public string LastName_Computed()
		=> new[]
			{
				LastName,
				VirtualRecords.UNKNOWN_NAME,
			}
			.WhereIsNotBlank()
			.Coalesce();

	/// <summary>
	/// A stored FullName wins; otherwise the name parts are formatted as first, middle, last.
	/// </summary>
	public string FullName_Computed()
	{
		var Output = FullName;
		if (Output.IsBlank())
		{
			Output = new PersonName(LastName, FirstName, MiddleName).Format()
				.AsString(PersonNameFormats.FirstMiddleLast);
		}

		return Output;
	}

	/// <summary>
	/// The fallback order is the stored code, then the initials, then the Id argument, which is the
	/// caller's value rather than the packet's own Id.
	/// </summary>
	public string ReferenceCode_Computed(string Id)
	{
		var Output = ReferenceCode;
		if (Output.IsBlank())
		{
			Output = Initials_Computed();
		}

		if (Output.IsBlank())
		{
			Output = Id;
		}

		return Output;
	}

	public string Initials_Computed()
		=> new PersonName(LastName, FirstName, MiddleName).Format()
			.AsString(PersonNameFormats.FirstMiddleLastInitials);

	public static string JoinName(params string[] Values)
		=> Values.EmptyIfNull().WhereIsNotBlank().JoinSpace();

	/// <summary>
	/// The id of the custom field definition that a member of T stands for: the type's name and the
	/// member's name joined as one id, e.g. x =&gt; x.CivilAction of a profile type.
	/// </summary>
	public static string GetCustomFieldDefinitionId<T>(System.Linq.Expressions.Expression<Func<T, object?>> Member)
	{
		// A value-typed member is boxed to object, which wraps the access in a Convert node, so
		// that node is unwrapped first; x => x.Count then works like x => x.Name.
		var Body = Member.Body is System.Linq.Expressions.UnaryExpression { NodeType: System.Linq.Expressions.ExpressionType.Convert } Convert ? Convert.Operand : Member.Body;
		// Anything else, such as a method call, throws; a chain like x => x.A.B yields only the
		// last name, B.
		var Name = Body is System.Linq.Expressions.MemberExpression Access ? Access.Member.Name : throw new ArgumentException("The expression does not name a member.", nameof(Member));

		return Frame.AggregateId(typeof(T).Name, Name);
	}

	public static void ParseName(string? Input, out string FirstName, out string MiddleName, out string LastName)
	{
		// Humanizer title-cases the input before the comma split, so "DOE, JOHN PAUL" becomes
		// "Doe, John Paul".
		var Sections = (Input.Coalesce()
				.Transform(To.TitleCase))
			.SplitComma(StringSplitOptions.RemoveEmptyEntries);

		// @"Last, First Middle" -> @"First Middle Last"
		if (Sections.Length >= 2)
		{
			(Sections[0], Sections[1]) = (Sections[1], Sections[0]);
		}

		// The swapped sections are rejoined and split on spaces, so "Doe, John Paul" gives the
		// tokens John, Paul, Doe. A third section such as "Jr" becomes the last token.
		var FirstMiddleLast = Sections
			.JoinSpace()
			.SplitSpace(StringSplitOptions.RemoveEmptyEntries)
			.ToLinkedList();
		// The first and last tokens are read before the remainder is joined as the middle name, so
		// this order of reads must stay.
		FirstName = FirstMiddleLast.GetConsumingEnumerableFirst().FirstOrDefault().Coalesce();
		LastName = FirstMiddleLast.GetConsumingEnumerableLast().FirstOrDefault().Coalesce();
		MiddleName = FirstMiddleLast.GetConsumingEnumerableFirst().JoinSpace();
	}
}

public static class UserPacketKind
{
	public static string Internal { get; } = "Internal";
	public static string External { get; } = "External";
	// The kind that callers give an account read as it came, which the inject agents treat as Internal.
	public static string Raw { get; } = "Raw";
}
