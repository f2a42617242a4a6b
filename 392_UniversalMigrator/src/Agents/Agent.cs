/*
 * Holds the options that pick which agents run and which records pass through. Agent_Activator
 * turns include and exclude name lists into regexes and tests agent type names against them, with
 * exclusion taking precedence. Filter_Ids keeps only items whose id is in a set. It lets
 * everything through when the option is disabled, the set is absent, or the id is null.
 * Agents_Include and Agents_Exclude carry the raw name lists and show them in debugger display.
 */
using System;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using System.Collections.Immutable;
using System.Collections.Concurrent;
using System.Text.RegularExpressions;


using Framework;
using Framework.IO;
using Framework.Storage;
using Framework.Exceptions;
using Framework.Csv;
using Framework.Diagnostics.Tracing.LogOnce;
using Framework.Diagnostics;
using Framework.WordPress;

namespace UniversalMigrator.Agents;





public record Detect_MatterClient_When_OnlyOneContactIsLinked : Include_Value;

public record Agent_Activator : Include_Value
{
	public Regex ExcludeRegex { get; init; }
	public Regex IncludeRegex { get; init; }

	/// <summary>
	/// By default every name is included and none excluded.
	/// </summary>
	public Agent_Activator()
	{
		IncludeRegex = RegularExpressions.Any;
		ExcludeRegex = RegularExpressions.None;
	}

	public Agent_Activator(Agents_Include Include, Agents_Exclude Exclude)
	{
		var IncludeX = RegularExpressions.Any;
		var ExcludeX = RegularExpressions.None;

		if (Include.TryGetValue() is { } IncludeValue) {
			// Blank entries are dropped and the rest joined with "|", so ["Matter", "", "Contact"]
			// becomes the single pattern "Matter|Contact".
			IncludeX = IncludeValue.WhereIsNotBlank().Join("|").Parse().AsRegex().GetValue();
		}

		if (Exclude.TryGetValue() is { } ExcludeValue) {
			ExcludeX = ExcludeValue.WhereIsNotBlank().Join("|").Parse().AsRegex().GetValue();
		}

		IncludeRegex = IncludeX;
		ExcludeRegex = ExcludeX;
	}

	/// <summary>
	/// Exclude is tested after include, so a name matching both is disabled. A name matching
	/// neither is also disabled.
	/// </summary>
	public bool IsAgentEnabled(string Input)
	{
		bool IsEnabled = false;
		if (IncludeRegex?.IsMatch(Input) == true) {
			IsEnabled = true;
		}
		if (ExcludeRegex?.IsMatch(Input) == true) {
			IsEnabled = false;
		}
		return IsEnabled;
	}
	public bool IsAgentEnabled(IAgent Input) => IsAgentEnabled(Input.GetType());
	/// <summary>
	/// Only Type.Name, without its namespace, is matched.
	/// </summary>
	public bool IsAgentEnabled(Type Input) => IsAgentEnabled(Input.Name);
	/// <summary>
	/// Evaluated eagerly into a list, so the regexes run once per type here.
	/// </summary>
	public IEnumerable<Type> AreAgentsEnabled(IEnumerable<Type> Input) => Input.Where(IsAgentEnabled).ToList();
}




public record Agents_Exclude : Include_Value<ImmutableArray<string>?>
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add((IEnumerable<string>?)Value);
}

public record Agents_Include : Include_Value<ImmutableArray<string>?>
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add((IEnumerable<string>?)Value);
}





public record Filter_Ids<TKey> : Include_Value<FrozenSet<TKey>>
{
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.AddCount(Value);

	public IEnumerable<T> ApplyFilter<T>(IEnumerable<T> Input) => ApplyFilter(Input, x => x.GetIdOrThrow<TKey>());
	public IAsyncEnumerable<T> ApplyFilterAsync<T>(IAsyncEnumerable<T> Input) => ApplyFilterAsync(Input, x => x.GetIdOrThrow<TKey>());

	public IEnumerable<T> ApplyFilter<T>(IEnumerable<T> Input, Func<T, TKey> GetId)
	{
		// GetId runs once per item, lazily as the result is enumerated.
		return Input.Select(x => new { x, Id = GetId(x) }).Where(x => Includes(x.Id)).Select(x => x.x);
	}
	public IAsyncEnumerable<T> ApplyFilterAsync<T>(IAsyncEnumerable<T> Input, Func<T, TKey> GetId)
	{
		return Input.Select(x => new { x, Id = GetId(x) }).Where(x => Includes(x.Id)).Select(x => x.x);
	}

	public bool Includes(TKey Key)
	{
		// Keys default to included. With the set {1, 2} and the option enabled, key 3 gives false.
		// When the option is disabled, key 3 gives true.
		bool IncludeKey = true;
		if (IsEnabled() && Key is not null && Value is { } IsExpression) {
			IncludeKey = IsExpression.Contains(Key);
		}
		return IncludeKey;
	}
}

public record Filter_Ids<TType, TKey> : Filter_Ids<TKey>;
