/*
 * Models a Lawmatics postal address as JSON: a links record holding one reference to the entity
 * that owns the address, and an attributes record with the address text fields.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

using Core.Extensions;
using Core.Presentation.Json;

namespace UniversalMigrator.Connectivity.Lawmatics
{
	public record PostalAddressJsonLinks : JsonLinks
	{
		public DataJson<IdReferenceJson>? Addressable { get; init; } = default;
	}

	public record PostalAddressJsonAttributes : JsonAttributes
	{
		public string? Label { get; init; } = null!;
		public string? Street { get; init; } = null!;
		public string? Street2 { get; init; } = null!;
		public string? City { get; init; } = null!;
		public string? State { get; init; } = null!;
		public string? ZipCode { get; init; } = null!;
		public string? Country { get; init; } = null!;
		public string? City_State_Zip { get; init; } = null!;

		/// <summary>
		/// The debugger display shows the street as its data, with the label appended as a postfix.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).Data.Add(Street).Postfix.Add(Label);
	}
}
