/*
 * Reads typed custom field values by field name. Lookups by contact Id fetch the value row, and
 * the per-row helpers then read the raw string from the matching column and parse it as a user Id
 * or a date. A missing row or column yields an empty string, which Date turns into null.
 */
namespace UniversalMigrator.Extract.TimeSlips.Legacy;

using UniversalMigrator.Storage.Legacy;

internal static class CustomFieldValueCacheExtensions
{
	public static Int64? Responsible_Attorney(this ContactCustomFieldValueCache This, Int64 Id)
	{
		var v = This.ById.TryGetValue(Id).Responsible_Attorney();
		return v;
	}
	
	public static DateTime? Billing_Start(this ContactCustomFieldValueCache This, Int64 Id)
	{
		var v = This.ById.TryGetValue(Id).Billing_Start();
		return v;
	}
	
	public static DateTime? Billing_End(this ContactCustomFieldValueCache This, Int64 Id)
	{
		var v = This.ById.TryGetValue(Id).Billing_End();
		return v;
	}

	public static DateTime? Billing_Start(this CustomFieldValues This)
	{
		return This.Date("BillingStart");
	}
	
	public static DateTime? Billing_End(this CustomFieldValues This)
	{
		return This.Date("BillingEnd");
	}
	
	public static Int64? Responsible_Attorney(this CustomFieldValues This)
	{
		return This.User("RespAttorney");
	}
	
	public static Int64? User(this CustomFieldValues This, String FieldName)
	{
		return This.Value(FieldName)
					.Parse()
					.AsLong()
					.GetValue(0)
					.ZeroIsNull();
	}
	
	/// <summary>
	/// Only integers from 1 to 65744 are passed to TSConvert.TryParseDate. Zero, negative, larger
	/// or non-numeric text gives null.
	/// </summary>
	public static DateTime? Date(this CustomFieldValues This, String FieldName)
	{
		DateTime? v = null;
		
		if(Int32.TryParse(This.Value(FieldName), out var value) && (value > 0) && (value < 65745))
		{
			v = TSConvert.TryParseDate(value);
		}
		
		return v;
	}
	
	/// <summary>
	/// A null row is allowed and yields an empty string, just as a missing column does.
	/// </summary>
	public static String Value(this CustomFieldValues This, String FieldName)
	{
		var v = String.Empty;
		
		if(This is not null)
		{
			var columnName = ColumnName(FieldName);
			
			v = This.ValuesByName.TryGetValue(columnName) ?? v;
		}
		
		return v;
	}
	
	/// <summary>
	/// The upper-cased field name gets a double-underscore suffix when it has none. For example,
	/// BillingStart becomes BILLINGSTART, which has no "__", so the result is BILLINGSTART__.
	/// </summary>
	private static String ColumnName(String FieldName)
	{
		var v = FieldName.ToUpperInvariant().Replace("Ã¿", "__", StringComparison.InvariantCultureIgnoreCase);
		
		if(!v.Contains("__", StringComparison.InvariantCultureIgnoreCase))
		{
			v += "__";
		}
		
		return v;
	}
}
