using System.Linq.Expressions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Simulation.Agents;

// A form of the store's checks that only this part calls; GetOrThrow with one key expression and
// AssertIfInvalid with one value expression are in the store.

internal static class StorageAccessExtensions_OneExpression
{
	/// <summary>
	/// <see cref="StorageAccess.AssertIfInvalid{TInput, TValue}(TInput, TValue, Expression{Func{TInput, TValue}}, IEnumerable{TValue})"/>
	/// with the valid values listed.
	/// </summary>
	public static void AssertIfInvalid<TInput, TValue>(this StorageAccess This, TInput Input, TValue Value, Expression<Func<TInput, TValue>> ValueExpression, params TValue[] ValidValues)
		=> This.AssertIfInvalid(Input, Value, ValueExpression, (IEnumerable<TValue>)ValidValues);
}

/// <summary>
/// The kinds of damages the simulated target keeps.
/// </summary>
internal static class DamagePacketKind
{
	public const string Operating = nameof(Operating);
	public const string Bankruptcy = nameof(Bankruptcy);
	public const string Analytical = nameof(Analytical);
}
