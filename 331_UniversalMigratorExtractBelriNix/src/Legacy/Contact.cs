/*
 * Maps rows from a legacy contact source into immutable Contact records. ListAsync pairs a select
 * statement with the private Parser and passes both to LegacyParser.ListAsync, along with the
 * connection details and cancellation token, and the results come back as an async stream. Parser
 * reads every field through the DataReaderParserContext it receives, so the field reads and the
 * select statement must stay in step.
 */
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.BelriNix.Legacy;

/// <summary>
/// The string Id comes from LegacyRecord&lt;string&gt;. Every property is required and init-only,
/// so a Contact can only be built with all values supplied at once, as Parser does.
/// </summary>
internal record Contact : LegacyRecord<string>
{
	public required string CardType { get; init; }
	public required bool IsActive { get; init; }
	public required string FirstName { get; init; }
	public required string MiddleName { get; init; }
	public required string LastName { get; init; }
	public required string FullName { get; init; }
	public required string NickName { get; init; }
	public required string CustomField_Alias { get; init; }
	/// <summary>
	/// This value is derived, not read directly: it is true only when the text of its source column
	/// equals the value returned by a.bi.aci(), and false for any other text.
	/// </summary>
	public required bool IsClient { get; init; }
	public required string ContactRelated_ParentContact_Id { get; init; }
	public required string CustomField_SSN { get; init; }
	public required string CustomField_TID { get; init; }
	public required string CustomField_Ethnic_Id { get; init; }
	public required string CustomField_Gender_Id { get; init; }
	public required string CustomField_Generation_Id { get; init; }
	public required string CustomField_Marital_Id { get; init; }
	public required string Salutation_Id { get; init; }
	public required string Title_Id { get; init; }
	public required string CustomField_PointOfContact_Name { get; init; }
	public required DateOnly? CustomField_DateOfBirth { get; init; }
	public required DateOnly? CustomField_DateOfDeath { get; init; }
	public required string CustomField_LicenseNumber { get; init; }
	/// <summary>
	/// Created_At and Updated_At are each built from two source columns, which are passed together
	/// to TryParseDateTime and then through OldIsNull.
	/// </summary>
	public required DateTime? Created_At { get; init; }
	public required string Created_By_UserId { get; init; }
	public required DateTime? Updated_At { get; init; }

	/// <summary>
	/// Adds FullName to the base debugger display so that contacts can be told apart while
	/// debugging.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.FullName);
	}

	/// <summary>
	/// Ids go through TryParseId, including the parent contact and the ethnic, gender, generation
	/// and marital fields. Text goes through TryParseString with true as its second argument. Dates
	/// go through TryParseDateOnly or TryParseDateTime, each followed by OldIsNull.
	/// </summary>
	private static Contact Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseId(a.bi.abx()),
 Salutation_Id = Context.TryParseString(a.bi.aby(), true),
 Title_Id = Context.TryParseString(a.bi.abz(), true),
 CardType = Context.TryParseString(a.bi.aca(), true),
 IsActive = Context.TryParseStatus(a.bi.acb()),
 FirstName = Context.TryParseString(a.bi.acc(), true),
 MiddleName = Context.TryParseString(a.bi.acd(), true),
 LastName = Context.TryParseString(a.bi.ace(), true),
 FullName = Context.TryParseString(a.bi.acf(), true),
 NickName = Context.TryParseString(a.bi.acg(), true),
 IsClient = Context.TryParseString(a.bi.ach(), true).AsText().Equals(a.bi.aci()),
 ContactRelated_ParentContact_Id = Context.TryParseId(a.bi.acj()),
 CustomField_Alias = Context.TryParseString(a.bi.ack(), true),
 CustomField_SSN = Context.TryParseString(a.bi.acl(), true),
 CustomField_TID = Context.TryParseString(a.bi.acm(), true),
 CustomField_Ethnic_Id = Context.TryParseId(a.bi.acn()),
 CustomField_Gender_Id = Context.TryParseId(a.bi.aco()),
 CustomField_Generation_Id = Context.TryParseId(a.bi.acp()),
 CustomField_Marital_Id = Context.TryParseId(a.bi.acq()),
 CustomField_PointOfContact_Name = Context.TryParseString(a.bi.acr(), true),
 CustomField_LicenseNumber = Context.TryParseString(a.bi.acs(), true),
 CustomField_DateOfBirth = Context.TryParseDateOnly(a.bi.act()).OldIsNull(),
 CustomField_DateOfDeath = Context.TryParseDateOnly(a.bi.acu()).OldIsNull(),
 Created_At = Context.TryParseDateTime(a.bi.acv(), a.bi.acw()).OldIsNull(),
 Created_By_UserId = Context.TryParseId(a.bi.acx()),
 Updated_At = Context.TryParseDateTime(a.bi.aau(), a.bi.aav()).OldIsNull()
	};

	public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The query text comes from a.bi.acy() and is handed on as it is.
		var SelectStatement = a.bi.acy();
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SelectStatement, Token);
	}
}
