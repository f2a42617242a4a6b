/*
 * Dialog data as listed per cabinet: type, display name, default flag and owning cabinet id on top
 * of the base record. The debugger display shows the type and the display name.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.DocuWare;

public record DialogSummaryJson : JsonRecord<string>
{
	public DialogJsonType Type
	{
		get;
		init;
	}

	public string? DisplayName
	{
		get;
		init;
	}

	public bool IsDefault
	{
		get;
		init;
	}

	public string? FileCabinetId
	{
		get;
		init;
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Type)
			.Data.Add(DisplayName);
}
