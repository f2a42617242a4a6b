/*
 * Defines records for deadline chain templates and for the chain instances attached to projects,
 * filled from the JSON list endpoints. Each record derives from JsonRecord<long> and adds its Name
 * to the base debugger display. Templates hold their date types, and instances hold their visible
 * dates.
 */
#nullable enable

using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
/// https://developer.tallerel.io/reference/getdeadlinechaintemplatesv2
/// </summary>
public record DeadlineChainTemplateJson : JsonRecord<long>
{
	public string?                                              Name          { get; init; }
	public string?                                              Notes         { get; init; }
	public bool                                                 IsActive      { get; init; }
	/// <summary>
	/// Nullable, so an array absent from the response stays null rather than becoming empty.
	/// </summary>
	public ImmutableArray<DeadlineChainTemplateJsonDate>? ChainDateTypes { get; init; }
	
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}


public record DeadlineChainTemplateJsonDate : JsonRecord<long>
{
	public string? Name      { get; init; }
	public string? Notes     { get; init; }
	/// <summary>
	/// Carried as read from the response; nothing here sorts by it.
	/// </summary>
	public long    SortOrder { get; init; }
	
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}



/// <summary>
/// https://developer.tallerel.io/reference/getdeadlinechainsv2
/// </summary>
public record DeadlineChainInstanceJson : JsonRecord<long>
{
	/// <summary>
	/// ListInstancesAsync overwrites this with the project it queried.
	/// </summary>
	public long    ProjectId             { get; init; }
	public long    ChainTypeId           { get; init; }
	public string? Name                  { get; init; }
	/// <summary>
	/// Nullable like ChainDateTypes, so a missing array stays null.
	/// </summary>
	public ImmutableArray<DeadlineChainInstanceJsonDate>? VisibleDates { get; init; }
	
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
