/*
 * Abstract base for legacy folder records, carrying a subject and a nullable parent folder id; the
 * debugger display shows the subject as data and the parent id as a postfix expression.
 */
using System.Diagnostics;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Alvonix.Legacy;

internal abstract record DocumentFolder : LegacyRecord<Int64>
{
	public required Int64? ParentId { get; init; }
	public required String Subject { get; init; }

	#region Debugger

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Subject)
			.Postfix.AddExpression(ParentId)
			;
	}

	#endregion
}
