/*
 * Holds a postal address read from JSON, including its "$type" discriminator. The debugger display
 * shows only the first address line, while the text form lists every field.
 */
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Pelvato
{
	public record AddressJson : JsonRecord
	{
		/// <summary>
		/// Binds this property to the JSON key "$type" instead of a key derived from the property
		/// name.
		/// </summary>
		[JsonPropertyName("$type")]
		public string JsonType
		{
			get;
			init;
		}

		public string SpecialInstructions 
		{
			get;
			init;
		}

		public string AddressLine1 
		{
			get;
			init;
		}

		public string AddressLine2 
		{
			get;
			init;
		}

		public string City 
		{
			get;
			init;
		}

		public string State 
		{
			get;
			init;
		}

		public string ZipCode 
		{
			get;
			init;
		}

		public string County 
		{
			get;
			init;
		}

		public string Country 
		{
			get;
			init;
		}
		

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			return base.GetDebuggerDisplayBuilder(Builder)
					.Data.Add(AddressLine1);
		}

		/// <summary>
		/// The record's ToString calls this. It writes ", " only when the base wrote members, so
		/// the text never starts with a stray separator. It returns true because these fields are
		/// always appended.
		/// </summary>
		protected override bool PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder))
				builder.Append(", ");

			builder.Append($"{nameof(JsonType)} = {JsonType}");
			builder.Append($", {nameof(SpecialInstructions)} = {SpecialInstructions}");
			builder.Append($", {nameof(AddressLine1)} = {AddressLine1}");
			builder.Append($", {nameof(AddressLine2)} = {AddressLine2}");
			builder.Append($", {nameof(City)} = {City}");
			builder.Append($", {nameof(State)} = {State}");
			builder.Append($", {nameof(ZipCode)} = {ZipCode}");
			builder.Append($", {nameof(County)} = {County}");
			builder.Append($", {nameof(Country)} = {Country}");

			return true;
		}
	}
}
