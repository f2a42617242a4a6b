/*
 * Turns one legacy contact custom-value row into a stream of custom field value packets, one for
 * each entry in a fixed table of (definition id, value) pairs. Nothing is produced unless the
 * Include_ContactCustomFieldValue switch is enabled and the row yields a non-empty custom-value
 * id. The table is built in full before the first item is yielded, and each pair is tied to the
 * contact table name. Each packet's id combines the row's custom-value id with the definition id.
 * Its parent is the row's contact, referenced by contact id and that same table name.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

/// <summary>
/// Agent whose per-row work is all in ConvertItemAsync. The only dependency it declares itself is
/// the Include_ContactCustomFieldValue switch. The legacy row type fixes which Custom_Contact_*
/// properties can be read. The unqualified Custom_Contact_* names used as definition keys, and
/// helpers such as GetCustomFieldDefinitionId, GetContactId and TargetTimeZone, are not declared in
/// this class. They are reached through the base class or the enclosing scope.
/// </summary>
class ContactCustomValueAgent : Agent<Legacy.ContactCustomValue, Include_Any>
{
    /// <summary>
    /// Because it is required and init-only, it must be set in the object initializer when the
    /// agent is created and cannot be replaced afterwards. The getter is protected, so only this
    /// class and its subclasses can read it. Its only use here is the IsEnabled check that decides
    /// whether a row produces any packets.
    /// </summary>
    public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }

    /// <summary>
    /// Async iterator: nothing in the body runs until a consumer starts enumerating, and then it
    /// runs up to each yield in turn. There is no await inside, so every step completes on the
    /// consumer's MoveNextAsync call without suspending. InputContext is accepted to match the
    /// override but is not read here. If the gate fails, the sequence ends with zero items instead
    /// of throwing, so callers can always enumerate it.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.ContactCustomValue Input, QueryExtractorInputContext InputContext)
    {
        // Computed before the gate, so this call runs for every row even when the switch is
        // disabled. The result has two roles. It is the second half of the gate, and it is the
        // left part of every packet id built in the loop. For example, a row whose id maps to an
        // empty string produces no packets at all.
        string ContactCustomFieldValueId = GetContactCustomValueId(Input.Id);

        // Both conditions must hold. IsEnabled is checked first, and because && short-circuits,
        // the emptiness test is skipped when the switch is off. Either a disabled switch or a null
        // or empty id means the iterator finishes with no items. There is no else branch, so no
        // log entry or placeholder value is produced for skipped rows.
        if (Include_ContactCustomFieldValue.IsEnabled() && ContactCustomFieldValueId.IsNotNullOrEmpty())
        {
            // The same table name is used in two places. It scopes every
            // GetCustomFieldDefinitionId lookup in the array below, and it serves as the type tag
            // for the parent reference in PolymorphicIds.From. Changing it moves both the
            // definition lookups and the parent link together, so they stay consistent with each
            // other.
            string ContactTable = MigrationDbContextTables.ContactPacket;

            (string CustomFieldDefinitionAggregateId, string? Value)[] Packets =
                [
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Is_Any_Other_Nationality), CustomFieldValuePacket.StringValue(Input.Custom_Contact_Is_Any_Other_Nationality)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Is_Application_File),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Is_Application_File)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Is_Arrival_Departure_Record),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Is_Arrival_Departure_Record)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Is_Clan_Tribe_Name),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Is_Clan_Tribe_Name)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Is_Firm_Issue_Date),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Is_Firm_Issue_Date)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Is_Gc_Approved),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Is_Gc_Approved)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Is_I94_Chng_Status_Alert),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Is_I94_Chng_Status_Alert)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Is_I94_Ds),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Is_I94_Ds)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Is_Ini_L_H_Alert),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Is_Ini_L_H_Alert)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Is_Passport_Expiration_Alert),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Is_Passport_Expiration_Alert)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Parole_Valid_From_Date),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Parole_Valid_From_Date.WithTimeZone(TargetTimeZone.Value))),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Parole_Valid_To_Date),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Parole_Valid_To_Date.WithTimeZone(TargetTimeZone.Value))),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Arrival_Date),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Arrival_Date.WithTimeZone(TargetTimeZone.Value)!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Ead_Valid_From_Date),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Ead_Valid_From_Date.WithTimeZone(TargetTimeZone.Value)!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Ead_Valid_To_Date),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Ead_Valid_To_Date.WithTimeZone(TargetTimeZone.Value)!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Biomtric_Scan_Date),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Biomtric_Scan_Date.WithTimeZone(TargetTimeZone.Value)!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Fingerprint_Date),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Fingerprint_Date.WithTimeZone(TargetTimeZone.Value)!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Gc_Valid_From_Date),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Gc_Valid_From_Date.WithTimeZone(TargetTimeZone.Value)!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Gc_Valid_To_Date),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Gc_Valid_To_Date.WithTimeZone(TargetTimeZone.Value)!)),
                    (GetCustomFieldDefinitionId(ContactTable, CustomFieldDefinitionPacketNames.Passport_Expire_Date), CustomFieldValuePacket.StringValue(Input.Custom_Contact_Passport_Expiry_Date.WithTimeZone(TargetTimeZone.Value))!),
                    (GetCustomFieldDefinitionId(ContactTable, CustomFieldDefinitionPacketNames.Passport_Issue_Date), CustomFieldValuePacket.StringValue(Input.Custom_Contact_Passport_Issue_Date.WithTimeZone(TargetTimeZone.Value))!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Fnle_Visa_Expirationy_Date),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Fnle_Visa_Expirationy_Date.WithTimeZone(TargetTimeZone.Value)!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Fnle_Visa_Issue_Date),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Fnle_Visa_Issue_Date.WithTimeZone(TargetTimeZone.Value)!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_Renewal_Date),CustomFieldValuePacket.StringValue(Input.Custom_Contact_I94_Renewal_Date.WithTimeZone(TargetTimeZone.Value)!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_Valid_From_Date),CustomFieldValuePacket.StringValue(Input.Custom_Contact_I94_Valid_From_Date.WithTimeZone(TargetTimeZone.Value)!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Imonthig_Stat_Expir),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Imonthig_Stat_Expir.WithTimeZone(TargetTimeZone.Value)!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Arrival_Date_Day),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Arrival_Date_Day!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Arrival_Date_Month),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Arrival_Date_Month!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Arrival_Date_Year),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Arrival_Date_Year!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Dateofbirth_Day),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Dateofbirth_Day!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Dateofbirth_Month),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Dateofbirth_Month!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Dateofbirth_Year),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Dateofbirth_Year!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Hired_Date_Day),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Hired_Date_Day!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Hired_Date_Month),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Hired_Date_Month!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Hired_Date_Year),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Hired_Date_Year!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Fnle_Control),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Fnle_Control!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_Renewal_Day),CustomFieldValuePacket.StringValue(Input.Custom_Contact_I94_Renewal_Day!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_Renewal_Month),CustomFieldValuePacket.StringValue(Input.Custom_Contact_I94_Renewal_Month!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_Renewal_Year),CustomFieldValuePacket.StringValue(Input.Custom_Contact_I94_Renewal_Year!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_Valid_From_Day),CustomFieldValuePacket.StringValue(Input.Custom_Contact_I94_Valid_From_Day!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_Valid_From_Month),CustomFieldValuePacket.StringValue(Input.Custom_Contact_I94_Valid_From_Month!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_Valid_From_Year),CustomFieldValuePacket.StringValue(Input.Custom_Contact_I94_Valid_From_Year!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Id_Claim_Extended),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Id_Claim_Extended!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Imonthig_Stat_Expir_Day),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Imonthig_Stat_Expir_Day!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Imonthig_Stat_Expir_Month),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Imonthig_Stat_Expir_Month!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Imonthig_Stat_Expir_Year),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Imonthig_Stat_Expir_Year!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Apd_Valid_Expiration_Alert),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Apd_Valid_Expiration_Alert!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Ead_Valid_Expiration_Alert),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Ead_Valid_Expiration_Alert!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Gc_Valid_Expiration_Alert),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Gc_Valid_Expiration_Alert!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I797_Valid_Expiration_Alert),CustomFieldValuePacket.StringValue(Input.Custom_Contact_I797_Valid_Expiration_Alert!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_Valid_Expiration_Alert),CustomFieldValuePacket.StringValue(Input.Custom_Contact_I94_Valid_Expiration_Alert!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Visa_Valid_Expiration_Alert),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Visa_Valid_Expiration_Alert!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Has_Valid_Passport),CustomFieldValuePacket.StringValue(Input.Custom_Contact_Has_Valid_Passport!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_Admitted),CustomFieldValuePacket.StringValue(Input.Custom_Contact_I94_Admitted!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_Inspected),CustomFieldValuePacket.StringValue(Input.Custom_Contact_I94_Inspected!)),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Alien_Number), Input.Custom_Contact_Alien_Number!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Apd_Imonthig_Stat), Input.Custom_Contact_Apd_Imonthig_Stat!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Apd_Rcpt_Number), Input.Custom_Contact_Apd_Rcpt_Number!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Co_Applicant_Travel), Input.Custom_Contact_Co_Applicant_Travel!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Couns_City_Name), Input.Custom_Contact_Couns_City_Name!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Couns_Stat_Country_Name), Input.Custom_Contact_Couns_Stat_Country_Name!),
                    (GetCustomFieldDefinitionId(ContactTable, CustomFieldDefinitionPacketNames.Birth_Country), Input.Custom_Contact_Country_Of_Birth!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Ead_Id), Input.Custom_Contact_Ead_Id!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Experience), Input.Custom_Contact_Experience!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Fbi_Cleared_Date), Input.Custom_Contact_Fbi_Cleared_Date!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Affidavit_Sign_Date), Input.Custom_Contact_Affidavit_Sign_Date!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Arc_No), Input.Custom_Contact_Arc_No!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Arrival_Passport_Number), Input.Custom_Contact_Arrival_Passport_Number!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Arrive_Carrier), Input.Custom_Contact_Arrive_Carrier!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Arrive_Method), Input.Custom_Contact_Arrive_Method!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Auth_Stay_Exp_Date), Input.Custom_Contact_Auth_Stay_Exp_Date!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Birth_Cer_No), Input.Custom_Contact_Birth_Cer_No!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Country_Issue), Input.Custom_Contact_Country_Issue!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Country_Of_Nationality), Input.Custom_Contact_Country_Of_Nationality!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Currnt_Job_Imonthid_Supvsor_Title), Input.Custom_Contact_Currnt_Job_Imonthid_Supvsor_Title!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Currnt_Job_Supvised_Empls_Titles), Input.Custom_Contact_Currnt_Job_Supvised_Empls_Titles!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Date_Of_Hiring_From), Input.Custom_Contact_Date_Of_Hiring_From!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Date_Of_Hiring_From_Day), Input.Custom_Contact_Date_Of_Hiring_From_Day!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Date_Of_Hiring_From_Month), Input.Custom_Contact_Date_Of_Hiring_From_Month!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Date_Of_Hiring_From_Year), Input.Custom_Contact_Date_Of_Hiring_From_Year!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Date_Of_Hiring_To), Input.Custom_Contact_Date_Of_Hiring_To!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Date_Of_Hiring_To_Day), Input.Custom_Contact_Date_Of_Hiring_To_Day!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Date_Of_Hiring_To_Month), Input.Custom_Contact_Date_Of_Hiring_To_Month!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Date_Of_Hiring_To_Year), Input.Custom_Contact_Date_Of_Hiring_To_Year!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Denied_Visa_Type), Input.Custom_Contact_Denied_Visa_Type!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Departure_Carrier), Input.Custom_Contact_Departure_Carrier!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Dept_Prc_Number), Input.Custom_Contact_Dept_Prc_Number!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Ead_Imonthig_Stat), Input.Custom_Contact_Ead_Imonthig_Stat!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Ead_Number), Input.Custom_Contact_Ead_Number!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Ever_Lost_Passport), Input.Custom_Contact_Ever_Lost_Passport!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Fileument), Input.Custom_Contact_Fileument!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Filing_Location), Input.Custom_Contact_Filing_Location!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Firm_Issue_Date), Input.Custom_Contact_Firm_Issue_Date!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_First_H1B_Date), Input.Custom_Contact_First_H1B_Date!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_First_H1B_Date_Expiry), Input.Custom_Contact_First_H1B_Date_Expiry!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Fngr_Prnt_Id_Num), Input.Custom_Contact_Fngr_Prnt_Id_Num!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Former_Nationality_Country), Input.Custom_Contact_Former_Nationality_Country!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Gc_Imonthig_Stat), Input.Custom_Contact_Gc_Imonthig_Stat!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Hired_Date), Input.Custom_Contact_Hired_Date!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Hourly_Wage), Input.Custom_Contact_Hourly_Wage!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I20_Updated_By), Input.Custom_Contact_I20_Updated_By!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I20_Updated_Ts), Input.Custom_Contact_I20_Updated_Ts!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I20_Valid_From_Date), Input.Custom_Contact_I20_Valid_From_Date!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I20_Valid_To_Date), Input.Custom_Contact_I20_Valid_To_Date!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I212_App_Filling_Status), Input.Custom_Contact_I212_App_Filling_Status!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I212_Form_Submission), Input.Custom_Contact_I212_Form_Submission!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I797_Appr_Rcpt_Date), Input.Custom_Contact_I797_Appr_Rcpt_Date!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I797_Appr_Rcpt_Number), Input.Custom_Contact_I797_Appr_Rcpt_Number!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I797_Approved_Date), Input.Custom_Contact_I797_Approved_Date!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I797_Cmonthnts), Input.Custom_Contact_I797_Cmonthnts!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I797_Rcvd_At_Govt_Date), Input.Custom_Contact_I797_Rcvd_At_Govt_Date!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I797_Sent_To_Govt_Date), Input.Custom_Contact_I797_Sent_To_Govt_Date!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I797_Status), Input.Custom_Contact_I797_Status!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I797_Valid_From_Date), Input.Custom_Contact_I797_Valid_From_Date!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I797_Valid_Till_Date), Input.Custom_Contact_I797_Valid_Till_Date!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I821_App_Filling_Status), Input.Custom_Contact_I821_App_Filling_Status!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_Arrival_Place), Input.Custom_Contact_I94_Arrival_Place!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_Departure_Place), Input.Custom_Contact_I94_Departure_Place!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_Fname), Input.Custom_Contact_I94_Fname!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_Info_Comonthents), Input.Custom_Contact_I94_Info_Comonthents!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_Lname), Input.Custom_Contact_I94_Lname!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_Mname), Input.Custom_Contact_I94_Mname!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_State_Arrival), Input.Custom_Contact_I94_State_Arrival!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I94_Visa_Number), Input.Custom_Contact_I94_Visa_Number!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Ident_Marks), Input.Custom_Contact_Ident_Marks!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Ini_L_H_Cmonthnts), Input.Custom_Contact_Ini_L_H_Cmonthnts!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Ini_L_H_Status_Visa_Type), Input.Custom_Contact_Ini_L_H_Status_Visa_Type!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Ins_File_Comonthents), Input.Custom_Contact_Ins_File_Comonthents!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Lca_Date_Of_Hiring_From), Input.Custom_Contact_Lca_Date_Of_Hiring_From!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Lca_Date_Of_Hiring_From_Day), Input.Custom_Contact_Lca_Date_Of_Hiring_From_Day!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Lca_Date_Of_Hiring_From_Month), Input.Custom_Contact_Lca_Date_Of_Hiring_From_Month!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Lca_Date_Of_Hiring_From_Year), Input.Custom_Contact_Lca_Date_Of_Hiring_From_Year!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Lca_Date_Of_Hiring_To), Input.Custom_Contact_Lca_Date_Of_Hiring_To!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Lca_Date_Of_Hiring_To_Day), Input.Custom_Contact_Lca_Date_Of_Hiring_To_Day!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Lca_Date_Of_Hiring_To_Month), Input.Custom_Contact_Lca_Date_Of_Hiring_To_Month!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Lca_Date_Of_Hiring_To_Year), Input.Custom_Contact_Lca_Date_Of_Hiring_To_Year!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Most_Frequently_Used_Lang), Input.Custom_Contact_Most_Frequently_Used_Lang!),
                    (GetCustomFieldDefinitionId(ContactTable, CustomFieldDefinitionPacketNames.Nationality), Input.Custom_Contact_Nationality!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Native_Lang_Name), Input.Custom_Contact_Native_Lang_Name!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Name_On_I94_Rec), Input.Custom_Contact_Name_On_I94_Rec!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Nvc_Num), Input.Custom_Contact_Nvc_Num!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Other_Vaid_Type), Input.Custom_Contact_Other_Vaid_Type!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Passport_Fname), Input.Custom_Contact_Passport_Fname!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Passport_Lname), Input.Custom_Contact_Passport_Lname!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Passport_Miname), Input.Custom_Contact_Passport_Miname!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Passpt_Issuing_Country), Input.Custom_Contact_Passpt_Issuing_Country!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Provide_Receipt), Input.Custom_Contact_Provide_Receipt!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Psp_Info_Comonthents), Input.Custom_Contact_Psp_Info_Comonthents!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Re_Entry_Exp_Date), Input.Custom_Contact_Re_Entry_Exp_Date!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Resi_Since_Date), Input.Custom_Contact_Resi_Since_Date!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Specify_Other_Number), Input.Custom_Contact_Specify_Other_Number!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_State_Of_Birth), Input.Custom_Contact_State_Of_Birth!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Terminated_Date), Input.Custom_Contact_Terminated_Date!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Terminated_Date_Day), Input.Custom_Contact_Terminated_Date_Day!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Terminated_Date_Month), Input.Custom_Contact_Terminated_Date_Month!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Terminated_Date_Year), Input.Custom_Contact_Terminated_Date_Year!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Timezone), Input.Custom_Contact_Timezone!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Track_Tax), Input.Custom_Contact_Track_Tax!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Type_Visa), Input.Custom_Contact_Type_Visa!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Uscis_Rpt_No_I212), Input.Custom_Contact_Uscis_Rpt_No_I212!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Uscis_Rpt_No_I821), Input.Custom_Contact_Uscis_Rpt_No_I821!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Visa_Fname), Input.Custom_Contact_Visa_Fname!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Visa_Info_Comonthents), Input.Custom_Contact_Visa_Info_Comonthents!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Visa_Lbl_No), Input.Custom_Contact_Visa_Lbl_No!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Visa_Lname), Input.Custom_Contact_Visa_Lname!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Visa_Miname), Input.Custom_Contact_Visa_Miname!),
                    (GetCustomFieldDefinitionId(ContactTable, CustomFieldDefinitionPacketNames.Visa_Number), Input.Custom_Contact_Visa_Number!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Visa_Reject_Ind), Input.Custom_Contact_Visa_Reject_Ind!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Visa_Reject_Reason), Input.Custom_Contact_Visa_Reject_Reason!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Visa_Request_Check), Input.Custom_Contact_Visa_Request_Check!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Visa_Stamped), Input.Custom_Contact_Visa_Stamped!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Weekly_Wage), Input.Custom_Contact_Weekly_Wage!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Fnle_Languages), Input.Custom_Contact_Fnle_Languages!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Fnle_Place_Of_Issue), Input.Custom_Contact_Fnle_Place_Of_Issue!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Fnle_Visa), Input.Custom_Contact_Fnle_Visa!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Fnle_Visa_Type), Input.Custom_Contact_Fnle_Visa_Type!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_I_94_Number), Input.Custom_Contact_I_94_Number!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Imonthg_Type), Input.Custom_Contact_Imonthg_Type!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Imonthig_Stat), Input.Custom_Contact_Imonthig_Stat!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Imonthig_Stat_Others), Input.Custom_Contact_Imonthig_Stat_Others!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Number_Of_Dependnt), Input.Custom_Contact_Number_Of_Dependnt!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Passpt_Issu_Place), Input.Custom_Contact_Passpt_Issu_Place!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Passpt_Issue_Country), Input.Custom_Contact_Passpt_Issue_Country!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Passpt_Issue_State), Input.Custom_Contact_Passpt_Issue_State!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Petition_Expiration), Input.Custom_Contact_Petition_Expiration!),
                    (GetCustomFieldDefinitionId(ContactTable, CustomFieldDefinitionPacketNames.Birth_Place), Input.Custom_Contact_Place_Of_Birth!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Prev_H1B_Recpt_Number), Input.Custom_Contact_Prev_H1B_Recpt_Number!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Prev_H1B_Stamp), Input.Custom_Contact_Prev_H1B_Stamp!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Qualification), Input.Custom_Contact_Qualification!),
                    (GetCustomFieldDefinitionId(ContactTable, Custom_Contact_Visa_Key), Input.Custom_Contact_Visa_Key!),
                    (GetCustomFieldDefinitionId(ContactTable, CustomFieldDefinitionPacketNames.Passport_Number), Input.Custom_Contact_Passport_Number!),
                    (GetCustomFieldDefinitionId(ContactTable, CustomFieldDefinitionPacketNames.Filed_Date), Input.Custom_Contact_Filed_Date!),
                ];

            // Walks the array in declaration order, so packets are yielded in the same order as
            // the entries above. Every entry is yielded, including those whose Value is null,
            // because this loop does no filtering. For example, a row with every property null
            // still yields one packet per entry, each with a null Value.
            foreach ((string CustomFieldDefinitionAggregateId, string? Value) in Packets)
            {
                // A fresh frame is created for each entry, so no packet shares mutable state with
                // another. All fields set below go on its Original object.
                Frame<CustomFieldValuePacket> NewItem = new();
                // The id is built from two parts: the row-level custom-value id and the definition
                // id. With the same row, two different definitions give two different inputs to
                // AggregateId. Running the migration again on the same row passes the same pair
                // again.
                NewItem.Original.Id = Frame.AggregateId(ContactCustomFieldValueId, CustomFieldDefinitionAggregateId);
                // Stored exactly as produced in the array: already converted to a string for the
                // StringValue entries, and the raw string for the rest. A null here is kept as
                // null, with no default substituted.
                NewItem.Original.Value = Value;
                // The parent is addressed by the contact's id plus the table name, not by the
                // custom-value id. This links every packet from one row to the same contact.
                // GetContactId is called once per entry with the same argument, and Contact_Id is
                // not checked for null here; the ! only affects static analysis.
                NewItem.Original.Parent = PolymorphicIds.From(GetContactId(Input.Contact_Id!), ContactTable);
                // This is the same definition id that went into the packet id on the line above
                // the value. As a result, each packet's own id and its definition reference always
                // come from one lookup.
                NewItem.Original.CustomFieldDefinition.Id = CustomFieldDefinitionAggregateId;

                // The result of CreateIfValid is yielded as returned. The trailing ! does not
                // filter anything, so the consumer receives whatever value CreateIfValid produces
                // for this frame. Because this is an iterator, the next frame is not built until
                // the consumer asks for the next item.
                yield return NewItem.CreateIfValid()!;
            }
        }
    }
}
