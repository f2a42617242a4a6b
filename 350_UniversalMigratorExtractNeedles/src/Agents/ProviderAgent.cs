/*
 * Turns each provider into custom field values on its contact. When the include is enabled, three
 * values are emitted, for expert, specialty and code, and each is tied to a contact-level field
 * definition.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Needles.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Needles.Agents;

internal class ProviderAgent : Agent<Provider, Include_Any>
{
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Provider Input, QueryExtractorInputContext InputContext)
	{
		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			string ContactId = GetContactId(Input.ContactId);
			string ContactTableName = MigrationDbContextTables.ContactPacket;

			(string FieldId, string? Value)[] CustomFieldValues =
			[
				(CustomField_Expert, CustomFieldValuePacket.StringValue(Input.Expert)),
				(CustomField_Specialty, Input.Specialty),
				(CustomField_Code, Input.Code)
			];

			foreach ((string FieldId, string? Value) in CustomFieldValues)
			{
				// The key combines both parts of the provider's composite id with the table and
				// field, so each provider gets one distinct value per field.
				string CustomFieldId = Frame.AggregateId(
					Input.Id.Item1.ToString(),
					Input.Id.Item2.ToString(),
					ContactTableName,
					FieldId);

				// The definition id leaves out the provider, so every provider shares one
				// definition per field. The nullable result of CreateIfValid is yielded without a
				// null check.
				Frame<CustomFieldValuePacket>? Output =
					new Frame<CustomFieldValuePacket>()
					{
						Original =
						{
							Id = CustomFieldId,
							Value = Value,
							Parent = PolymorphicIds.From(ContactId, ContactTableName),
							CustomFieldDefinition =
							{
								Id = Frame.AggregateId(ContactTableName, FieldId)
							}
						}
					}.CreateIfValid();

				yield return Output;
			}
		}
	}
}
