/*
 * Reads named string values out of an object's attribute list; the name, email and custom role
 * getters are shortcuts over GetStringValue with fixed attribute names.
 */
using System;
using System.Linq;
using System.Text.Json;
using UniversalMigrator.Connectivity.Dordelio.Translation;

namespace UniversalMigrator.Connectivity.Dordelio;

public static class IHasAttributesExtensions
{
	public static string GetName(this IHasAttributes This)
	{
		return GetStringValue(This, Texts.Name);
	}

	public static string GetEmail(this IHasAttributes This)
	{
		return GetStringValue(This, Texts.Email);
	}

	public static string GetCustomRole(this IHasAttributes This)
	{
		return GetStringValue(This, Texts.CustomRole);
	}

	public static string GetStringValue(this IHasAttributes This, string Name)
	{
		// A null attribute list counts as empty; the first matching attribute with a non-blank
		// value wins, and FirstOrDefault yields null when none matches.
		return This.Attributes.EmptyIfNull().Where(x => x.Name.AsText().Equals([Name])).Select(x => x?.Value).WhereIsNotBlank().FirstOrDefault();
	}
}
