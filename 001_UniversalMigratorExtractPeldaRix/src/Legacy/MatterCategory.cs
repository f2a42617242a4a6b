/*
 * Loads the legacy [tblDocketidCustomers] rows as MatterCategory records keyed by a pair of matter
 * ids, and maps each row's role code through MatterParticipantRoles. Parser reads the two ids once
 * and reuses them for both the composite key and the parent and child properties, so these always
 * agree.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Legacy;

internal static class MatterParticipantRoles
{
	#region Functions

	/// <summary>
	/// Matching ignores case because the input is upper-cased first: "a" and "A" give Unknown_A,
	/// "l" gives Unknown_L, and any other text gives Unknown. Input must not be null, since
	/// ToUpperInvariant is called on it directly.
	/// </summary>
	public static MatterParticipantRole Parse(String Input)
		=> Input.ToUpperInvariant() switch
		{
			"A" => MatterParticipantRole.Unknown_A,
			"L" => MatterParticipantRole.Unknown_L,
			_ => MatterParticipantRole.Unknown
		};

	#endregion
}

internal record MatterCategory() : AuditRecord<(Int64 MatterId_Parent, Int64 MatterId_Child)>
{
	#region Columns

	private static class Columns
	{
		/// <summary>
		/// Id_A reads the Matter_Id column and becomes the parent, and Id_B becomes the child.
		/// </summary>
		public const String Id_A = "Matter_Id";
		public const String Id_B = "Id_B";
		public const String MatterParticipantRole = "MatterParticipantRole";
		public const String Created_By = "Created_By";
		public const String Updated_By = "Updated_By";
		public const String Created_At = "Created_At";
		public const String Updated_At = "Updated_At";
	}

	#endregion

	#region Properties

	public required MatterParticipantRole MatterParticipantRole { get; init; }
	public required Int64? MatterId_Parent { get; init; }
	public required Int64? MatterId_Child { get; init; }

	#endregion

	#region Functions

	/// <summary>
	/// Marks the parent id as pointing to Matter.Id and the child with the reverse arrow, after the
	/// role.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Postfix
		.Add(MatterParticipantRole)
		.Postfix.AddExpression(MatterId_Parent, $"→ {nameof(Matter)}.Id")
		.Postfix.AddExpression(MatterId_Child, $"← {nameof(Matter)}.Id");

	public static IAsyncEnumerable<MatterCategory> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var sql = $"SELECT {Columns.Id_A}, {Columns.Id_B}, {Columns.MatterParticipantRole}, {Columns.Created_By}, {Columns.Updated_By}, {Columns.Created_At}, {Columns.Updated_At} FROM [tblDocketidCustomers]";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}

	private static MatterCategory Parser(DataReaderParserContext Context)
	{
		var Id_A = Context.TryParseLong(Columns.Id_A);
		var Id_B = Context.TryParseLong(Columns.Id_B);

		return new()
		{
			Id = (Id_A, Id_B),
			MatterParticipantRole = MatterParticipantRoles.Parse(Context.TryParseString(Columns.MatterParticipantRole, true)),
			MatterId_Parent = Id_A,
			MatterId_Child = Id_B,
			Created_By_UserId = Context.Created_By(Columns.Created_By),
			Updated_By_UserId = Context.Updated_By(Columns.Updated_By),
			Created_At_Local = Context.Created_At(Columns.Created_At),
			Updated_At_Local = Context.Updated_At(Columns.Updated_At)
		};
	}

	#endregion
}
