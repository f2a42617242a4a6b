/*
 * Reads contacts from a legacy billing database and turns each result row into an immutable
 * Contact record. ListAsync holds one fixed SQL query that joins client info to personal info,
 * personal phone, comment, extended address and contact attribute tables. It passes that query,
 * the connection details, the token and the static Parser method on to LegacyParser.ListAsync.
 * Parser maps result columns onto the required properties by column name and asks for every text
 * value to be trimmed. The aliases in the query and the names passed to the TryParse calls are the
 * only link between query and record, so they must stay in step.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Tabs3Billing.Legacy
{
    /// <summary>
    /// Flat record for one contact: a name, an organization, two flags, four address groups, a run
    /// of fixed phone slots, four labelled phone slots, three emails, a URL and a comment. Every
    /// property is required and init-only, so Parser must set each one in its object initializer or
    /// the code does not compile. Adding a property therefore means adding a mapping in Parser and,
    /// unless it is read conditionally as Phone_Mobile is, a matching column in the query. Id is
    /// not declared here; it comes from the LegacyRecord&lt;long&gt; base and Parser fills it from
    /// ColumnInfoID.
    /// </summary>
    internal record Contact : LegacyRecord<long>
    {
        #region Properties
        /// <summary>
        /// Filled from ci.aRecordID, selected as is under its own name.
        /// </summary>
        public required string RpKey { get; init; }

        /// <summary>
        /// Filled from ci.ClientTag; it is also the value GetDebuggerDisplayBuilder adds to the
        /// debugger display.
        /// </summary>
        public required string FullName { get; init; }

        /// <summary>
        /// Filled from ip.ClientNick on IndividualPersonalInfo, the one table joined with an inner
        /// join, so this column is read for every listed contact.
        /// </summary>
        public required string Organization { get; init; }

        /// <summary>
        /// Read from the computed Type column, which the query sets to 1 when bit 32 of
        /// ci.RecordClass is set and to 0 otherwise. Example: RecordClass 33 gives 33 &amp; 32 =
        /// 32, so Type is 1 and IsCompany is true; RecordClass 1 gives 1 &amp; 32 = 0, so IsCompany
        /// is false.
        /// </summary>
        public required bool IsCompany { get; init; }

        /// <summary>
        /// The inverse of aPersonalInactive, which the query sets to 1 when bit 32768 of
        /// ip.IndividualStatus is set. Example: IndividualStatus 32769 has that bit,
        /// aPersonalInactive is 1 and IsActive is false; IndividualStatus 1 gives 0 and IsActive
        /// true.
        /// </summary>
        public required bool IsActive { get; init; }

        public required string Address0_Line1 { get; init; }

        public required string Address0_Line2 { get; init; }

        public required string Address0_Line3 { get; init; }

        public required string Address0_City { get; init; }

        public required string Address0_State { get; init; }

        public required string Address0_Zip { get; init; }

        public required string Address0_Country { get; init; }

        /// <summary>
        /// Second address group, read from the B columns, where BillPreference 2 moves the billing
        /// address first. Apart from that one case its fallback order is the same as the other
        /// groups, so for most contacts all four groups hold the same address.
        /// </summary>
        public required string Address1_Line1 { get; init; }

        public required string Address1_Line2 { get; init; }

        public required string Address1_Line3 { get; init; }

        public required string Address1_City { get; init; }

        public required string Address1_State { get; init; }

        public required string Address1_Zip { get; init; }

        public required string Address1_Country { get; init; }

        /// <summary>
        /// Third address group, read from the C columns, where BillPreference 3 moves the billing
        /// address first.
        /// </summary>
        public required string Address2_Line1 { get; init; }

        public required string Address2_Line2 { get; init; }

        public required string Address2_Line3 { get; init; }

        public required string Address2_City { get; init; }

        public required string Address2_State { get; init; }

        public required string Address2_Zip { get; init; }

        public required string Address2_Country { get; init; }

        /// <summary>
        /// Fourth address group, read from the D columns, where BillPreference 4 moves the billing
        /// address first.
        /// </summary>
        public required string Address3_Line1 { get; init; }

        public required string Address3_Line2 { get; init; }

        public required string Address3_Line3 { get; init; }

        public required string Address3_City { get; init; }

        public required string Address3_State { get; init; }

        public required string Address3_Zip { get; init; }

        public required string Address3_Country { get; init; }

        /// <summary>
        /// This slot and the other fixed phone slots come straight from columns of PersonalPhone
        /// (alias pe), each renamed to an aPersonalPhone alias that Parser looks up. The join to
        /// PersonalPhone is a left join, so a contact without a PersonalPhone row gets null in all
        /// of these columns.
        /// </summary>
        public required string Phone_Assistant { get; init; }

        public required string Phone_Work1 { get; init; }

        public required string Phone_Work2 { get; init; }

        public required string Phone_Work_Fax { get; init; }

        /// <summary>
        /// The one phone slot that the query never supplies; Parser fills it only when the result
        /// has the column and otherwise assigns null.
        /// </summary>
        public required string Phone_Mobile { get; init; }

        public required string Phone_Callback { get; init; }

        public required string Phone_Car { get; init; }

        public required string Phone_Company { get; init; }

        public required string Phone_Home_1 { get; init; }

        public required string Phone_Home_2 { get; init; }

        public required string Phone_Home_Fax { get; init; }

        public required string Phone_ISDN { get; init; }

        public required string Phone_Other { get; init; }

        public required string Phone_Other_Fax { get; init; }

        public required string Phone_Pager { get; init; }

        public required string Phone_Primary { get; init; }

        public required string Phone_Radio { get; init; }

        public required string Phone_Telex { get; init; }

        public required string Phone_TTY { get; init; }

        /// <summary>
        /// Phone_N_Value and Phone_N_Label come from the ClientContactAttribute row with TypeCode
        /// 'PHONE' and FieldNo N − 1, so Phone_1 reads FieldNo 0 and Phone_4 reads FieldNo 3. A
        /// slot with no matching attribute row is null because each of these joins is a left join.
        /// </summary>
        public required string Phone_1_Value { get; init; }

        /// <summary>
        /// The label is the Description of the same attribute row whose Value fills Phone_1_Value,
        /// so a value and its label are always read from one row.
        /// </summary>
        public required string Phone_1_Label { get; init; }

        public required string Phone_2_Value { get; init; }

        public required string Phone_2_Label { get; init; }

        public required string Phone_3_Value { get; init; }

        public required string Phone_3_Label { get; init; }

        public required string Phone_4_Value { get; init; }

        public required string Phone_4_Label { get; init; }

        /// <summary>
        /// The three email slots read ClientContactAttribute rows with TypeCode 'EMAIL' at FieldNo
        /// 0, 1 and 2, using the same N − 1 numbering as the labelled phones; only the Value is
        /// taken, not the Description.
        /// </summary>
        public required string Email_1 { get; init; }

        public required string Email_2 { get; init; }

        public required string Email_3 { get; init; }

        /// <summary>
        /// Read from the ClientContactAttribute row with TypeCode 'URL' and FieldNo 0; attributes
        /// of that type at any other FieldNo are not selected.
        /// </summary>
        public required string URL { get; init; }

        /// <summary>
        /// Filled from CommentText of IndividualPersonalComment (alias ipc), joined on the personal
        /// info id.
        /// </summary>
        public required string Comment { get; init; }
        #endregion

        /// <summary>
        /// Builds the debugger display for a contact by letting the base record add its own entries
        /// first and then adding FullName to the builder's Data, so the display shows the name
        /// after whatever the base contributes.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(FullName);
        }

        #region Static Methods
        /// <summary>
        /// Maps one result row of the ListAsync query into a Contact by reading each column by its
        /// alias through the parser context. Every string read passes PerformTrim: true. The two
        /// booleans are read from the 0/1 integers that the query computes, and IsActive is the
        /// negation of the inactive flag. Renaming an alias in the SQL without changing the
        /// matching name here breaks the mapping for that field.
        /// </summary>
        static Contact Parser(DataReaderParserContext Context)
        {
            // Each property is read by column name, so the order of these assignments need not
            // match the order of the columns in the select list.
            return new Contact
            {
                #region Field Mappings
                Id = Context.TryParseLong("ColumnInfoID"),
                RpKey = Context.TryParseString("aRecordID", PerformTrim: true),
                FullName = Context.TryParseString("ClientTag", PerformTrim: true),
                Organization = Context.TryParseString("ClientNick", PerformTrim: true),
                IsCompany = Context.TryParseBool("Type"),
                IsActive = IDataReaderParserContextExtensionsSafe.TryParseBool(Context, "aPersonalInactive") == false,
                Address0_Line1 = Context.TryParseString("AddressLine1A", PerformTrim: true),
                Address0_Line2 = Context.TryParseString("AddressLine2A", PerformTrim: true),
                Address0_Line3 = Context.TryParseString("AddressLine3A", PerformTrim: true),
                Address0_City = Context.TryParseString("AddressCityA", PerformTrim: true),
                Address0_State = Context.TryParseString("AddressStateA", PerformTrim: true),
                Address0_Zip = Context.TryParseString("AddressZipA", PerformTrim: true),
                Address0_Country = Context.TryParseString("AddressCountryA", PerformTrim: true),
                Address1_Line1 = Context.TryParseString("AddressLine1B", PerformTrim: true),
                Address1_Line2 = Context.TryParseString("AddressLine2B", PerformTrim: true),
                Address1_Line3 = Context.TryParseString("AddressLine3B", PerformTrim: true),
                Address1_City = Context.TryParseString("AddressCityB", PerformTrim: true),
                Address1_State = Context.TryParseString("AddressStateB", PerformTrim: true),
                Address1_Zip = Context.TryParseString("AddressZipB", PerformTrim: true),
                Address1_Country = Context.TryParseString("AddressCountryB", PerformTrim: true),
                Address2_Line1 = Context.TryParseString("AddressLine1C", PerformTrim: true),
                Address2_Line2 = Context.TryParseString("AddressLine2C", PerformTrim: true),
                Address2_Line3 = Context.TryParseString("AddressLine3C", PerformTrim: true),
                Address2_City = Context.TryParseString("AddressCityC", PerformTrim: true),
                Address2_State = Context.TryParseString("AddressStateC", PerformTrim: true),
                Address2_Zip = Context.TryParseString("AddressZipC", PerformTrim: true),
                Address2_Country = Context.TryParseString("AddressCountryC", PerformTrim: true),
                Address3_Line1 = Context.TryParseString("AddressLine1D", PerformTrim: true),
                Address3_Line2 = Context.TryParseString("AddressLine2D", PerformTrim: true),
                Address3_Line3 = Context.TryParseString("AddressLine3D", PerformTrim: true),
                Address3_City = Context.TryParseString("AddressCityD", PerformTrim: true),
                Address3_State = Context.TryParseString("AddressStateD", PerformTrim: true),
                Address3_Zip = Context.TryParseString("AddressZipD", PerformTrim: true),
                Address3_Country = Context.TryParseString("AddressCountryD", PerformTrim: true),
                Phone_Assistant = Context.TryParseString("aPersonalPhoneAssistant", PerformTrim: true),
                Phone_Work1 = Context.TryParseString("aPersonalPhoneWork1", PerformTrim: true),
                Phone_Work2 = Context.TryParseString("aPersonalPhoneWork2", PerformTrim: true),
                Phone_Work_Fax = Context.TryParseString("aPersonalPhoneWorkFax", PerformTrim: true),
                Phone_Callback = Context.TryParseString("aPersonalPhoneCallback", PerformTrim: true),
                Phone_Car = Context.TryParseString("aPersonalPhoneCar", PerformTrim: true),
                Phone_Company = Context.TryParseString("aPersonalPhoneCompany", PerformTrim: true),
                Phone_Home_1 = Context.TryParseString("aPersonalPhoneHome1", PerformTrim: true),
                Phone_Home_2 = Context.TryParseString("aPersonalPhoneHome2", PerformTrim: true),
                Phone_Home_Fax = Context.TryParseString("aPersonalPhoneHomeFax", PerformTrim: true),
                Phone_ISDN = Context.TryParseString("aPersonalPhoneISDN", PerformTrim: true),
                // The query selects no aPersonalPhoneMobile column, so it is read only where the result has one.
                Phone_Mobile = Context.ColumnNames.Contains("aPersonalPhoneMobile") ? Context.TryParseString("aPersonalPhoneMobile", PerformTrim: true) : null,
                Phone_Other = Context.TryParseString("aPersonalPhoneOther", PerformTrim: true),
                Phone_Other_Fax = Context.TryParseString("aPersonalPhoneOtherFax", PerformTrim: true),
                Phone_Pager = Context.TryParseString("aPersonalPhonePager", PerformTrim: true),
                Phone_Primary = Context.TryParseString("aPersonalPhonePrimary", PerformTrim: true),
                Phone_Radio = Context.TryParseString("aPersonalPhoneRadio", PerformTrim: true),
                Phone_Telex = Context.TryParseString("aPersonalPhoneTelex", PerformTrim: true),
                Phone_TTY = Context.TryParseString("aPersonalPhoneTTY", PerformTrim: true),
                Phone_1_Value = Context.TryParseString("Phone1Value", PerformTrim: true),
                Phone_1_Label = Context.TryParseString("Phone1Label", PerformTrim: true),
                Phone_2_Value = Context.TryParseString("Phone2Value", PerformTrim: true),
                Phone_2_Label = Context.TryParseString("Phone2Label", PerformTrim: true),
                Phone_3_Value = Context.TryParseString("Phone3Value", PerformTrim: true),
                Phone_3_Label = Context.TryParseString("Phone3Label", PerformTrim: true),
                Phone_4_Value = Context.TryParseString("Phone4Value", PerformTrim: true),
                Phone_4_Label = Context.TryParseString("Phone4Label", PerformTrim: true),
                Email_1 = Context.TryParseString("Email1", PerformTrim: true),
                Email_2 = Context.TryParseString("Email2", PerformTrim: true),
                Email_3 = Context.TryParseString("Email3", PerformTrim: true),
                URL = Context.TryParseString("URL", PerformTrim: true),
                Comment = Context.TryParseString("Comment", PerformTrim: true),
                #endregion
            };
        }

        /// <summary>
        /// Returns the contacts produced by the query below as an async sequence, passing the
        /// connection string, the connection type, Parser as the row mapper, the query text and the
        /// cancellation token on to LegacyParser.ListAsync. The query has no where clause; the
        /// inner join to IndividualPersonalInfo lists each clientinfo row that has a matching
        /// personal info row and drops any that do not. Every other table is left joined, so a
        /// contact with no phones, attributes, comment or extended address is still listed and
        /// those columns are null. Each ClientContactAttribute join fixes one TypeCode and one
        /// FieldNo under its own alias (cac to cac4, cem to cem3, cur), which lets one result row
        /// carry four phones, three emails and a URL side by side instead of one row per attribute.
        /// </summary>
        public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
        {
            #region SQL Source Statement
            const string SqlListSources =
            """
            select
            	ci.ColumnInfoID,

                ci.aRecordID,

                ci.ClientTag,

                ip.ClientNick,

                -- { IsCompany }
                iif (ci.RecordClass & 32 <> 0, 1, 0) Type,

            	-- { IsActive }
                (iif (ip.IndividualStatus & 32768 <> 0, 1, 0)) aPersonalInactive,

            	-- { Address0_Line1 }
                [AddressLine1A] =
                    case
                        when pea.BillPreference = 1 and ci.AddressLine1Billing > '' then ci.AddressLine1Billing
                        when ci.AddressLine1 > '' then ci.AddressLine1
                        when ci.MailAddressLine1 > '' then ci.MailAddressLine1
                        when ci.ShipAddressLine1 > '' then ci.ShipAddressLine1
                        when ci.AddressLine1Billing > '' then ci.AddressLine1Billing
                        else null
                    end,

            	-- { Address0_Line2 }
                [AddressLine2A] =
                    case
                        when pea.BillPreference = 1 and ci.AddressLine1Billing > '' then ci.AddressLine2Billing
                        when ci.AddressLine1 > '' then ci.AddressLine2
                        when ci.MailAddressLine1 > '' then ci.MailAddressLine2
                        when ci.ShipAddressLine1 > '' then ci.ShipAddressLine2
                        when ci.AddressLine1Billing > '' then ci.AddressLine2Billing
                        else null
                    end,

            	-- { Address0_Line3 }
                [AddressLine3A] =
                    case
                        when pea.BillPreference = 1 and ci.AddressLine1Billing > '' then ci.AddressLine3Billing
                        when ci.AddressLine1 > '' then ci.AddressLine3
                        when ci.MailAddressLine1 > '' then ci.MailAddressLine3
                        when ci.ShipAddressLine1 > '' then ci.ShipAddressLine3
                        when ci.AddressLine1Billing > '' then ci.AddressLine3Billing
                        else null
                    end,

            	-- { Address0_City }
                [AddressCityA] =
                    case
                        when pea.BillPreference = 1 and ci.AddressLine1Billing > '' then ci.AddressCityBilling
                        when ci.AddressLine1 > '' then ci.AddressCity
                        when ci.MailAddressLine1 > '' then ci.MailAddressCity
                        when ci.ShipAddressLine1 > '' then ci.ShipAddressCity
                        when ci.AddressLine1Billing > '' then ci.AddressCityBilling
                        else null
                    end,

            	-- { Address0_State }
                [AddressStateA] =
                    case
                        when pea.BillPreference = 1 and ci.AddressLine1Billing > '' then ci.AddressStateBilling
                        when ci.AddressLine1 > '' then ci.AddressState
                        when ci.MailAddressLine1 > '' then ci.MailAddressState
                        when ci.ShipAddressLine1 > '' then ci.ShipAddressState
                        when ci.AddressLine1Billing > '' then ci.AddressStateBilling
                        else null
                    end,

            	-- { Address0_Zip }
                [AddressZipA] =
                    case
                        when pea.BillPreference = 1 and ci.AddressLine1Billing > '' then ci.AddressZipBilling
                        when ci.AddressLine1 > '' then ci.AddressZip
                        when ci.MailAddressLine1 > '' then ci.MailAddressZip
                        when ci.ShipAddressLine1 > '' then ci.ShipAddressZip
                        when ci.AddressLine1Billing > '' then ci.AddressZipBilling
                        else null
                    end,

            	-- { Address0_Country }
                [AddressCountryA] =
                    case
                        when pea.BillPreference = 1 and ci.AddressLine1Billing > '' then ci.AddressCountryBilling
                        when ci.AddressLine1 > '' then ci.AddressCountry
                        when ci.MailAddressLine1 > '' then ci.MailAddressCountry
                        when ci.ShipAddressLine1 > '' then ci.ShipAddressCountry
                        when ci.AddressLine1Billing > '' then ci.AddressCountryBilling
                        else null
                    end,

            	-- { Address1_Line1 }
                [AddressLine1B] = case
                    when pea.BillPreference = 2 and ci.AddressLine1Billing > '' then ci.AddressLine1Billing
                    when ci.AddressLine1 > '' then ci.AddressLine1
                    when ci.MailAddressLine1 > '' then ci.MailAddressLine1
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressLine1
                    when ci.AddressLine1Billing > '' then ci.AddressLine1Billing
                    else null end,

            	-- { Address1_Line2 }
                [AddressLine2B] = case
                    when pea.BillPreference = 2 and ci.AddressLine1Billing > '' then ci.AddressLine2Billing
                    when ci.AddressLine1 > '' then ci.AddressLine2
                    when ci.MailAddressLine1 > '' then ci.MailAddressLine2
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressLine2
                    when ci.AddressLine1Billing > '' then ci.AddressLine2Billing
                    else null end,

            	-- { Address1_Line3 }
                [AddressLine3B] = case
                    when pea.BillPreference = 2 and ci.AddressLine1Billing > '' then ci.AddressLine3Billing
                    when ci.AddressLine1 > '' then ci.AddressLine3
                    when ci.MailAddressLine1 > '' then ci.MailAddressLine3
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressLine3
                    when ci.AddressLine1Billing > '' then ci.AddressLine3Billing
                    else null end,

            	-- { Address1_City }
                [AddressCityB] = case
                    when pea.BillPreference = 2 and ci.AddressLine1Billing > '' then ci.AddressCityBilling
                    when ci.AddressLine1 > '' then ci.AddressCity
                    when ci.MailAddressLine1 > '' then ci.MailAddressCity
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressCity
                    when ci.AddressLine1Billing > '' then ci.AddressCityBilling
                    else null end,

            	-- { Address1_State }
                [AddressStateB] = case
                    when pea.BillPreference = 2 and ci.AddressLine1Billing > '' then ci.AddressStateBilling
                    when ci.AddressLine1 > '' then ci.AddressState
                    when ci.MailAddressLine1 > '' then ci.MailAddressState
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressState
                    when ci.AddressLine1Billing > '' then ci.AddressStateBilling
                    else null end,

            	-- { Address1_Zip }
                [AddressZipB] = case
                    when pea.BillPreference = 2 and ci.AddressLine1Billing > '' then ci.AddressZipBilling
                    when ci.AddressLine1 > '' then ci.AddressZip
                    when ci.MailAddressLine1 > '' then ci.MailAddressZip
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressZip
                    when ci.AddressLine1Billing > '' then ci.AddressZipBilling
                    else null end,

            	-- { Address1_Country }
                [AddressCountryB] = case
                    when pea.BillPreference = 2 and ci.AddressLine1Billing > '' then ci.AddressCountryBilling
                    when ci.AddressLine1 > '' then ci.AddressCountry
                    when ci.MailAddressLine1 > '' then ci.MailAddressCountry
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressCountry
                    when ci.AddressLine1Billing > '' then ci.AddressCountryBilling
                    else null end,

            	-- { Address2_Line1 }
                [AddressLine1C] = case
                    when pea.BillPreference = 3 and ci.AddressLine1Billing > '' then ci.AddressLine1Billing
                    when ci.AddressLine1 > '' then ci.AddressLine1
                    when ci.MailAddressLine1 > '' then ci.MailAddressLine1
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressLine1
                    when ci.AddressLine1Billing > '' then ci.AddressLine1Billing
                    else null end,

            	-- { Address2_Line2 }
                [AddressLine2C] = case
                    when pea.BillPreference = 3 and ci.AddressLine1Billing > '' then ci.AddressLine2Billing
                    when ci.AddressLine1 > '' then ci.AddressLine2
                    when ci.MailAddressLine1 > '' then ci.MailAddressLine2
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressLine2
                    when ci.AddressLine1Billing > '' then ci.AddressLine2Billing
                    else null end,

            	-- { Address2_Line3 }
                [AddressLine3C] = case
                    when pea.BillPreference = 3 and ci.AddressLine1Billing > '' then ci.AddressLine3Billing
                    when ci.AddressLine1 > '' then ci.AddressLine3
                    when ci.MailAddressLine1 > '' then ci.MailAddressLine3
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressLine3
                    when ci.AddressLine1Billing > '' then ci.AddressLine3Billing
                    else null end,

            	-- { Address2_City }
                [AddressCityC] = case
                    when pea.BillPreference = 3 and ci.AddressLine1Billing > '' then ci.AddressCityBilling
                    when ci.AddressLine1 > '' then ci.AddressCity
                    when ci.MailAddressLine1 > '' then ci.MailAddressCity
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressCity
                    when ci.AddressLine1Billing > '' then ci.AddressCityBilling
                    else null end,

            	-- { Address2_State }
                [AddressStateC] = case
                    when pea.BillPreference = 3 and ci.AddressLine1Billing > '' then ci.AddressStateBilling
                    when ci.AddressLine1 > '' then ci.AddressState
                    when ci.MailAddressLine1 > '' then ci.MailAddressState
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressState
                    when ci.AddressLine1Billing > '' then ci.AddressStateBilling
                    else null end,

            	-- { Address2_Zip }
                [AddressZipC] = case
                    when pea.BillPreference = 3 and ci.AddressLine1Billing > '' then ci.AddressZipBilling
                    when ci.AddressLine1 > '' then ci.AddressZip
                    when ci.MailAddressLine1 > '' then ci.MailAddressZip
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressZip
                    when ci.AddressLine1Billing > '' then ci.AddressZipBilling
                    else null end,

            	-- { Address2_Country }
                [AddressCountryC] = case
                    when pea.BillPreference = 3 and ci.AddressLine1Billing > '' then ci.AddressCountryBilling
                    when ci.AddressLine1 > '' then ci.AddressCountry
                    when ci.MailAddressLine1 > '' then ci.MailAddressCountry
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressCountry
                    when ci.AddressLine1Billing > '' then ci.AddressCountryBilling
                    else null end,

            	-- { Address3_Line1 }
                [AddressLine1D] = case
                    when pea.BillPreference = 4 and ci.AddressLine1Billing > '' then ci.AddressLine1Billing
                    when ci.AddressLine1 > '' then ci.AddressLine1
                    when ci.MailAddressLine1 > '' then ci.MailAddressLine1
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressLine1
                    when ci.AddressLine1Billing > '' then ci.AddressLine1Billing
                    else null end,

            	-- { Address3_Line2 }
                [AddressLine2D] = case
                    when pea.BillPreference = 4 and ci.AddressLine1Billing > '' then ci.AddressLine2Billing
                    when ci.AddressLine1 > '' then ci.AddressLine2
                    when ci.MailAddressLine1 > '' then ci.MailAddressLine2
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressLine2
                    when ci.AddressLine1Billing > '' then ci.AddressLine2Billing
                    else null end,

            	-- { Address3_Line3 }
                [AddressLine3D] = case
                    when pea.BillPreference = 4 and ci.AddressLine1Billing > '' then ci.AddressLine3Billing
                    when ci.AddressLine1 > '' then ci.AddressLine3
                    when ci.MailAddressLine1 > '' then ci.MailAddressLine3
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressLine3
                    when ci.AddressLine1Billing > '' then ci.AddressLine3Billing
                    else null end,

            	-- { Address3_City }
                [AddressCityD] = case
                    when pea.BillPreference = 4 and ci.AddressLine1Billing > '' then ci.AddressCityBilling
                    when ci.AddressLine1 > '' then ci.AddressCity
                    when ci.MailAddressLine1 > '' then ci.MailAddressCity
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressCity
                    when ci.AddressLine1Billing > '' then ci.AddressCityBilling
                    else null end,

            	-- { Address3_State }
                [AddressStateD] = case
                    when pea.BillPreference = 4 and ci.AddressLine1Billing > '' then ci.AddressStateBilling
                    when ci.AddressLine1 > '' then ci.AddressState
                    when ci.MailAddressLine1 > '' then ci.MailAddressState
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressState
                    when ci.AddressLine1Billing > '' then ci.AddressStateBilling
                    else null end,

            	-- { Address3_Zip }
                [AddressZipD] = case
                    when pea.BillPreference = 4 and ci.AddressLine1Billing > '' then ci.AddressZipBilling
                    when ci.AddressLine1 > '' then ci.AddressZip
                    when ci.MailAddressLine1 > '' then ci.MailAddressZip
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressZip
                    when ci.AddressLine1Billing > '' then ci.AddressZipBilling
                    else null end,

            	-- { Address3_Country }
                [AddressCountryD] = case
                    when pea.BillPreference = 4 and ci.AddressLine1Billing > '' then ci.AddressCountryBilling
                    when ci.AddressLine1 > '' then ci.AddressCountry
                    when ci.MailAddressLine1 > '' then ci.MailAddressCountry
                    when ci.ShipAddressLine1 > '' then ci.ShipAddressCountry
                    when ci.AddressLine1Billing > '' then ci.AddressCountryBilling
                    else null end,

            	-- { Phone_Assistant }
                pe.PhoneAssist aPersonalPhoneAssistant,

            	-- { Phone_Work1 }
                pe.PhoneBusiness aPersonalPhoneWork1,

            	-- { Phone_Work2 }
                pe.Phone2Business aPersonalPhoneWork2,

            	-- { Phone_Work_Fax }
                pe.BusinessFax aPersonalPhoneWorkFax,

            	-- { Phone_Callback }
                pe.PhoneCallback aPersonalPhoneCallback,

            	-- { Phone_Car }
                pe.PhoneCar aPersonalPhoneCar,

            	-- { Phone_Company }
                pe.CompanyMainPhone aPersonalPhoneCompany,

            	-- { Phone_Home_1 }
                pe.PhoneHome aPersonalPhoneHome1,

            	-- { Phone_Home_2 }
                pe.Phone2Home aPersonalPhoneHome2,

            	-- { Phone_Home_Fax }
                pe.HomeFax aPersonalPhoneHomeFax,

            	-- { Phone_ISDN }
                pe.PhoneISDN aPersonalPhoneISDN,

            	-- { Phone_Other }
                pe.PhoneOther aPersonalPhoneOther,

            	-- { Phone_Other }
                pe.FaxOther aPersonalPhoneOtherFax,

            	-- { Phone_Pager }
                pe.PhonePager aPersonalPhonePager,

            	-- { Phone_Primary }
                pe.PhonePrimary aPersonalPhonePrimary,

            	-- { Phone_Radio }
                pe.PhoneRadio aPersonalPhoneRadio,

            	-- { Phone_Telex }
                pe.PhoneTelex aPersonalPhoneTelex,

            	-- { Phone_TTY }
                pe.PhoneTTY aPersonalPhoneTTY,

            	-- { Phone_1_Value }
                [Phone1Value] = cac.Value,
                [Phone1Label] = cac.Description,

            	-- { Phone_2_Value }
                [Phone2Value] = cac2.Value,
                [Phone2Label] = cac2.Description,

            	-- { Phone_3_Value }
                [Phone3Value] = cac3.Value,
                [Phone3Label] = cac3.Description,

            	-- { Phone_4_Value }
                [Phone4Value] = cac4.Value,
                [Phone4Label] = cac4.Description,

            	-- { Email_1 }
                [Email1] = cem.Value,

            	-- { Email_2 }
                [Email2] = cem2.Value,

            	-- { Email_3 }
                [Email3] = cem3.Value,

            	-- { URL }
                [URL] = cur.Value,

            	-- { Comment }
                [Comment] = ipc.CommentText

            from clientinfo ci
            inner join IndividualPersonalInfo ip
              on ci.IndividualPersonalInfoID = ip.IndividualPersonalInfoID
            left join (select distinct IndividualPersonalInfoID from IndividualPersonalEmail) pem
              on ip.IndividualPersonalInfoID = pem.IndividualPersonalInfoID
            left join IndividualPersonalMailAddress mam
              on ip.IndividualPersonalInfoID = mam.IndividualPersonalInfoID
            left join Area a
              on mam.AddressID = a.AreaID
            left join IndividualPersonalUtility iu
              on ip.IndividualPersonalInfoID = iu.IndividualPersonalInfoID
              and iu.IsPrimary <> 0
            left join IndividualPersonalExtAddress pea
              on ip.IndividualPersonalInfoID = pea.IndividualPersonalInfoID
              and pea.IsPrimary <> 0
            left join IndividualPersonalExtEmail pee
              on ip.IndividualPersonalInfoID = pee.IndividualPersonalInfoID
              and pee.IsPrimary <> 0
            left join IndividualPersonalExtPhone pep
              on ip.IndividualPersonalInfoID = pep.IndividualPersonalInfoID
              and pep.IsPrimary <> 0
            left join IndividualPersonalExtURL peu
              on ip.IndividualPersonalInfoID = peu.IndividualPersonalInfoID
              and peu.IsPrimary <> 0
            left join PersonalPhone pe
              on ip.IndividualPersonalInfoID = pe.IndividualPersonalInfoID
            left join [IndividualPersonalComment] ipc
              on ip.IndividualPersonalInfoID = ipc.IndividualPersonalInfoID
            left join ClientContactAttribute cac
              on ci.ClientInfoID = cac.ClientInfoID
              and cac.TypeCode = 'PHONE'
              and cac.FieldNo = 0
            left join ClientContactAttribute cac2
              on ci.ClientInfoID = cac2.ClientInfoID
              and cac2.TypeCode = 'PHONE'
              and cac2.FieldNo = 1
            left join ClientContactAttribute cac3
              on ci.ClientInfoID = cac3.ClientInfoID
              and cac3.TypeCode = 'PHONE'
              and cac3.FieldNo = 2
            left join ClientContactAttribute cac4
              on ci.ClientInfoID = cac4.ClientInfoID
              and cac4.TypeCode = 'PHONE'
              and cac4.FieldNo = 3
            left join ClientContactAttribute cem
              on ci.ClientInfoID = cem.ClientInfoID
              and cem.TypeCode = 'EMAIL'
              and cem.FieldNo = 0
            left join ClientContactAttribute cem2
              on ci.ClientInfoID = cem2.ClientInfoID
              and cem2.TypeCode = 'EMAIL'
              and cem2.FieldNo = 1
            left join ClientContactAttribute cem3
              on ci.ClientInfoID = cem3.ClientInfoID
              and cem3.TypeCode = 'EMAIL'
              and cem3.FieldNo = 2
            left join ClientContactAttribute cur
              on ci.ClientInfoID = cur.ClientInfoID
              and cur.TypeCode = 'URL'
              and cur.FieldNo = 0
            """;
            #endregion

            // The query constant and Parser are handed over together; any column added to the
            // select list has no effect until Parser reads it by the same alias, and any name
            // Parser reads without a ColumnNames check must appear in the select list.
            return LegacyParser.ListAsync<Contact>(ConnectionString, ConnectionType, Parser, SqlListSources, Token);
        }
        #endregion
    }
}
