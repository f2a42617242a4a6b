/*
 * Maps each row of the myAuaf table to a PracticeArea holding a reference code and the seven
 * columns code_1 to code_7, gathered into a single array. ListAsync pairs a fixed SELECT with
 * Parser and hands both to LegacyParser.ListAsync. The other members give the record equality,
 * hashing, printing and copying.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;
record PracticeArea : UniversalMigrator.Storage.Legacy.LegacyRecord<long>
{
#pragma warning disable
	public required string ReferenceCode { get; init; }
	/// <summary>
	/// When built by Parser this always holds seven entries: index 0 is code_1 and index 6 is
	/// code_7. Entries read as null stay in their positions rather than being dropped.
	/// </summary>
	public required ImmutableArray<string?> Subjects { get; init; }
#pragma warning restore

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subjects.Coalesce());
	}

	/// <summary>
	/// Unlike ReferenceCode, the subject reads carry no ! and keep their string? type.
	/// </summary>
	static PracticeArea Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.TryParseLong("id"),
		ReferenceCode = Context.TryParseString("code", true)!,
		Subjects = [
			Context.TryParseString("code_1", true),
			Context.TryParseString("code_2", true),
			Context.TryParseString("code_3", true),
			Context.TryParseString("code_4", true),
			Context.TryParseString("code_5", true),
			Context.TryParseString("code_6", true),
			Context.TryParseString("code_7", true)
		]
	};

	public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		const string sql = "SELECT id, code, code_1, code_2, code_3, code_4, code_5, code_6, code_7 FROM myAuaf";
		return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<PracticeArea>(ConnectionString, ConnectionType, Parser, sql, Token);
	}

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append("PracticeArea");
		builder.Append(" { ");
		if (PrintMembers(builder))
			builder.Append(' ');
		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder))
			builder.Append(", ");
#pragma warning disable
		builder.Append(nameof(ReferenceCode));
		builder.Append(" = ");
		builder.Append(this.ReferenceCode);
		builder.Append(", ");
		builder.Append(nameof(Subjects));
		builder.Append(" = ");
		builder.Append(this.Subjects);
#pragma warning restore
		return true;
	}

	public override int GetHashCode()
	{
		return (base.GetHashCode() * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.ReferenceCode)) * -1521134295 + EqualityComparer<ImmutableArray<string?>>.Default.GetHashCode(this.Subjects);
	}

	/// <summary>
	/// ImmutableArray equality compares the wrapped array instance, not its elements. Two records
	/// read separately with identical codes are therefore unequal, while a with-copy that shares
	/// the array stays equal.
	/// </summary>
	public virtual bool Equals(PracticeArea? other)
	{
		return (object)this == other || base.Equals(other) && EqualityComparer<string>.Default.Equals(this.ReferenceCode, other.ReferenceCode) && EqualityComparer<ImmutableArray<string?>>.Default.Equals(this.Subjects, other.Subjects);
	}

	protected override Type EqualityContract => typeof(PracticeArea);

	[SetsRequiredMembers]
	protected PracticeArea(PracticeArea original) : base(original)
	{
		this.ReferenceCode = original.ReferenceCode;
		// Copies the ImmutableArray struct, so the copy shares the same underlying array as the
		// original.
		this.Subjects = original.Subjects;
	}

	public PracticeArea()
	{
	}
}
