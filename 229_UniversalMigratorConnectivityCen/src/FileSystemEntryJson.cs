/*
 * Describes one entry of the remote file tree as read from JSON: location, size, type, timestamps,
 * plus status fields some entries add. GetEntryType classifies it by Type, and the communication
 * records derive from it, so their printing and debugger display run through the members defined
 * here.
 */
namespace UniversalMigrator.Connectivity.CenterBase;

using System.Text.Json.Serialization;

public record FileSystemEntryJson : System.Text.Json.JsonRecord<string>
{
	public string Parent { get; init; }

	public string Path { get; init; }

	public long Size { get; init; }

	public string Value { get; init; }

	/// <summary>
	/// The three Date fields are read through a converter attribute, unlike CreatedAt and
	/// UpdatedAt, which use the serializer's default format.
	/// </summary>
	[JsonConverter(typeof(System.Text.Json.Serialization.DateTimeOffsetUnixTimeSecondsJsonConverter))]
	public DateTimeOffset? Date { get; init; }

	[JsonConverter(typeof(System.Text.Json.Serialization.DateTimeOffsetUnixTimeSecondsJsonConverter))]
	public DateTimeOffset? DateCreated { get; init; }

	[JsonConverter(typeof(System.Text.Json.Serialization.DateTimeOffsetUnixTimeSecondsJsonConverter))]
	public DateTimeOffset? DateModified { get; init; }

	public string Type { get; init; }

	public double? Version { get; init; }

	public string ObjectId { get; init; }

	// Also sent on some entries (kept from the other copy of this record).
	public DateTimeOffset? CreatedAt { get; init; }

	public string? DeletedAt { get; init; }

	public string? DownloadUrl { get; init; }

	public string? FeedbackMessage { get; init; }

	public DateTimeOffset? UpdatedAt { get; init; }

	public string? Status { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Builds on the given builder directly rather than the base display; derived records
		// append to this result.
		return Builder.Type.Add(Type).Data.Add(Value).Postfix.Add(Size);
	}

	public override string ToString()
	{
		var spb = new System.Text.StringBuilder();
		spb.Append($"{nameof(FileSystemEntryJson)} {{");

		// PrintMembers here always returns true, so a space always precedes the closing brace,
		// giving e.g. "FileSystemEntryJson { Parent = x, ... }".
		if (PrintMembers(spb))
		{
			spb.Append(' ');
		}

		spb.Append('}');
		return spb.ToString();
	}

	protected override bool PrintMembers(System.Text.StringBuilder Builder)
	{
		// The separator is added only when the base printed something; the list then runs from
		// Parent to ObjectId.
		if (base.PrintMembers(Builder)) Builder.Append(", ");

		Builder.Append($"{nameof(FileSystemEntryJson.Parent)} = {Parent}");
		Builder.Append($", {nameof(FileSystemEntryJson.Path)} = {Path}");
		Builder.Append($", {nameof(FileSystemEntryJson.Size)} = {Size.ToString()}");
		Builder.Append($", {nameof(FileSystemEntryJson.Value)} = {Value}");
		Builder.Append($", {nameof(FileSystemEntryJson.Date)} = {Date.ToString()}");
		Builder.Append($", {nameof(FileSystemEntryJson.DateCreated)} = {DateCreated.ToString()}");
		Builder.Append($", {nameof(FileSystemEntryJson.DateModified)} = {DateModified.ToString()}");
		Builder.Append($", {nameof(FileSystemEntryJson.Type)} = {Type}");
		Builder.Append($", {nameof(FileSystemEntryJson.Version)} = {Version.ToString()}");
		Builder.Append($", {nameof(FileSystemEntryJson.ObjectId)} = {ObjectId}");

		return true;
	}
}
