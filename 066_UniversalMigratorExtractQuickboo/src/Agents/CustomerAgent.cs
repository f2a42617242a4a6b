/*
 * Turns each legacy customer record into a lazily yielded stream of frames. When the custom-field
 * flag is enabled, it first yields one custom field value frame per retained legacy field, each
 * parented to the customer's contact entity. It then relays every frame the address helper
 * produces from the customer's custom addresses, passing the four contact include flags through to
 * that helper.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

internal class CustomerAgent : Agent<Legacy.Customer, Include_Any>
{
	/// <summary>
	/// Gates only the custom field value block in ConvertItemAsync; address frames are produced
	/// either way.
	/// </summary>
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

	/// <summary>
	/// These four flags are not checked here; they are forwarded unchanged to
	/// AdditionalAddressHelper.ParseAddressAsync.
	/// </summary>
	public required Include_ContactEmailAddress		Include_ContactEmailAddress		{ protected get; init; }
	public required Include_ContactWebAddress		Include_ContactWebAddress		{ protected get; init; }
	public required Include_ContactSocialAddress	Include_ContactSocialAddress	{ protected get; init; }
	public required Include_ContactPhoneNumber		Include_ContactPhoneNumber		{ protected get; init; }
	

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.Customer Input, QueryExtractorInputContext InputContext)
	{
		string CustomerId = GetCustomerId(Input.Id);
		string EntityId   = GetEntityId(Input.EntityId);

		// Serves both as the owner when looking up custom field definitions and as the parent type
		// in PolymorphicIds.From.
		var ContactId		= MigrationDbContextTables.ContactPacket;

		if (FlagOptions.IsEnabled(Include_ContactCustomFieldValue))
		{
			// Retain as much data as it makes sense to retain. All of this is custom, since these fields do not exist in the target system
			(string, string)[] customFieldsToSet =
				[
					(Custom_Contact_OpenBalance				, CustomFieldValuePacket.StringValue(Input.Custom_Contact_OpenBalance)			),
					(Custom_Contact_IsUsingCustomerTaxCode	, CustomFieldValuePacket.StringValue(Input.Custom_Contact_IsUsingCustomerTaxCode)	),
					(Custom_Contact_OpenBalanceDate			, CustomFieldValuePacket.StringValue(Input.Custom_Contact_OpenBalanceDate.WithTimeZone(TargetTimeZone.Value))	),
					(Custom_Contact_SalesTaxCountry			, Input.Custom_Contact_SalesTaxCountry		),
					(CustomFieldDefinitionPacketNames.Employee_IdentificationNumber, Input.Custom_Contact_BusinessNumber			),
					(Custom_Contact_TaxRegistrationNumber	, Input.Custom_Contact_TaxRegistrationNumber),
				];

			// Each tuple pairs a definition name with an already string-typed value.
			foreach (var (DetailId, DetailValue) in customFieldsToSet)
			{
				var CustomFieldDefinitionId = GetCustomFieldDefinitionId(ContactId, DetailId);

				yield return new Frame<CustomFieldValuePacket>
						{
							Original =
								{
									Id							= Frame.PrefixId(CustomerId, CustomFieldDefinitionId),
									Value						= DetailValue,
									Parent						= PolymorphicIds.From(EntityId, ContactId),
									CustomFieldDefinition		= { Id = CustomFieldDefinitionId },
								}
						}
									.WithMeta(Input,TargetTimeZone)
										.CreateIfValid();
			}
		}

		// Runs after the custom field loop, so address frames always follow custom field values in
		// the output.
		await foreach(var CustomerAddressFrame in AdditionalAddressHelper.ParseAddressAsync(Input.CustomAddresses, CustomerId, EntityId, ContactId, Input, TargetTimeZone, Include_ContactEmailAddress, Include_ContactWebAddress, Include_ContactSocialAddress, Include_ContactPhoneNumber).DefaultAwait())
		{
			yield return CustomerAddressFrame;
		}
	}
}
