/*
 * Base record for objects read from the legacy database, carrying two string identifiers and a
 * numeric key. Through the IHasId interface the record exposes SafeId rather than Id, so anything
 * keyed by that interface keys on SafeId.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Abacus.Legacy;

internal record AbacusObject : LegacyRecord, IHasId<string>
{
	public string SafeId { get; init; } = default!;
	public string Id { get; init; } = default!;
	string IHasId<string>.Id => SafeId;
	public long PrimaryKey { get; init; } = default!;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).
		Id.Add(PrimaryKey);
	/// <summary>
	/// Appends SafeId, Id and PrimaryKey after the inherited members, adding the ", " separator
	/// only when the base printed something.
	/// </summary>
	protected override bool PrintMembers(System.Text.StringBuilder builder)
	{
		if (base.PrintMembers(builder)) builder.Append(", ");
		builder.Append("SafeId = ");
		builder.Append(SafeId);
		builder.Append(", Id = ");
		builder.Append(Id);
		builder.Append(", PrimaryKey = ");
		builder.Append(PrimaryKey.ToString());
		return true;
	}
}
