/*
 * Custom field data type codes numbered 0 to 27, with Unknown as the zero default.
 */
using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SimpleLaw
{
	public enum CustomFieldDefinitionJsonDataType
	{
		Unknown = 0,
		Attorney = 1,
		CheckBox = 2,
		CheckBoxList = 3,
		Contact = 4,
		Date = 5,
		DateTime = 6,
		Integer = 7,
		Money = 8,
		Number = 9,
		PickList = 10,
		TextArea = 11,
		TextLine = 12,
		Time = 13,
		TimeSpan = 14,
		/// <summary>
		/// Checkbox differs from CheckBox only by case and is a separate value, 15 versus 2.
		/// </summary>
		Checkbox = 15,
		MultiSelect = 16,
		DateTimeLocal = 17,
		NumberInteger = 18,
		Currency = 19,
		NumberDecimal = 20,
		Select = 21,
		TextLarge = 22,
		TextSmall = 23,
		TimeLocal = 24,
		Duration = 25,
		UserId = 26,
		EntityId = 27
	}
}
