/*
 * Holds a short invoice reference with number, name, type and date, and adds those to the base
 * debugger display.
 */
using System;

namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public record InvoiceReferenceJson : JsonBase
{
	public int Number { get; init; }

	public string Name { get; init; } = string.Empty;

	public int Type { get; init; }

		public InvoiceType InvoiceType { get; init; }

	public DateTimeOffset Date { get; init; }

	/// <summary>
	/// Both Type and InvoiceType are shown, since neither is derived from the other.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		=> base.GetDebuggerDisplayBuilder( Builder )
			.Type.Add( Type ).Type.Add( InvoiceType ).Data.Add( Name ).Postfix.Add( Number );
}
