/*
 * Record describing an uploaded file by name, URL and optional upload time, with no display
 * override of its own.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;
#pragma warning disable CA1050
namespace UniversalMigrator.Connectivity.LeadDocket;

public record LeadDetailJsonFile : System.Text.Json.JsonRecord<long>
{
	public string FileName { get; init; }

	public string FileUrl { get; init; }

	public System.Nullable<System.DateTimeOffset> UploadOn { get; init; }
}
