/*
 * Builds a data validation report for one migration database by running a fixed sequence of count
 * queries and turning each result into a labelled-bar check. One context from ContextFactory is
 * opened per run, and every query is awaited before the next starts, because an EF Core DbContext
 * does not allow concurrent operations. Helpers such as Bars, Rest, DisplayName and
 * CategorySegments turn raw counts into ordered segments whose sum becomes the check's total.
 * Grouping keys pass through Normalize, so role, category and file keys match regardless of case
 * and surrounding whitespace. The run yields exactly one DataValidationReport, with the checks in
 * the order they were added.
 */
using System.Collections.Immutable;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using App.Text;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using d = UniversalMigrator.Utilities.DataValidation;

namespace UniversalMigrator.Utilities.DataValidation.Agents;

/// <summary>
/// Reports data validation checks for one migration database snapshot by counting rows.
/// </summary>
internal sealed partial class AuditAgent:
	Agent<Include_Any>
{
	/// <summary>
	/// Invoked once per run; the context it returns is disposed when the method ends, so no query
	/// result may outlive the enumeration.
	/// </summary>
	public required Func<MigrationDbContext> ContextFactory
	{
		protected get;
		init;
	}

	/// <summary>
	/// The token reaches every query through EnumeratorCancellation, so cancelling the enumeration
	/// stops the current query, and nothing is yielded until every check has finished.
	/// </summary>
	protected override async IAsyncEnumerable<object> InvokeInternalAsync(
		[EnumeratorCancellation] CancellationToken Token
	)
	{
		// The order of Add calls is the order of checks in the report.
		List<DataValidationCheck> checks = [];

		using MigrationDbContext _ = ContextFactory();

		// User (UserPacket)
		checks.Add(
			await StatusAsync<UserPacket>(_, MigrationDbContextTables.UserPacket, StringTable.GetString66(),
				Token).DefaultAwait());
		// Beside each status check, the statuses that the source gives in its own words.
		checks.Add(
			await Statuses<UserPacket>(_, Token, MigrationDbContextTables.UserPacket, string.Empty).DefaultAwait());
		checks.Add(
			await Counts<UserPacket>(_, Token, MigrationDbContextTables.UserPacket,
				StringTable.GetString67()).DefaultAwait());
		checks.Add(
			await Counts<UserCategoryPacket>(_, Token, MigrationDbContextTables.UserCategoryPacket,
				StringTable.GetString68()).DefaultAwait());
		checks.Add(
			await UserCategories_UtilizationAsync(_, Token).DefaultAwait());

		// Contact
		checks.Add(
			await Counts<ContactPacket>(_, Token, MigrationDbContextTables.ContactPacket,
				StringTable.GetString69()).DefaultAwait());
		checks.Add(
			await Contacts_CompanyNamesAsync(_, Token).DefaultAwait());
		checks.Add(
			await Contacts_PeopleNamesAsync(_, Token).DefaultAwait());
		checks.Add(
			await Contacts_NonClientAsync(_, Token).DefaultAwait());

		// Matter (MatterPacket)
		checks.Add(
			await StatusAsync<MatterPacket>(_, MigrationDbContextTables.MatterPacket, StringTable.GetString70(),
				Token).DefaultAwait());
		checks.Add(
			await Statuses<MatterPacket>(_, Token, MigrationDbContextTables.MatterPacket, string.Empty).DefaultAwait());
		checks.Add(
			await Matters_ReferenceCodesAsync(_, Token).DefaultAwait());
		checks.Add(
			await Matters_NoClientAsync(_, Token).DefaultAwait());
		checks.Add(
			await Matters_NoSubjectOrDescriptionAsync(_, Token).DefaultAwait());
		checks.Add(
			await Counts<PracticeAreaPacket>(_, Token, MigrationDbContextTables.PracticeAreaPacket,
				StringTable.GetString71()).DefaultAwait());
		checks.Add(
			await MatterCategoryUtilizationAsync<PracticeAreaPacket>(_, MigrationDbContextTables.PracticeAreaPacket,
				StringTable.GetString72(), m => m.Final.PracticeArea!.Id, Token).DefaultAwait());
		checks.Add(
			await Counts<MatterStagePacket>(_, Token, MigrationDbContextTables.MatterStagePacket,
				StringTable.GetString73()).DefaultAwait());
		checks.Add(
			await MatterCategoryUtilizationAsync<MatterStagePacket>(_, MigrationDbContextTables.MatterStagePacket,
				StringTable.GetString74(), m => m.Final.MatterStage!.Id, Token).DefaultAwait());

		// Roles
		List<RoleCount> roles = await ParticipatingRolesAsync(_, Token).DefaultAwait();
		// Both role checks filter the one role list loaded just before, so the participating-roles
		// query runs once, not once per participant type.
		checks.Add(RolesCheck(MigrationDbContextTables.UserPacket, StringTable.GetString75(),
			StringTable.GetString76(), roles));
		checks.Add(RolesCheck(MigrationDbContextTables.ContactPacket, StringTable.GetString77(),
			StringTable.GetString78(), roles));

		// Files (DocumentPacket)
		checks.Add(
			await Counts<DocumentCategoryPacket>(_, Token, MigrationDbContextTables.DocumentCategoryPacket,
				StringTable.GetString79()).DefaultAwait());
		checks.Add(
			await Documents_CategoriesAsync(_, Token).DefaultAwait());
		checks.Add(
			await Documents_NoFolderAsync(_, Token).DefaultAwait());
		checks.Add(
			await Documents_DuplicateNamesAsync(_, Token).DefaultAwait());
		checks.Add(
			await Documents_NoNameAsync(_, Token).DefaultAwait());
		checks.Add(
			await Documents_ExtensionsAsync(_, Token).DefaultAwait());
		checks.Add(
			await AttachmentByExtension(_, Token).DefaultAwait());

		// Files (VersionPacket)
		checks.Add(
			await Versions_SharedPathsAsync(_, Token).DefaultAwait());
		checks.Add(
			await Versions_NoContentAsync(_, Token).DefaultAwait());
		checks.Add(
			await Versions_ExtensionMismatchAsync(_, Token).DefaultAwait());

		// Signatures
		checks.Add(
			await SignAsync<TimeActivityPacket>(_, MigrationDbContextTables.TimeActivityPacket,
				StringTable.GetString80(), StringTable.GetString81(), m => m.Final.Total.Override,
				Token).DefaultAwait());
		checks.Add(
			await BilledActivityAsync<TimeActivityPacket>(_, MigrationDbContextTables.TimeActivityPacket,
				StringTable.GetString82(), Token).DefaultAwait());
		checks.Add(
			await SignAsync<ExpenseActivityPacket>(_, MigrationDbContextTables.ExpenseActivityPacket,
				StringTable.GetString80(), StringTable.GetString83(), m => m.Final.Total.Override,
				Token).DefaultAwait());
		checks.Add(
			await BilledActivityAsync<ExpenseActivityPacket>(_, MigrationDbContextTables.ExpenseActivityPacket,
				StringTable.GetString84(), Token).DefaultAwait());
		checks.Add(
			await SignAsync<FeeActivityPacket>(_, MigrationDbContextTables.FeeActivityPacket,
				StringTable.GetString80(), StringTable.GetString85(), m => m.Final.Total.Override,
				Token).DefaultAwait());
		checks.Add(
			await BilledActivityAsync<FeeActivityPacket>(_, MigrationDbContextTables.FeeActivityPacket,
				StringTable.GetString86(), Token).DefaultAwait());
		checks.Add(
			await SignAsync<ArInvoicePacket>(_, MigrationDbContextTables.ArInvoicePacket,
				StringTable.GetString80(), StringTable.GetString87(),
				m => m.Final.Total.Override, Token).DefaultAwait());
		// Same table as the previous check, but it splits rows by the Outstanding override instead
		// of the Total override.
		checks.Add(
			await SignAsync<ArInvoicePacket>(_, MigrationDbContextTables.ArInvoicePacket,
				StringTable.GetString88(), StringTable.GetString89(),
				m => m.Final.Outstanding.Override, Token).DefaultAwait());

		// Vocabulary groups
		checks.Add(
			await Categories(_, Token, nameof(VocabularyGroupRecord), string.Empty).DefaultAwait());

		// Custom fields
		foreach (DataValidationCheck check in await CustomFields_ByParentAsync(_, Token).DefaultAwait())
			checks.Add(check);

		// ToImmutableArray copies the list, so the report cannot change through the local list.
		yield return new DataValidationReport { Checks = checks.ToImmutableArray() };
	}

	/// <summary>
	/// Counts the role names of one participant type, blank roles first, then by descending count.
	/// </summary>
	static d::DataValidationCheck RolesCheck(
		string ParticipantType,
		string Title,
		string Description,
		IEnumerable<RoleCount> Rows
	)
	{
		// Matching on normalized text means a participant type stored as " user " still equals
		// "USER".
		var Wanted = Normalize(ParticipantType);
		// Rows with roles "Lead" (3), "lead " (2) and blank (1) form two groups: "Lead" with 5,
		// and the blank label (GetString27) with 1. The blank group sorts first, then descending
		// count, then name ignoring case.
		var Segments = Rows.Where(Value => Normalize(Value.Type) == Wanted)
			.GroupBy(Value => Normalize(Value.Role), StringComparer.Ordinal)
			.Select(
				Value =>
					(
						Name: DisplayName(Value.Select(Row => Row.Role), StringTable.GetString27()),
						Count: Value.Sum(Row => Row.Count)
					)
			)
			.OrderBy(Value => Value.Name == StringTable.GetString27() ? 0 : 1)
			.ThenByDescending(Value => Value.Count)
			.ThenBy(Value => Value.Name, StringComparer.OrdinalIgnoreCase)
			.ToList();

		// The table is always the participating-entity table, whatever ParticipantType is passed.
		// Detail is the segment count formatted with GetString24 and followed by GetString25.
		return Bars(
			MigrationDbContextTables.MatterParticipatingEntityPacket,
			Title,
			Description,
			Segments,
			$"{Segments.Count.ToString(StringTable.GetString24())}{StringTable.GetString25()}"
		);
	}

	/// <summary>
	/// Runs three sequential queries on the same context: all rows, rows whose selected value is
	/// below zero, and rows equal to zero. Positive is not queried but derived by subtraction, so
	/// every row in neither of the first two groups is counted there. Example: Total 10, Negative
	/// 2, Zero 3 gives Positive 5.
	/// </summary>
	async Task<d::DataValidationCheck> SignAsync<TPacket>(
		MigrationDbContext Context,
		string Table,
		string Title,
		string Description,
		Expression<Func<Frame<TPacket>, decimal>> Value,
		CancellationToken Token
	)
		where TPacket:
		Packet,
		new()
	{
		AgentLogger.Information(Title, Array.Empty<object>());
		var (Query, Total) = (
			All<TPacket>(Context),
			await Context.DbSet<TPacket>().AsNoTracking().LongCountAsync(Token)
		);

		var (Negative, Empty) = (
			await Query.LongCountAsync(
				Compare<TPacket>(Value, ExpressionType.LessThan),
				Token
			),
			await Query.LongCountAsync(
				Compare<TPacket>(Value, ExpressionType.Equal),
				Token
			)
		);
		return Bars(
			Table,
			Title,
			Description,
			[
				("Negative", Negative),
				("Zero", Empty),
				("Positive", Rest(Total, Negative + Empty)),
			]
		);
	}

	/// <summary>
	/// No-tracking query, so counting rows loads nothing into the change tracker.
	/// </summary>
	static IQueryable<Frame<TPacket>> All<TPacket>(MigrationDbContext Context)
		where TPacket:
		Packet,
		new() => Context.DbSet<TPacket>().AsNoTracking();

	/// <summary>
	/// Total is the sum of the segment counts, not a separate row count. If Negative plus Zero ever
	/// exceeded the queried total, Rest would give 0 and the check's total would be Negative plus
	/// Zero.
	/// </summary>
	static d::DataValidationCheck Bars(
		string Table,
		string Title,
		string Description,
		IEnumerable<(string Name, long Count)> Segments,
		string? Detail = null
	)
	{
		// Segments keep the order the caller gave, which is the order they are drawn in.
		var SegmentList = Segments.Select(
				Value =>
					new d::DataValidationSegment { Name = Value.Name, Count = Value.Count }
			)
			.ToImmutableArray();

		return new d::DataValidationCheck()
		{
			Table = Table,
			Title = Title,
			Description = Description,
			Total = SegmentList.Sum(Value => Value.Count),
			Detail = Detail,
			Segments = SegmentList
		};
	}

	/// <summary>
	/// The labelled counts that a check builds as a list, drawn as they are.
	/// </summary>
	static d::DataValidationCheck Bars(
		string Table,
		string Title,
		string Description,
		CountMetricList<(string Name, long Count)> Segments,
		string? Detail = null
	) => Bars(Table, Title, Description, (IEnumerable<(string Name, long Count)>)Segments, Detail);

	/// <summary>
	/// Builds a predicate comparing the selected value with zero.
	/// </summary>
	static Expression<Func<Frame<TPacket>, bool>> Compare<TPacket>(
		Expression<Func<Frame<TPacket>, decimal>> Value,
		ExpressionType Comparison
	)
		where TPacket:
		Packet,
		new() =>
		Expression.Lambda<Func<Frame<TPacket>, bool>>(
			Expression.MakeBinary(Comparison, Value.Body, Expression.Constant(decimal.Zero)),
			Value.Parameters
		);

	/// <summary>
	/// Clamps at zero. Total 5 with 7 already counted gives 0, not -2.
	/// </summary>
	static long Rest(long Total, long Counted) => Math.Max(0L, Total - Counted);

	/// <summary>
	/// Null values are replaced by GetString26, every value is trimmed, and the first non-empty one
	/// wins. [" ", " Lead "] gives "Lead"; all-blank input gives BlankName.
	/// </summary>
	static string DisplayName(IEnumerable<string> Values, string BlankName)
	{
		var Name = Values.Select(Value => (Value ?? StringTable.GetString26()).Trim())
			.FirstOrDefault(Value => Value.Length > 0);
		return string.IsNullOrEmpty(Name) ? BlankName : Name;
	}

	/// <summary>
	/// The output Key is the group key, so keys come out trimmed and upper-cased. "abc" (2) and "
	/// ABC" (1) become "ABC" (3).
	/// </summary>
	static List<KeyCount> Merge(IEnumerable<KeyCount> Rows) =>
		Rows.GroupBy(Value => Normalize(Value.Key), StringComparer.Ordinal)
			.Select(
				Value =>
					new KeyCount
					{
						Key = Value.Key,
						Count = Value.Sum(Row => Row.Count),
					}
			)
			.ToList();

	/// <summary>
	/// Null becomes GetString26 before trimming, so callers never get a null back. Invariant
	/// upper-casing keeps grouping the same under any culture.
	/// </summary>
	static string Normalize(string Value) => (Value ?? StringTable.GetString26()).Trim().ToUpperInvariant();

	/// <summary>
	/// True for null, whitespace-only and empty input alike.
	/// </summary>
	static bool IsBlank(string Value) => Normalize(Value).Length == 0;

	/// <summary>
	/// Counts rows per category subject, blank keys first and every defined category present.
	/// </summary>
	static List<(string Name, long Count)> CategorySegments(
		IEnumerable<CategoryRow> Categories,
		IEnumerable<KeyCount> Rows
	)
	{
		// Category rows with the same normalized Id collapse into one entry, named by the first
		// non-blank subject or else by the normalized Id.
		var Names = Categories.GroupBy(Value => Normalize(Value.Id), StringComparer.Ordinal)
			.ToDictionary(
				Value => Value.Key,
				Value => SubjectName(
					Value.Select(Row => Row.Subject).FirstOrDefault(Subject => !IsBlank(Subject)),
					Value.Key
				),
				StringComparer.Ordinal
			);
		// Keys are display names compared ignoring case, so two Ids whose subjects differ only in
		// case share one segment.
		var Counts = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
		var Blank = 0L;
		foreach (var Row in Rows)
		{
			var Key = Normalize(Row.Key);
			// Blank keys are summed apart from the named categories and never looked up.
			if (Key.Length == 0)
			{
				Blank += Row.Count;
				continue;
			}
			// A key with no defined category is still counted, under its own normalized key as the
			// name.
			var Name = Names.TryGetValue(Key, out var Known) ? Known : SubjectName(null, Key);
			Counts[Name] = Counts.GetValueOrDefault(Name) + Row.Count;
		}
		foreach (var Name in Names.Values)
		{
			// Defined categories with no rows still appear, with count 0.
			Counts.TryAdd(Name, 0L);
		}

		// The blank segment is always first, even when its count is 0. Named segments follow in
		// case-insensitive name order, so categories B (4) and a (1) plus 2 blank rows give blank
		// 2, a 1, B 4.
		List<(string Name, long Count)> Segments = [(StringTable.GetString27(), Blank)];
		Segments.AddRange(
			Counts.Keys.Order(StringComparer.OrdinalIgnoreCase)
				.Select(Name => (Name, Counts[Name]))
		);
		return Segments;
	}

	/// <summary>
	/// Uses the trimmed subject when it is non-empty, otherwise the fallback, and the blank label
	/// only when the fallback is empty too.
	/// </summary>
	static string SubjectName(string? Subject, string Fallback)
	{
		var Name = (Subject ?? StringTable.GetString26()).Trim();
		if (Name.Length == 0)
			Name = Fallback.Length == 0 ? StringTable.GetString27() : Fallback;
		return Name;
	}

	/// <summary>
	/// Two files get the same identity only when all five parts match after normalizing, joined
	/// with GetString28 as separator. Count plays no part.
	/// </summary>
	static string FileIdentity(FileCount Row) =>
		string.Join(
			StringTable.GetString28(),
			Normalize(Row.ParentType),
			Normalize(Row.ParentId),
			Normalize(Row.Folder),
			Normalize(Row.Name),
			Normalize(Row.Extension)
		);

	/// <summary>
	/// A grouping key and its row count. After Merge, keys are normalized.
	/// </summary>
	sealed class KeyCount
	{
		public string Key { get; init; }
		public long Count { get; init; }
	}

	/// <summary>
	/// A normalized display name and the packet count using it.
	/// </summary>
	sealed class NameCount
	{
		public string First { get; init; }
		public string Last { get; init; }
		public long Count { get; init; }
	}

	/// <summary>
	/// One client or matter category value and its subject, when that name exists.
	/// </summary>
	sealed class CategoryRow
	{
		public string Id { get; init; }
		public string Subject { get; init; }
		public string ForeignKey { get; init; }
		public int Position { get; init; }
		public string Title { get; init; }
	}

	/// <summary>
	/// One file's direct membership key and its content count.
	/// </summary>
	sealed class FileCount
	{
		/// <summary>
		/// These five fields make up FileIdentity. Count is carried alongside and is not part of
		/// the identity.
		/// </summary>
		public string ParentType { get; init; }
		public string ParentId { get; init; }
		public string Folder { get; init; }
		public string Name { get; init; }
		public string Extension { get; init; }
		public long Count { get; init; }
	}

	/// <summary>
	/// One matter-code-and-client frequency row.
	/// </summary>
	sealed class CodeClientCount
	{
		/// <summary>
		/// Code and Client default to GetString26, so they are non-null even when a query does not
		/// set them.
		/// </summary>
		public string Code { get; init; } = StringTable.GetString26();
		public string Client { get; init; } = StringTable.GetString26();
		public long Count { get; init; }
	}

	/// <summary>
	/// One packet status and its exact count.
	/// </summary>
	sealed class StatusCount
	{
		/// <summary>
		/// Holds the typed status value, unlike StatusTextCount, which keeps the source's own text.
		/// </summary>
		public PacketStatus Status { get; init; }
		public long Count { get; init; }
	}

	/// <summary>
	/// One status text, as the source words it, and its exact count.
	/// </summary>
	sealed class StatusTextCount
	{
		public string Status { get; init; }
		public long Count { get; init; }
	}

	/// <summary>
	/// One explicit participant frame kind and its exact count.
	/// </summary>
	sealed class ParentKindCount
	{
		public string Parent { get; init; }
		public string Kind { get; init; }
		public long Count { get; init; }
	}

	/// <summary>
	/// One participant role and its exact packet count.
	/// </summary>
	sealed class RoleCount
	{
		/// <summary>
		/// RolesCheck normalizes Type to filter by participant type and Role to group, so raw
		/// values may differ in case or spacing.
		/// </summary>
		public string Type { get; init; }
		public string Role { get; init; }
		public long Count { get; init; }
	}

	/// <summary>
	/// One content-type identifier joined to one file extension and its exact count: one row per
	/// (Id, Extension) group.
	/// </summary>
	sealed class IdExtensionCount
	{
		/// <summary>
		/// Both default to string.Empty rather than null.
		/// </summary>
		public string Id { get; init; } = string.Empty;
		public string Extension { get; init; } = string.Empty;
		public long Count { get; init; }
	}

	/// <summary>
	/// One client or matter document or notebook link keyed by participant and category.
	/// </summary>
	sealed class CategoryLinkCount
	{
		public string CategoryId { get; init; }
		public string ParticipantId { get; init; }
		public string GroupId { get; init; }
		public long Count { get; init; }
	}
}
