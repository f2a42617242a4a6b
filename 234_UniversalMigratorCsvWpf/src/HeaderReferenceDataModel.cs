/*
 * A record names a CSV header by index, by name or both, with separate display strings, and an
 * extension reports whether either reference is set.
 */
using System;

namespace UniversalMigrator.Csv.Wpf;

public record HeaderReferenceDataModel
	:
	DisplayRecord
{
	public int? Index { get; init; }
	public string? Name { get; init; }
	
	public string? Index_Display { get; init; }
	public string? Name_Display { get; init; }
	
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(Index)
			.Data.Add(Name)
			.Postfix.Add(Name_Display)
			;
	}
}


public static class HeaderReferenceDataModelExtensions
{
	public static bool HasValue(this HeaderReferenceDataModel This)
	{
		// The pattern match also fails for a null receiver, so calling HasValue on a null
		// reference returns false instead of throwing.
		if ( This is HeaderReferenceDataModel That )
		{
			return That.Index.HasValue || That.Name.IsNotBlank();
		}
		
		return false;
	}
}
