/*
 * Filters property lookup values into a new set built from the provided items.
 */
namespace UniversalMigrator.Extract.TimeMatters.Legacy
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	internal static class PropertyLookupExtensions
	{
		public static PropertyLookupValues RemoveHiddenAreas(this PropertyLookupValues This, IEnumerable<long> AreaIds)
		{
			var IdList = AreaIds.ToHashSet();
			// An item is dropped only when its property id is listed and its data type is 7.
			// Listed ids of other types survive.
			return PropertyLookupValues.FromProperties(This.Provided_Items.Where(x => !IdList.Contains(x.PropertyId) || x.DataType != 7).ToList());
		}
		public static PropertyLookupValues RemoveHiddenFields(this PropertyLookupValues This, IEnumerable<long> FieldIds)
		{
			var IdList = FieldIds.ToHashSet();
			// Same rule as above, but for data type 15.
			return PropertyLookupValues.FromProperties(This.Provided_Items.Where(x => !IdList.Contains(x.PropertyId) || x.DataType != 15).ToList());
		}
	}
}
