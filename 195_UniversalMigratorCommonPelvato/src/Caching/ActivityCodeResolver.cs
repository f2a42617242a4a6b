using System.Collections.Immutable;
using UniversalMigrator.Connectivity.Pelvato;

namespace UniversalMigrator.Common.Pelvato.Caching;

/// <summary>
/// Finds the activity code that an entry names, by the code's id first and then by the code
/// itself; a blank or unknown value finds none.
/// </summary>
public class ActivityCodeResolver : AsyncInitializer
{
	public required ActivityCodeApiCache Cache { protected get; init; }

	private ImmutableDictionary<string, ActivityCodeBaseJson> ByCode { get; set; } = ImmutableDictionary<string, ActivityCodeBaseJson>.Empty;

	protected override async Task InitializeAsync()
	{
		await base.InitializeAsync().DefaultAwait();

		// The first code wins where two lists hold the same code.
		var Items = ImmutableDictionary.CreateBuilder<string, ActivityCodeBaseJson>();
		foreach (var Value in Cache.SafeValues)
			if (Value.Code is { } Code && Code.IsNotBlank() && !Items.ContainsKey(Code))
				Items.Add(Code, Value);

		ByCode = Items.ToImmutable();
	}

	public ActivityCodeBaseJson? GetByIdOrCode(string? IdOrCode)
	{
		ActivityCodeBaseJson? Result = null;

		if (IdOrCode is not null && IdOrCode.IsNotBlank())
		{
			Result = Cache.ById.TryGetValue(IdOrCode, out var ById)
				? ById
				: ByCode.TryGetValue(IdOrCode, out var ByCodeValue) ? ByCodeValue : null;
		}

		return Result;
	}
}
