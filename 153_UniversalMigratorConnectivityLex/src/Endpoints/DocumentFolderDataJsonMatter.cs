/*
 * Holds one matter entry of a document folder reply. Its id comes from JsonRecord<long>, and it
 * adds one optional long id. ToString, Equals and GetHashCode chain to the base, then handle that
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;
public record DocumentFolderDataJsonMatter : JsonRecord<long>
{
	public long? ClioMatterId { get; init; }

	public override string ToString()
	{
		StringBuilder builder = new();
		_ = builder.Append(value: nameof(DocumentFolderDataJsonMatter));
		_ = builder.Append(value: " { ");
		if (PrintMembers(builder: builder))
		{
			_ = builder.Append(value: ' ');
		}
		_ = builder.Append(value: '}');
		return builder.ToString();
	}
	protected override bool PrintMembers(StringBuilder builder)
	{
		if (base.PrintMembers(builder: builder))
		{
			_ = builder.Append(value: ", ");
		}

		_ = builder.Append(value: "ClioMatterId");
		_ = builder.Append(value: " = ");
		// A null id prints nothing after "= ".
		_ = builder.Append(value: ClioMatterId.ToString());

		return true;
	}
	/// <summary>
	/// The base hash times -1521134295, plus the nullable id's hash; a null id adds 0.
	/// </summary>
	public override int GetHashCode() => base.GetHashCode() * -1521134295 + EqualityComparer<long?>.Default.GetHashCode(obj: ClioMatterId);

	public virtual bool Equals(DocumentFolderDataJsonMatter? other) => (ReferenceEquals(objA: this, objB: other)) || base.Equals(other: other) && EqualityComparer<long?>.Default.Equals(x: ClioMatterId, y: other.ClioMatterId);
	/// <summary>
	/// A with-expression copy carries the base part and the optional id.
	/// </summary>
	protected DocumentFolderDataJsonMatter(DocumentFolderDataJsonMatter original) : base(original: original) => ClioMatterId = original.ClioMatterId;

	public DocumentFolderDataJsonMatter()
	{
	}
}
