using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;

namespace UniversalMigrator.Inject.IManageWork.Agents
{

	/// <summary>
	/// Represents the <see cref="CustomFieldDefinitionResultId" />, which is a
	/// <c>record</c>.
	/// </summary>
	/// <seealso cref="DisplayRecord" />
	/// <seealso cref="IParsable{CustomFieldDefinitionResultId}" />
	/// <seealso cref="IEquatable{CustomFieldDefinitionResultId}" />
	internal record CustomFieldDefinitionResultId : DisplayRecord, IParsable<CustomFieldDefinitionResultId>, IEquatable<CustomFieldDefinitionResultId>
	{

		/// <summary>
		/// Gets the field.
		/// </summary>
		public string? Field
		{
			get;
			init;
		}

		/// <summary>
		/// Gets the custom number.
		/// </summary>
		public int? Custom
		{
			get;
			init;
		}

		/// <inheritdoc />
		public static CustomFieldDefinitionResultId Parse(string s, IFormatProvider? provider)
		{
			return TryParse(s, provider, out var result)
				? result
				: throw new InvalidOperationException()
				;
		}

		/// <inheritdoc />
		public static bool TryParse([NotNullWhen(true)] string? s, IFormatProvider? provider, [MaybeNullWhen(false)] out CustomFieldDefinitionResultId result)
		{
			// Any failure, including malformed JSON or a null input, comes back as false instead
			// of an exception; the error is discarded.
			var Result = false;

			result = null;

			try
			{
				// Parsing relies on the JSON serializer of the API client, so the text must use
				// the property names and casing that serializer expects.
				var temp = StaticJsonSerializer<Connectivity.IManageWork.ApiClientSerializer>.Instance.Deserialize<CustomFieldDefinitionResultId>(s);

				// A literal JSON null deserializes to null and counts as a failed parse.
				if(temp != null)
				{
					result = temp;
					Result = true;
				}
			}
			catch(Exception ____)
			{
				____.Ignore();
			}

			return Result;
		}
	}
}
