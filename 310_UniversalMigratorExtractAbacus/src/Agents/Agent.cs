/*
 * Base for Abacus extractor agents: items come straight from the legacy database for the record
 * type, and shared helpers build custom-field and e-mail ids, blank out placeholder custom-field
 * values and expand mixed user and group ids into users, using WhoId's prefix rule to tell groups
 * from users.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.Abacus.Legacy;

namespace UniversalMigrator.Extract.Abacus.Agents;

internal abstract class Agent<TData, TOptions>
	: QueryExtractorAgent<TData, TOptions, NoAgentArgs>
	where TOptions : class
{
	/// <summary>
	/// Matched ignoring case; these placeholder texts mean nothing was entered, so they are turned
	/// into an empty value.
	/// </summary>
	private static HashSet<string> CleanCustomFieldValue_Bad { get; } = new(StringComparer.InvariantCultureIgnoreCase)
	{
		"{not set}",
		"01/01/1900 12:00:00 AM",
		"1/1/1900 12:00:00 AM",
	};

	public required UniversalMigrator.Engine.Target_TimeZone_Resolved TargetTimeZone { protected get; init; }
	public required LegacyDatabase LegacyDb { protected get; init; }

	protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token)
		=> LegacyDb.ListAsync<TData>(Token);

	/// <summary>
	/// ColumnName is upper-cased so one column spelled in different case yields one definition id;
	/// a null ParentType counts as empty.
	/// </summary>
	protected static string GetCustomFieldDefinitionId(string? ParentType, string ColumnName)
		=> Frame.AggregateId([ParentType ?? string.Empty, ColumnName.ToUpperInvariant(),]);

	protected static string GetEmailDocumentId(string Id)
		=> Frame.PrefixId("E-Mail", Id);

	protected static string CleanCustomFieldValue(string? Input)
	{
		var OUTPUT = Input ?? string.Empty;

		if (CleanCustomFieldValue_Bad.Contains(OUTPUT))
			OUTPUT = string.Empty;

		return OUTPUT;
	}

	public static IEnumerable<WhoId> ResolveUsers(
		IEnumerable<string> UsersOrGroups,
		UserCache Users,
		UsersByGroupCache UsersByGroups
	) => ResolveUsers(
			UsersOrGroups.Select(x => new WhoId { Id = x, }),
			Users,
			UsersByGroups
		);

	/// <summary>
	/// Breadth-first walk: each group id is replaced by its child members, which may themselves be
	/// groups.
	/// </summary>
	public static IEnumerable<WhoId> ResolveUsers(
		IEnumerable<WhoId> UsersOrGroups,
		UserCache Users,
		UsersByGroupCache UsersByGroups
	)
	{
		var ToDo = UsersOrGroups.ToQueue();
		var Processed = new HashSet<string>();

		while (ToDo.TryDequeue(out var x))
		{
			var ID = x.Id;

			// Each id is handled once, which stops cycles between groups and yields each user
			// once; e.g. [U1, XL1] with XL1 holding U1 gives just U1.
			if (!Processed.Add(ID))
				continue;

			if (x.GetWhoType() is WhoType.User)
			{
				// Users missing from the cache are dropped rather than yielded.
				if (!Users.ById.TryGetValue(ID, out var By))
					continue;

				yield return x;
			}
			else
			{
				var Children = UsersByGroups.ByIds[ID]
					.Select(x => x.Child)
					.WhereIsNotNull()
					.ToList();

				if (Children.Any())
					ToDo.Add(Children);
			}
		}
	}
}
