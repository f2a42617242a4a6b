using System.Collections.Immutable;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json;
using Nito.AsyncEx;

namespace UniversalMigrator.Connectivity.NordVpn;

/// <summary>
/// A server technology entry whose metadata list may be absent altogether.
/// </summary>
public record ServerJsonTechnology : JsonRecord<long>
{
	public ConnectivityStatus Status { get; init; }

	public ImmutableArray<ServerJsonTechnologyMetadata>? Metadata { get; init; }

	#region DebuggerDisplay
	///  <summary>
	///  Provides additional debugger information for the current instance.
	/// </summary>
	/// <param name="Builder">A builder to which information of the current instance is to be written.</param>
	/// <returns>The builder with the information of the current instance added.</returns>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Status.Add(Status);
	#endregion
}


public record ServerJsonTechnologyMetadata : JsonRecord
{
	public string Name { get; init; } = null!;

	public string Value { get; init; } = null!;

	#region DebuggerDisplay
	///  <summary>
	///  Provides additional debugger information for the current instance.
	/// </summary>
	/// <param name="Builder">A builder to which information of the current instance is to be written.</param>
	/// <returns>The builder with the information of the current instance added.</returns>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.AddNameValue(Name, Value);
	#endregion
}




#region Extensions
public static class ServerTechnologyMetadataExtensions
{
	/// <summary>
	/// Null when the technology or its metadata is null, or no usable "public_key" entry exists.
	/// </summary>
	public static string? TryGetPublicKey(this ServerJsonTechnology? This) =>
		This?.Metadata.TryGetPublicKey();

	public static string? TryGetPublicKey(this IEnumerable<ServerJsonTechnologyMetadata>? This) =>
		This.TryGetStringValue("public_key");

	/// <summary>
	/// Null when the technology or its metadata is null, or the "port" entry is missing or not a
	/// valid int.
	/// </summary>
	public static int? TryGetPort(this ServerJsonTechnology? This) =>
		This?.Metadata.TryGetPort();

	public static int? TryGetPort(this IEnumerable<ServerJsonTechnologyMetadata>? This) =>
		This.TryGetIntValue("port");

	/// <summary>
	/// Returns the first entry with this exact, case-sensitive name whose value is not blank, so a
	/// blank duplicate does not hide a later filled one; null input or no match yields null.
	/// </summary>
	public static string? TryGetStringValue(this IEnumerable<ServerJsonTechnologyMetadata>? This, string Name) =>
		This.EmptyIfNull()
		.Where(x => x.Name == Name)
		.Select(x => x.Value)
		.WhereIsNotBlank()
		.FirstOrDefault();

	/// <summary>
	/// Null when the entry is missing, blank or not a valid int under the current culture, so
	/// callers cannot tell a bad value from an absent one.
	/// </summary>
	public static int? TryGetIntValue(this IEnumerable<ServerJsonTechnologyMetadata>? This, string Name)
	{
		int? Result = null;

		var Value = This.TryGetStringValue(Name);
		if (Value is not null &&
			int.TryParse(Value, out var ValueAsInt))
		{
			Result = ValueAsInt;
		}

		return Result;
	}
}
#endregion
