/*
 * Abstract base for category entities that adds a reference code and a description, and shows both
 * in the debugger display.
 */
using UniversalMigrator.Storage.Legacy;
namespace UniversalMigrator.Extract.SyleTec.Legacy;

internal abstract record Category : Entity<long>
{
	public required string ReferenceCode
	{
		get;
		init;
	}

	public required string Description
	{
		get;
		init;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Prefix.Add(ReferenceCode).Data.Add(Description);
	}
}
