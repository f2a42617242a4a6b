/*
 * Defines typed wrappers for document index fields. An abstract base holds the name, the label and
 * the system and read-only flags, a generic layer adds a typed Value, and five closed records fix
 * the types the converter creates. GetValue returns Value as object, so callers can read any field
 * without knowing its type. Debugger displays show the name, the flags and the value.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.DocuWare
{
	public record ObjectDocumentFileJsonField
		: DocumentFileJsonField<object>;

	public record LongDocumentFileJsonField
		: DocumentFileJsonField<long?>;

	public record StringDocumentFileJsonField
		: DocumentFileJsonField<string>;

	public record DateTimeDocumentFileJsonField
		: DocumentFileJsonField<DateTimeOffset?>;

	public record DateOnlyDocumentFileJsonField
		: DocumentFileJsonField<DateOnly?>;

	public record DocumentFileJsonField<T>
		: DocumentFileJsonField
	{
		public T Value { get; init; }

		public override object GetValue() =>
			Value;

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder)
				.Data
					.Add(Value);
	}
	
	/// <summary>
	/// Registering the five records lets the serializer include each runtime type's own members,
	/// such as Value, when a field is written as the base type.
	/// </summary>
	[JsonDerivedType(typeof(ObjectDocumentFileJsonField))]
	[JsonDerivedType(typeof(LongDocumentFileJsonField))]
	[JsonDerivedType(typeof(StringDocumentFileJsonField))]
	[JsonDerivedType(typeof(DateTimeDocumentFileJsonField))]
	[JsonDerivedType(typeof(DateOnlyDocumentFileJsonField))]
	public abstract record DocumentFileJsonField : JsonRecord
	{
		public string FieldName { get; init; }

		public string FieldLabel { get; init; }

		public bool SystemField { get; init; }

		public bool ReadOnly { get; init; }

		public abstract object GetValue();

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder)
				.Id
					.Add(FieldName)
				.Type
					.AddFlag(
							flag: SystemField, 
				            text: "Sys")
				.Type
					.AddFlag(
						flag: ReadOnly, 
						text: "Ro");
	}
}
