/*
 * Reads the ContactRoles table into immutable ContactRole records. ListAsync passes a fixed query
 * and the private Parser to LegacyParser.ListAsync as the row converter. Parser turns the numeric
 * Status column into an enum value and takes Subject from the Role column. ToString and
 * PrintMembers build the text form.
 */
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021.Legacy;

internal record ContactRole : LegacyRecord<long>
{
	public required MatterParticipatingContactRoleStatus Status { get; init; }

	public required String ReferenceCode { get; init; }

	public required String Subject { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject);
	}

	private static ContactRole Parser(DataReaderParserContext Context)
	{
		MatterParticipatingContactRoleStatus status;
		
		Int64 roleEnumId = Context.TryParseLong("Status");
		// 0 maps to Active and 2 to Deleted; any other value, such as 1 or -1, falls to Unknown
		// instead of failing the read.
		switch (roleEnumId)
		{
			case 0 : status = MatterParticipatingContactRoleStatus.Active; break;
			case 2 : status = MatterParticipatingContactRoleStatus.Deleted; break;
			default: status = MatterParticipatingContactRoleStatus.Unknown; break;
		}

		// Fix common spelling mistakes:
		String subject = Context.TryParseString("Role", AllowBlank: true)
			.Replace("Appelee", "Appellee", StringComparison.InvariantCultureIgnoreCase);

		// Because the replace ignores case, a Role of "APPELEE" is stored as "Appellee" in
		// Subject.
		return new ContactRole
		{
			Id              = Context.TryParseLong("id"), // ContactRoles.id = 0+
			Status          = status,
			ReferenceCode   = Context.TryParseString("ReferenceCode", AllowBlank: true),
			Subject         = subject
		};
	} // Parser

	/// <summary>
	/// Lists all records in the <c>ContactRoles</c> table.
	/// </summary>
	public static IAsyncEnumerable<ContactRole> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// Each column named here must match a name Parser reads; the Role column feeds Subject.
		const String COMMAND_TEXT =
			"""
			SELECT id, Status, ReferenceCode, Role
			FROM ContactRoles
			""";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, COMMAND_TEXT, Token);
	}

	public override String ToString()
	{
		StringBuilder sb = new StringBuilder();

		sb.Append("ContactRole").Append(" { ");

		if (PrintMembers(sb)) sb.Append(' ');

		sb.Append('}');

		return sb.ToString();
	}

	/// <summary>
	/// The base members come first, followed by a comma only when the base wrote something;
	/// returning true makes ToString add a space before the closing brace.
	/// </summary>
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder)) builder.Append(", ");

		builder.Append("Status = ").Append(Status.ToString());
		builder.Append(", ReferenceCode = ").Append(ReferenceCode);
		builder.Append(", Subject = ").Append(Subject);
		return true;
	}
}
