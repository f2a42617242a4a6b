/*
 * Picks the Cabinet to use by listing the Cabinets each authenticated client can see, keeping only
 * those every client shares, and matching the configured Scope against their Ids
 * case-insensitively. A blank Scope with exactly one shared Cabinet selects that one. One result
 * always carries the chosen Cabinet, or null, plus the sorted shared list, and a failed match logs
 * the valid choices.
 */
#pragma warning disable CS0612 // Type or member is obsolete
#pragma warning disable CS0618
namespace UniversalMigrator.Common.MFiles.Agents;

/// <summary>
/// Verifies the current User has the Cabinet that is configured.
/// </summary>
public class ScopeResolverAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : AgentBase<Include_Always, NoAgentArgs>()
{
	[GenericProvide]
	public required Authorization_Scope<string> Scope { protected get; init; }

	protected IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults { get; } = ApiClientResults;

	protected override async IAsyncEnumerable<object> InvokeInternalAsync(
		[EnumeratorCancellation] CancellationToken Token)
	{
		// A client whose current user comes back null is stored with an empty list, which empties
		// the shared set built below.
		Dictionary<ApiClient, ImmutableArray<VaultJson>> CabinetsByApiClient = [];
		string Scope = this.Scope.Value.TrimSafe().ToUpperInvariant();
		HashSet<string> ScopeVariants = new(StringComparer.InvariantCultureIgnoreCase) { Scope };
		
		// Results whose Client is not an ApiClient are skipped, so they place no limit on the
		// shared set.
		foreach ((int ConnectionNumber, AuthenticationAgentResults<ApiClient> Result) in ApiClientResults.WithIndexes())
		{
			if (Result.Client is ApiClient Client)
			{
				if (await Client.User.GetCurrentUserAsync(Token).DefaultAwait() is UserJson User)
				{
					ImmutableArray<VaultJson> Cabinets = await Client.Vault.ListAsync(Token).DefaultAwait();
					CabinetsByApiClient[Client] = Cabinets;
				}
				else
				{
					CabinetsByApiClient[Client] = [];
				}
				
			}
		}

		// A Cabinet is kept only if its Id appears in every client's list: if one client sees X
		// and Y and another sees only Y, just Y remains. The result is sorted by the upper-cased
		// Id, and it is empty when no client was usable.
		ImmutableArray<VaultJson> ValidValues = [
			.. CabinetsByApiClient
			.Values.SelectMany(x => x)
			.DistinctBy(x => x.Id)
			.Select(x => new { x, ValidForAll = !CabinetsByApiClient.Values.Select(y => new { y, IsValid = y.Any(z => z.Id == x.Id) }).Select(x => x.IsValid).Any(by => !by) })
			.Where(x => x.ValidForAll)
			.OrderBy(x => x.x.Id?.ToUpperInvariant())
			.Select(x => x.x)
			];

		//We are case-insensitive matching, but we want to return whatever the actual value is.
		VaultJson? Value = ValidValues.Where(x => ScopeVariants.Contains(x.Id)).FirstOrDefault();

		// The fallback applies only when nothing matched, the Scope is blank and exactly one
		// candidate exists.
		if (Value is null 
			&& Scope.IsBlank()
			&& ValidValues.Length == 1)
		{
			//For unscoped Cabinets, we can just return the value.
			Value = ValidValues.FirstOrDefault();
		}

		//For clarity
		const string ValueFormat = "Value: {Value}";
		const string TakeNoteFormat = "{Type} API Token",
			ScopeValueFormat = $"Scope: {ValueFormat}",
			SelectedScopeFormat = $"Selected {ValueFormat}";

		if (Value is null)
		{
			if (Scope.IsBlank())
			{
				AgentLogger.Error($"{ScopeValueFormat}: Your {TakeNoteFormat} does not have any usable Cabinets. Enter a valid Scope");
			}
			else
			{
				AgentLogger.Error($"{ScopeValueFormat}: Your {TakeNoteFormat} does not have a Cabinet matching your scope.", Scope);
			}
			
			AgentLogger.Information($"Valid Cabinet Scopes are:");
			foreach (VaultJson VaultJson in ValidValues)
			{
				AgentLogger.Information("\tCabinet Id: {Id}, Cabinet Name: {Name}", VaultJson.Id, VaultJson.Name);
				AgentLogger.Information($"	");
			}
		}

		if (Value is not null)
		{
			AgentLogger.Information(SelectedScopeFormat, Value.Id, Value.Name);
		}

		// The result is yielded even when Value is null, so consumers must check Value.
		yield return new ScopeResolverAgentResults()
		{
			Value = Value,
			All = ValidValues,
		};
	}
}

public record ScopeResolverAgentResults : DisplayRecord
{
	public VaultJson? Value { get; init; }

	public ImmutableArray<VaultJson> All { get; init; } = [];

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Add(Value);
}
