/*
 * A record holding the text for a show-message action; its debugger display shows that message as
 * data.
 */
using UniversalMigrator.Engine;
using System;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Projects;

public record ShowMessageActionJson: DisplayRecord, IEquatable<ShowMessageActionJson>
{
	public String Message { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Message);
	}
}
