/*
 * Models the JSON shape with filename, contentType and presignedUrl keys, each bound to a required
 * nullable string. Its copy, text, hash and equality members are written by hand and extend the
 * base JsonRecord ones, handling the three properties in the same order throughout.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public partial record DownloadDocumentJson
	: JsonRecord
{
	public DownloadDocumentJson()
		:
		base()
	{
	}

	/// <summary>
	/// Runs for with expressions and copies the three properties after the base part.
	/// </summary>
	protected DownloadDocumentJson(DownloadDocumentJson original)
		:
		base(original)
	{
		Filename = original.Filename;
		ContentType = original.ContentType;
		PresignedUrl = original.PresignedUrl;
	}

	#region Overrides of Object

	/// <summary>
	/// Filename goes to the Data part and PresignedUrl to the Postfix part of the display builder
	/// returned by the base.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Filename)
			.Postfix.Add(PresignedUrl);

	/// <summary>
	/// Returns a string that represents the current object.
	/// </summary>
	/// <returns>
	/// A string that represents the current object.
	/// </returns>
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(value: nameof(DownloadDocumentJson));
		builder.Append(value: ' ');
		builder.Append(value: '{');
		if (PrintMembers(builder: builder))
		{
			builder.Append(value: ' ');
		}
		builder.Append(value: '}');
		return builder.ToString();
	}

	#endregion
}

public partial record DownloadDocumentJson
{
	/// <summary>
	/// All three properties are required, so a serializer or initializer must supply each key,
	/// though any of them may be null.
	/// </summary>
	[JsonPropertyName(name: "filename")] public required String? Filename { get; init; }
	[JsonPropertyName(name: "contentType")] public required String? ContentType { get; init; }
	[JsonPropertyName(name: "presignedUrl")] public required String? PresignedUrl { get; init; }

	#region Overrides of JsonRecord

	protected override Boolean PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder: builder))
		{
			builder.Append(value: ", ");
		}

		builder.Append(value: nameof(Filename));
		builder.Append(value: " = ");
		builder.Append(value: Filename);
		builder.Append(value: ", ");
		builder.Append(value: nameof(ContentType));
		builder.Append(value: " = ");
		builder.Append(value: ContentType);
		builder.Append(value: ", ");
		builder.Append(value: nameof(PresignedUrl));
		builder.Append(value: " = ");
		// PresignedUrl is printed in full, like the other two strings; a null value prints nothing
		// after the equals sign.
		builder.Append(value: PresignedUrl);
		return true;
	}

	public override Int32 GetHashCode()
	{
		var hash = base.GetHashCode();
		// With a null Filename this step adds 0, so the running hash becomes baseHash *
		// -1521134295 before ContentType is folded in the same way.
		hash = (hash * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(obj: Filename);
		hash = (hash * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(obj: ContentType);
		hash = (hash * -1521134295) + EqualityComparer<String?>.Default.GetHashCode(obj: PresignedUrl);
		return hash;
	}

	#endregion
}

public partial record DownloadDocumentJson
	: IEquatable<DownloadDocumentJson>
{
	#region Overrides of JsonRecord

	protected override Type EqualityContract => typeof(DownloadDocumentJson);

	#endregion

	/// <summary>
	/// Compares by reference first, then the base state, then the three strings ordinally in
	/// declaration order.
	/// </summary>
	public virtual Boolean Equals(DownloadDocumentJson? other) =>
		ReferenceEquals(this, other) ||
		base.Equals(other) &&
		EqualityComparer<String?>.Default.Equals(Filename, other.Filename) &&
		EqualityComparer<String?>.Default.Equals(ContentType, other.ContentType) &&
		EqualityComparer<String?>.Default.Equals(PresignedUrl, other.PresignedUrl);
}
