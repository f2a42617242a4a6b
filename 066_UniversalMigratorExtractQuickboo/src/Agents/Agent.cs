/*
 * Defines the base for extractor agents that read one record type, TData, from the legacy
 * QuickBooks database. GetItemsAsync streams those records from LegacyDb, which must be set
 * through an object initializer before the agent runs, together with TargetTimeZone. Derived
 * agents build their target keys through the static id helpers. Each helper wraps Frame.PrefixId
 * or Frame.AggregateId with its own fixed kind string or composed parent id. The custom field keys
 * at the end are the display names of extra contact and employee values.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.QuickbooksDb.Extensions;
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;




namespace UniversalMigrator.Extract.QuickbooksDb.Agents
{
	/// <summary>
	/// Generic over the record type read and an options class; the agent args type is fixed to
	/// NoAgentArgs.
	/// </summary>
	abstract class Agent<TData, TOptions>
				:	QueryExtractorAgent<TData, TOptions, NoAgentArgs>
				where TOptions : class
	{
	#region Setup

		/// <summary>
		/// Required at creation. Only the agent and its subclasses can read it, and GetItemsAsync
		/// queries it for TData rows.
		/// </summary>
		required public	LegacyDatabase						LegacyDb		{ protected get; init; }
		/// <summary>
		/// Required like LegacyDb; it gives derived agents the resolved target time zone.
		/// </summary>
		required public	Engine.Target_TimeZone_Resolved		TargetTimeZone	{ protected get; init; }


		/// <summary>
		/// Yields the TData rows that LegacyDb.ListAsync produces and passes the token on, so
		/// enumeration can be cancelled.
		/// </summary>
		protected override IAsyncEnumerable<TData> GetItemsAsync ( CancellationToken Token )
			=> LegacyDb.ListAsync <TData> ( Token );

	#endregion




	#region Methods

		/// <summary>
		/// The single-prefix helpers below share one shape: the source id goes unchanged to
		/// Frame.PrefixId together with a kind string that differs from helper to helper.
		/// </summary>
		protected static string GetEmployeeId ( string Id )
			=> Frame.PrefixId ( "employee",
								Id );


		/// <summary>
		/// The definition key depends only on the owning table and the field name, not on any
		/// record, so all records of one table share it for a given field.
		/// </summary>
		protected static string GetCustomFieldDefinitionId ( string ParentType,
															 string FieldName )
			=> Frame.AggregateId ( [ ParentType,
									 FieldName ] );


		/// <summary>
		/// Value ids nest the definition id. AggregateId first joins ParentType and FieldName, then
		/// joins that result with the record id. Values of one field on different records therefore
		/// reach the second call with different inputs.
		/// </summary>
		protected static string GetStaticCustomFieldValueId ( string ParentType,
															  string FieldName,
															  string Id )
		{
			string cfd_Id		= GetCustomFieldDefinitionId ( ParentType,
															   FieldName );

			string result		= Frame.AggregateId ( [ cfd_Id,
														Id ] );
			return result;
		}


		/// <summary>
		/// Trace: UserId "42" with FieldName Custom_User_Sex becomes the "employee"-prefixed "42",
		/// then the UserPacket/"Sex" definition id, then the aggregate of the two. The user id is
		/// prefixed first so it matches keys made by GetEmployeeId.
		/// </summary>
		protected static string GetEmployeeCustomFieldValueId ( string UserId,
																string FieldName )
		{
			string userId		= GetEmployeeId ( UserId );

			string result		= GetStaticCustomFieldValueId ( MigrationDbContextTables.UserPacket,      FieldName,
																userId );
			return result;
		}


		protected static string GetEmployeePresetId ( string FieldName,
													  string Id )
			=> GetPresetOptionId( MigrationDbContextTables.UserPacket, FieldName, Id );


		/// <summary>
		/// Unlike value ids, option ids use PrefixId with the whole definition id as the prefix. An
		/// option id and a value id built from the same three strings therefore go through
		/// different calls.
		/// </summary>
		protected static string GetPresetOptionId ( string ParentType,
													string FieldName,
													string Id )
		{
			string customField	= GetCustomFieldDefinitionId ( ParentType,  FieldName );
			string result		= Frame.PrefixId             ( customField, Id );
			return result;
		}
		
		
		/// <summary>
		/// Entity-type overload: the id of the contact type category of that name, as the string
		/// overload gives it.
		/// </summary>
		protected static string GetContactTypeId ( EntityType Id )
			=> Frame.PrefixId ( "contact_type",
				$"{Id}" );


		/// <summary>
		/// A null type id falls back to QbIds.Customer, so a contact with no type gets that type's
		/// key.
		/// </summary>
		protected static string GetContactTypeId ( string? Id )
			=> Frame.PrefixId ( "contact_type",
								Id ?? QbIds.Customer );


		protected static string GetContactCategoryId ( string Id )
			=> Frame.PrefixId ( "contact_category",
								Id );


		protected static string GetContactCategoryVendorId ( string Id )
			=> Frame.PrefixId ( "contact_category_vendor",
								Id );


		protected static string GetPreset_PaymentTermsId ( string Id )
			=> Frame.PrefixId ( "preset_payment_terms",
								Id );


		protected static string GetPreset_TaxCodeId ( string Id )
			=> Frame.PrefixId ( "preset_tax_code",
								Id );


		protected static string GetPreset_SalesTaxCodeId ( string Id )
			=> Frame.PrefixId ( "preset_sales_tax_code",
								Id );


		/// <summary>
		/// This kind string is "presetItem_tax_code", unlike the "preset_" form of its neighbours;
		/// changing it changes every id built here.
		/// </summary>
		protected static string GetPreset_ItemTaxCodeId ( string Id )
			=> Frame.PrefixId ( "presetItem_tax_code",
								Id );


		protected static string GetPreset_PaymentMethodId ( string Id )
			=> Frame.PrefixId ( "preset_payment_method",
								Id );


		protected static string GetPreset_Price_LevelId ( string Id )
			=> Frame.PrefixId ( "preset_price_level",
								Id );

		protected static string GetPreset_CurrencyId ( string Id )
			=> Frame.PrefixId ( "preset_currency",
								Id );


		protected static string GetEntityId ( string Id )
			=> Frame.PrefixId ( "contact",
								Id );


		protected static string GetSalesrepId ( string Id )
			=> Frame.PrefixId ( "salesrep",
								Id );


		protected static string GetClassId ( string Id )
			=> Frame.PrefixId ( "class",
								Id );


		/// <summary>
		/// The full class id, the "class"-prefixed Class_Id, serves as the prefix. The same Id
		/// under two classes therefore gives two keys.
		/// </summary>
		protected static string GetClassParticipantId ( string  Class_Id,
														string  Id )
		{
			string  class_Id	= GetClassId ( Class_Id );
			string	result		= Frame.PrefixId ( class_Id,
												   Id );
			return result;
		}


		protected static string GetCustomerId ( string Id )
			=> Frame.PrefixId ( "customer",
								Id );


		protected static string GetVendorId ( string Id )
			=> Frame.PrefixId ( "vendor",
								Id );


		protected static string GetPreset_BillingRateId ( string Id )
			=> Frame.PrefixId ( "preset_billing_rate",
								Id );


		protected static string GetChartOfAccountId ( string Id )
			=> Frame.PrefixId ( "chart_of_account",
								Id );


		protected static string GetSalesOrderId ( string Id )
			=> Frame.PrefixId ( "salesorder",
								Id );


		protected static string GetInvoiceId ( string Id )
			=> Frame.PrefixId ( "invoice",
								Id );


		protected static string GetPurchaseOrderId ( string Id )
			=> Frame.PrefixId ( "purchaseorder",
								Id );


		protected static string GetTransactionId ( string Id )
			=> Frame.PrefixId ( "transaction",
								Id );


		protected static string GetEntityShipToAddressId ( string Id )
			=> Frame.PrefixId ( "entity_ship_to_address",
								Id );


		/// <summary>
		/// Resolves a sales rep to the contact id of its linked entity when the cache holds it.
		/// Otherwise it returns the "salesrep"-prefixed id.
		/// </summary>
		protected static string GetEntityIdBySalesRepId ( string        SalesRepId,
														  SalesRepCache Cache )
		{
			string	result;

			string	salesRepId	= GetSalesrepId ( SalesRepId );

			// The cache is looked up by the raw SalesRepId, not by the prefixed salesRepId.
			if ( Cache.ById.TryGetValue ( SalesRepId,
					out SalesRep? sREP ) )
				result			= GetEntityId ( sREP.EntityId );
			else
				result			= salesRepId;

			return result;
		}


		/// <summary>
		/// Returns false when the cache has no ById map or no entry for EntityId; only a found
		/// entity is asked IsMatter.
		/// </summary>
		protected static bool GetIsMatterByEntityId ( EntityCache Entities,
													  string      EntityId )
		{
			// With a null ById, ?. yields a null bool?, which "is true" turns into false. On true,
			// the same pattern leaves entity definitely assigned for the right operand.
			return	Entities.ById
							?.TryGetValue ( EntityId,
										   out Entity? entity )
						 is true
					&& entity.IsMatter ();
		}


		/// <summary>
		/// Protected, so agents exist only as derived types, with the required properties set by
		/// their initializers.
		/// </summary>
		protected Agent ()
		{
			;
		}

	#endregion




	#region CustomFieldKeys.NET

		// CF_Contact

		public static string Custom_Contact_IsUsingCustomerTaxCode			{ get; }	= "Is using customer tax code";
		public static string Custom_Contact_SalesTaxCountry					{ get; }	= "Sales Tax Country";
		public static string Custom_Contact_TaxRegistrationNumber			{ get; }	= "Tax Registration Number";
		public static string Custom_Contact_BillingRate						{ get; }	= "Billing Rate";
		public static string Custom_Contact_ChartOfAccount_1				{ get; }	= "Account #1";
		public static string Custom_Contact_ChartOfAccount_2				{ get; }	= "Account #2";
		public static string Custom_Contact_ChartOfAccount_3				{ get; }	= "Account #3";
		public static string Custom_Contact_CreditCardExpirationMonth		{ get; }	= "Credit Card Expiration Month";
		public static string Custom_Contact_CreditCardExpirationYear		{ get; }	= "Credit Card Expiration Year";
		public static string Custom_Contact_IsSalesTaxAgency				{ get; }	= "Is Sales Tax Agency";
		public static string Custom_Contact_IsTaxAgency						{ get; }	= "Is Tax Agency";
		public static string Custom_Contact_IsVendorEligibleFor1099			{ get; }	= "Is Vendor Eligible for 1099";
		public static string Custom_Contact_IsVendorEligibleForT4a			{ get; }	= "Is Vendor Eligible for T4A";
		public static string Custom_Contact_ItemSalesTax					{ get; }	= "Item Sales Tax";
		public static string Custom_Contact_NameOnCheck						{ get; }	= "Name on check";
		public static string Custom_Contact_OpenBalance						{ get; }	= "Open Balance";
		public static string Custom_Contact_OpenBalanceDate					{ get; }	= "Open Balance Date";
		public static string Custom_Contact_PaymentTerms					{ get; }	= "Payment Terms";
		public static string Custom_Contact_PointOfContact					{ get; }	= "Point of contact";
		/// <summary>
		/// Differs from Custom_Contact_PointOfContact only in the capital C, so an ordinal
		/// comparison treats the two as separate names.
		/// </summary>
		public static string Custom_Contact_PointOfContact_Alt				{ get; }	= "Point of Contact";
		public static string Custom_Contact_PreferredDeliveryMethod			{ get; }	= "Preferred Delivery Method";
		public static string Custom_Contact_PreferredPaymentMethod			{ get; }	= "Preferred payment method";
		public static string Custom_Contact_PriceLevel						{ get; }	= "Price Level";
		public static string Custom_Contact_ResaleNumber					{ get; }	= "Resale Number";
		public static string Custom_Contact_SalesRep						{ get; }	= "Sales Rep";
		public static string Custom_Contact_SalesTaxCode					{ get; }	= "Sales Tax Code";
		public static string Custom_Contact_SalesTaxReturn					{ get; }	= "Sales Tax Return";
		public static string Custom_Contact_VendorTaxIdent					{ get; }	= "Vendor Tax Ident";


		// CF_User

		public static string Custom_User_DateHired							{ get; }	= "Hired_Date";
		/// <summary>
		/// The hire date has two distinct names: "Hired_Date" on Custom_User_DateHired and "Date
		/// Hired" here.
		/// </summary>
		public static string Custom_User_DateHired_Original					{ get; }	= "Date Hired";
		public static string Custom_User_DateReleased						{ get; }	= "Released Date";
		public static string Custom_User_EmergencyContactsPrimaryName		{ get; }	= "EmergencyContactsPrimaryName";
		public static string Custom_User_EmergencyContactsPrimaryRelation	{ get; }	= "EmergencyContactsPrimaryRelation";
		public static string Custom_User_EmergencyContactsPrimaryValue		{ get; }	= "EmergencyContactsPrimaryValue";
		public static string Custom_User_EmergencyContactsSecondaryName		{ get; }	= "EmergencyContactsSecondaryName";
		public static string Custom_User_EmergencyContactsSecondaryRelation	{ get; }	= "EmergencyContactsSecondaryRelation";
		public static string Custom_User_EmergencyContactsSecondaryValue	{ get; }	= "EmergencyContactsSecondaryValue";
		public static string Custom_User_Exempt								{ get; }	= "Exempt";
		public static string Custom_User_KeyEmployee						{ get; }	= "Key Employee";
		public static string Custom_User_OnFile								{ get; }	= "On File";
		public static string Custom_User_PartOrFullTime						{ get; }	= "Part or Full Time";
		public static string Custom_User_Sin								{ get; }	= "SIN";
		public static string Custom_User_SupervisorRef_ListId				{ get; }	= "SupervisorRef_ListID";
		public static string Custom_User_TargetHours						{ get; }	= "Target_Hours";
		public static string Custom_User_UsCitizen							{ get; }	= "US_Citizen";
		public static string Custom_User_Sex								{ get; }	= "Sex";

	#endregion
	}
}
