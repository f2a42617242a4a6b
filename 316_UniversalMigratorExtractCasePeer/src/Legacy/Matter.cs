/*
 * Reads every row of the Matters table from a legacy database into immutable Matter records and
 * gives them value semantics. ListAsync passes a fixed SELECT and the static Parser to
 * LegacyParser.ListAsync, and gets the records back as an IAsyncEnumerable. Parser maps each
 * column through a typed Context helper. ID-style columns go through ZeroIsNull and dates through
 * OldIsNull. ToString, PrintMembers, GetHashCode and Equals each walk the same 31 properties on
 * top of the base record's members, so a property added in one place must also be added to all of
 * them, to the SELECT and to Parser.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// Legacy row keyed by a long Id, which Parser sets and LegacyRecord&lt;long&gt; holds. Every
/// property is required and init-only, so an instance is built in one object initializer, as Parser
/// does, and is not changed after.
/// </summary>
internal record Matter : LegacyRecord<long>
{
	/// <summary>
	/// The thirteen long? members through OfficeId are read with TryParseLong and passed through
	/// ZeroIsNull, so any of them may be null. A null prints as nothing in PrintMembers, because
	/// Nullable&lt;T&gt;.ToString returns an empty string when there is no value.
	/// </summary>
	public required long? ClientId { get; init; }
	public required long? Defendants { get; init; }
	public required long? PrimaryContactId { get; init; }
	public required long? IntakeUserId { get; init; }
	public required long? AssistantUserId { get; init; }
	public required long? LeadAttorneyUserId { get; init; }
	public required long? LienNegotiatorUserId { get; init; }
	public required long? LitigationAssistantUserId { get; init; }
	public required long? LitigationAttorneyUserId { get; init; }
	public required long? SupervisingAttorneyUserId { get; init; }
	public required long? AccountantUserId { get; init; }
	public required long? ManagerUserId { get; init; }
	public required long? OfficeId { get; init; }
	/// <summary>
	/// Declared non-nullable, but Parser fills them from TryParseString with the ! operator, which
	/// only quiets the nullable warning and does not replace a null. Equals and GetHashCode go
	/// through EqualityComparer&lt;string&gt;.Default, which accepts null.
	/// </summary>
	public required string Subject { get; init; }
	public required string Description { get; init; }
	public required string CourtNumber { get; init; }
	public required string DisplayNumber { get; init; }
	public required string PracticeArea { get; init; }
	public required string MatterStage { get; init; }
	public required string Source_Type { get; init; }
	public required string Source_Name { get; init; }
	public required string Drop_Reason { get; init; }
	public required string Reject_Reason { get; init; }
	public required string Retained { get; init; }
	/// <summary>
	/// Calendar dates without a time part. Each passes through OldIsNull in Parser and may be null.
	/// </summary>
	public required DateOnly? Retained_Date { get; init; }
	public required DateOnly? Closed_Date { get; init; }
	public required DateOnly? Intake_Date { get; init; }
	public required DateOnly? Injured_Date { get; init; }
	public required DateOnly? Statute_Date { get; init; }
	/// <summary>
	/// Non-nullable timestamps, read with Context.Created_At and Context.Updated_At rather than the
	/// TryParse helpers. Both take part in Equals, so two reads of a row that was updated in
	/// between compare unequal.
	/// </summary>
	public required DateTime Created_At { get; init; }
	public required DateTime Updated_At { get; init; }
	/// <summary>
	/// Adds Subject to the debugger text that the base builds, so a matter shows its subject next
	/// to the base's data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject)
	;

	/// <summary>
	/// Builds one Matter from the current reader row. It is private and reaches callers only as the
	/// delegate handed to LegacyParser.ListAsync. Every column read here also appears in the SELECT
	/// of ListAsync, so a new property needs both.
	/// </summary>
	static Matter Parser(DataReaderParserContext Context)
		=>
			new()
			{
				Id = Context.Id(Matters.Id),
				Subject = Context.TryParseString(Matters.Subject)!,
				Description = Context.TryParseString(Matters.Description)!,
				DisplayNumber = Context.TryParseString(Matters.DisplayNumber)!,
				CourtNumber = Context.TryParseString(Matters.CourtNumber)!,
				PracticeArea = Context.TryParseString(Matters.PracticeArea)!,
				MatterStage = Context.TryParseString(Matters.MatterStage)!,
				Source_Type = Context.TryParseString(Matters.Source_Type)!,
				Source_Name = Context.TryParseString(Matters.Source_Name)!,
				Drop_Reason = Context.TryParseString(Matters.Drop_Reason)!,
				Reject_Reason = Context.TryParseString(Matters.Reject_Reason)!,
				Retained = Context.TryParseString(Matters.Retained)!,
				Retained_Date = Context.TryParseDateOnly(Matters.Retained_Date).OldIsNull(),
				Intake_Date = Context.TryParseDateOnly(Matters.Intake_Date).OldIsNull(),
				Injured_Date = Context.TryParseDateOnly(Matters.Injured_Date).OldIsNull(),
				Statute_Date = Context.TryParseDateOnly(Matters.Statute_Date).OldIsNull(),
				Closed_Date = Context.TryParseDateOnly(Matters.Closed_Date).OldIsNull(),
				ClientId = Context.TryParseLong(Matters.ClientId).ZeroIsNull(),
				Defendants = Context.TryParseLong(Matters.Defendants).ZeroIsNull(),
				PrimaryContactId = Context.TryParseLong(Matters.PrimaryContactId).ZeroIsNull(),
				IntakeUserId = Context.TryParseLong(Matters.IntakeUserId).ZeroIsNull(),
				AssistantUserId = Context.TryParseLong(Matters.AssistantUserId).ZeroIsNull(),
				ManagerUserId = Context.TryParseLong(Matters.ManagerUserId).ZeroIsNull(),
				AccountantUserId = Context.TryParseLong(Matters.AccountantUserId).ZeroIsNull(),
				LeadAttorneyUserId = Context.TryParseLong(Matters.LeadAttorneyUserId).ZeroIsNull(),
				LienNegotiatorUserId = Context.TryParseLong(Matters.LienNegotiatorUserId).ZeroIsNull(),
				LitigationAssistantUserId = Context.TryParseLong(Matters.LitigationAssistantUserId).ZeroIsNull(),
				LitigationAttorneyUserId = Context.TryParseLong(Matters.LitigationAttorneyUserId).ZeroIsNull(),
				SupervisingAttorneyUserId = Context.TryParseLong(Matters.SupervisingAttorneyUserId).ZeroIsNull(),
				OfficeId = Context.TryParseLong(Matters.OfficeId).ZeroIsNull(),
				Created_At = Context.Created_At(Matters.Created_At),
				Updated_At = Context.Updated_At(Matters.Updated_At),
			};

	/// <summary>
	/// Runs one SELECT over the whole Matters table with no WHERE or ORDER BY, so rows arrive in
	/// whatever order the server returns them. The backtick quoting is MySQL identifier syntax. The
	/// raw string has no interpolation holes, so the query text is fixed. ConnectionType and Token
	/// are forwarded unchanged.
	/// </summary>
	public static IAsyncEnumerable<Matter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		=> LegacyParser.ListAsync<Matter>
		(
			ConnectionString,
			ConnectionType,
			Parser,
			$"""
				SELECT
						`Id`,
						`Subject`,
						`Description`,
						`DisplayNumber`,
						`CourtNumber`,
						`PracticeArea`,
						`MatterStage`,
						`Source_Type`,
						`Source_Name`,
						`Drop_Reason`,
						`Reject_Reason`,
						`Retained`,
						`Retained_Date`,
						`Intake_Date`,
						`Injured_Date`,
						`Statute_Date`,
						`Closed_Date`,
						`ClientId`,
						`Defendants`,
						`PrimaryContactId`,
						`IntakeUserId`,
						`AssistantUserId`,
						`ManagerUserId`,
						`AccountantUserId`,
						`LeadAttorneyUserId`,
						`LienNegotiatorUserId`,
						`LitigationAssistantUserId`,
						`LitigationAttorneyUserId`,
						`SupervisingAttorneyUserId`,
						`OfficeId`,
						`Created_At`,
						`Updated_At`
				FROM `Matters`;
				""",
			Token
		);

	/// <summary>
	/// Produces the record-style form, for example "Matter { &lt;base members&gt;, ClientId = 12,
	/// Defendants = , ... }" when Defendants is null. The space before the closing brace is written
	/// only when PrintMembers returns true, which it always does here.
	/// </summary>
	public override string ToString()
	{
		StringBuilder Builder = new();
		Builder.Append($"Matter {{");
		if (PrintMembers(Builder))
			Builder.Append(' ');
		Builder.Append($"}}");

		return Builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		// The separator is written only when the base reported members, so an empty base output
		// leaves no leading comma.
		if (base.PrintMembers(builder))
			builder.Append($", ");
		builder.Append($"ClientId = ");
		builder.Append(ClientId.ToString());
		builder.Append($", Defendants = ");
		builder.Append(Defendants.ToString());
		builder.Append($", PrimaryContactId = ");
		builder.Append(PrimaryContactId.ToString());
		builder.Append($", IntakeUserId = ");
		builder.Append(IntakeUserId.ToString());
		builder.Append($", AssistantUserId = ");
		builder.Append(AssistantUserId.ToString());
		builder.Append($", LeadAttorneyUserId = ");
		builder.Append(LeadAttorneyUserId.ToString());
		builder.Append($", LienNegotiatorUserId = ");
		builder.Append(LienNegotiatorUserId.ToString());
		builder.Append($", LitigationAssistantUserId = ");
		builder.Append(LitigationAssistantUserId.ToString());
		builder.Append($", LitigationAttorneyUserId = ");
		builder.Append(LitigationAttorneyUserId.ToString());
		builder.Append($", SupervisingAttorneyUserId = ");
		builder.Append(SupervisingAttorneyUserId.ToString());
		builder.Append($", AccountantUserId = ");
		builder.Append(AccountantUserId.ToString());
		builder.Append($", ManagerUserId = ");
		builder.Append(ManagerUserId.ToString());
		builder.Append($", OfficeId = ");
		builder.Append(OfficeId.ToString());
		builder.Append($", Subject = ");
		// Strings are appended through interpolation, so a null string shows as nothing instead of
		// throwing.
		builder.Append($"{Subject}");
		builder.Append($", Description = ");
		builder.Append($"{Description}");
		builder.Append($", CourtNumber = ");
		builder.Append($"{CourtNumber}");
		builder.Append($", DisplayNumber = ");
		builder.Append($"{DisplayNumber}");
		builder.Append($", PracticeArea = ");
		builder.Append($"{PracticeArea}");
		builder.Append($", MatterStage = ");
		builder.Append($"{MatterStage}");
		builder.Append($", Source_Type = ");
		builder.Append($"{Source_Type}");
		builder.Append($", Source_Name = ");
		builder.Append($"{Source_Name}");
		builder.Append($", Drop_Reason = ");
		builder.Append($"{Drop_Reason}");
		builder.Append($", Reject_Reason = ");
		builder.Append($"{Reject_Reason}");
		builder.Append($", Retained = ");
		builder.Append($"{Retained}");
		builder.Append($", Retained_Date = ");
		builder.Append(Retained_Date.ToString());
		builder.Append($", Closed_Date = ");
		builder.Append(Closed_Date.ToString());
		builder.Append($", Intake_Date = ");
		builder.Append(Intake_Date.ToString());
		builder.Append($", Injured_Date = ");
		builder.Append(Injured_Date.ToString());
		builder.Append($", Statute_Date = ");
		builder.Append(Statute_Date.ToString());
		// DateTime and DateOnly? values format with the current culture, so this text differs
		// between machines with different locales.
		builder.Append($", Created_At = ");
		builder.Append(Created_At.ToString());
		builder.Append($", Updated_At = ");
		builder.Append(Updated_At.ToString());

		// Returns true unconditionally, because members are always written. ToString relies on
		// this for its trailing space.
		return true;
	}
	/// <summary>
	/// Combines the base hash with the hashes of the 31 members, in the same order as Equals. Each
	/// step is Hash * -1521134295 + Value in int arithmetic, which wraps on overflow unless
	/// compiled as checked. For example, with a base hash of 1 and a first member hash of 2, the
	/// first step gives -1521134293. Every member compared in Equals is hashed here, so equal
	/// Matters give equal hashes.
	/// </summary>
	public override int GetHashCode()
		=> new[]
		{
			EqualityComparer<long?>.Default.GetHashCode(ClientId),
			EqualityComparer<long?>.Default.GetHashCode(Defendants),
			EqualityComparer<long?>.Default.GetHashCode(PrimaryContactId),
			EqualityComparer<long?>.Default.GetHashCode(IntakeUserId),
			EqualityComparer<long?>.Default.GetHashCode(AssistantUserId),
			EqualityComparer<long?>.Default.GetHashCode(LeadAttorneyUserId),
			EqualityComparer<long?>.Default.GetHashCode(LienNegotiatorUserId),
			EqualityComparer<long?>.Default.GetHashCode(LitigationAssistantUserId),
			EqualityComparer<long?>.Default.GetHashCode(LitigationAttorneyUserId),
			EqualityComparer<long?>.Default.GetHashCode(SupervisingAttorneyUserId),
			EqualityComparer<long?>.Default.GetHashCode(AccountantUserId),
			EqualityComparer<long?>.Default.GetHashCode(ManagerUserId),
			EqualityComparer<long?>.Default.GetHashCode(OfficeId),
			EqualityComparer<string>.Default.GetHashCode(Subject!),
			EqualityComparer<string>.Default.GetHashCode(Description!),
			EqualityComparer<string>.Default.GetHashCode(CourtNumber!),
			EqualityComparer<string>.Default.GetHashCode(DisplayNumber!),
			EqualityComparer<string>.Default.GetHashCode(PracticeArea!),
			EqualityComparer<string>.Default.GetHashCode(MatterStage!),
			EqualityComparer<string>.Default.GetHashCode(Source_Type!),
			EqualityComparer<string>.Default.GetHashCode(Source_Name!),
			EqualityComparer<string>.Default.GetHashCode(Drop_Reason!),
			EqualityComparer<string>.Default.GetHashCode(Reject_Reason!),
			EqualityComparer<string>.Default.GetHashCode(Retained!),
			EqualityComparer<DateOnly?>.Default.GetHashCode(Retained_Date),
			EqualityComparer<DateOnly?>.Default.GetHashCode(Closed_Date),
			EqualityComparer<DateOnly?>.Default.GetHashCode(Intake_Date),
			EqualityComparer<DateOnly?>.Default.GetHashCode(Injured_Date),
			EqualityComparer<DateOnly?>.Default.GetHashCode(Statute_Date),
			EqualityComparer<DateTime>.Default.GetHashCode(Created_At),
			EqualityComparer<DateTime>.Default.GetHashCode(Updated_At),
		}
		.Aggregate(base.GetHashCode(), (Hash, Value) => Hash * -1521134295 + Value)
	;

	/// <summary>
	/// Two Matters are equal when they are the same instance, or when base.Equals holds and all 31
	/// members match. Since &amp;&amp; binds tighter than ||, the member checks run only after
	/// base.Equals returns true. other is dereferenced there, so base.Equals must return false for
	/// a null other. Strings compare ordinally and case-sensitively, and a null long? or DateOnly?
	/// equals only another null.
	/// </summary>
	public virtual bool Equals(Matter? other)
		=>
			ReferenceEquals(this, other) ||
			base.Equals(other) &&
			EqualityComparer<long?>.Default.Equals(ClientId, other.ClientId) &&
			EqualityComparer<long?>.Default.Equals(Defendants, other.Defendants) &&
			EqualityComparer<long?>.Default.Equals(PrimaryContactId, other.PrimaryContactId) &&
			EqualityComparer<long?>.Default.Equals(IntakeUserId, other.IntakeUserId) &&
			EqualityComparer<long?>.Default.Equals(AssistantUserId, other.AssistantUserId) &&
			EqualityComparer<long?>.Default.Equals(LeadAttorneyUserId, other.LeadAttorneyUserId) &&
			EqualityComparer<long?>.Default.Equals(LienNegotiatorUserId, other.LienNegotiatorUserId) &&
			EqualityComparer<long?>.Default.Equals(LitigationAssistantUserId, other.LitigationAssistantUserId) &&
			EqualityComparer<long?>.Default.Equals(LitigationAttorneyUserId, other.LitigationAttorneyUserId) &&
			EqualityComparer<long?>.Default.Equals(SupervisingAttorneyUserId, other.SupervisingAttorneyUserId) &&
			EqualityComparer<long?>.Default.Equals(AccountantUserId, other.AccountantUserId) &&
			EqualityComparer<long?>.Default.Equals(ManagerUserId, other.ManagerUserId) &&
			EqualityComparer<long?>.Default.Equals(OfficeId, other.OfficeId) &&
			EqualityComparer<string>.Default.Equals(Subject, other.Subject) &&
			EqualityComparer<string>.Default.Equals(Description, other.Description) &&
			EqualityComparer<string>.Default.Equals(CourtNumber, other.CourtNumber) &&
			EqualityComparer<string>.Default.Equals(DisplayNumber, other.DisplayNumber) &&
			EqualityComparer<string>.Default.Equals(PracticeArea, other.PracticeArea) &&
			EqualityComparer<string>.Default.Equals(MatterStage, other.MatterStage) &&
			EqualityComparer<string>.Default.Equals(Source_Type, other.Source_Type) &&
			EqualityComparer<string>.Default.Equals(Source_Name, other.Source_Name) &&
			EqualityComparer<string>.Default.Equals(Drop_Reason, other.Drop_Reason) &&
			EqualityComparer<string>.Default.Equals(Reject_Reason, other.Reject_Reason) &&
			EqualityComparer<string>.Default.Equals(Retained, other.Retained) &&
			EqualityComparer<DateOnly?>.Default.Equals(Retained_Date, other.Retained_Date) &&
			EqualityComparer<DateOnly?>.Default.Equals(Closed_Date, other.Closed_Date) &&
			EqualityComparer<DateOnly?>.Default.Equals(Intake_Date, other.Intake_Date) &&
			EqualityComparer<DateOnly?>.Default.Equals(Injured_Date, other.Injured_Date) &&
			EqualityComparer<DateOnly?>.Default.Equals(Statute_Date, other.Statute_Date) &&
			EqualityComparer<DateTime>.Default.Equals(Created_At, other.Created_At) &&
			EqualityComparer<DateTime>.Default.Equals(Updated_At, other.Updated_At)
	;
}
