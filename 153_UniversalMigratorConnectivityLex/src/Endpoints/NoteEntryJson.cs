/*
 * Holds one note entry, keyed by long through JsonRecord, with its name, IsDeleted value and who
 * created and modified it and when.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;
public record NoteEntryJson : JsonRecord<long>
{
public string Name {get;init;}

public long IsDeleted {get;init;}

public string CreatedBy {get;init;}

public DateTimeOffset? CreatedOn {get;init;}

public string ModifiedBy {get;init;}

public DateTimeOffset? ModifiedOn {get;init;}


/// <summary>
/// Adds Name to the display data after whatever the base builder has already added.
/// </summary>
public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
