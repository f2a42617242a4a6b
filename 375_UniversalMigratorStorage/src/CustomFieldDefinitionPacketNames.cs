using System.Runtime.CompilerServices;

namespace UniversalMigrator.Storage;

/// <summary>
/// Standard names of custom field definitions.
///
/// These values are used throughout the database-generation process.
/// If a value is changed, it may need changed in other places.
/// </summary>
public static class CustomFieldDefinitionPacketNames
{
    /// <summary>
    /// The percentage representing completion.
    /// </summary>
    public static decimal CompletePercentage => 100M;

    /// <summary>
    /// Maps common aliases to their standard names.
    /// </summary>
    public static string StandardizedName(string Input)
    {
        // Matching uses an upper-cased copy with spaces turned into underscores, so "example 1"
        // and "Example_1" hit the same case. An input with no alias is returned exactly as given,
        // with its casing and spaces unchanged, not the normalized copy.
        return Input.ToUpperInvariant()
                    .Replace(" ", "_", StringComparison.InvariantCultureIgnoreCase) switch
            {
                "EXAMPLE1" => Incident_Date,
                "EXAMPLE2" => Incident_Date,
                "EXAMPLE3" => Incident_Date,
                "EXAMPLE4" => Statute_Date,
                "EXAMPLE5" => Statute_Date,
                "EXAMPLE6" => Birth_Date,
                "EXAMPLE7" => Birth_Date,
                "EXAMPLE8" => Birth_Date,
                "EXAMPLE9" => Death_Date,
                "EXAMPLE10" => SocialSecurityNumber,
                "EXAMPLE11" => Tax_IdentificationNumber,
                "EXAMPLE12" => Tax_IdentificationNumber,
                _ => Input,
            };
    }

#pragma warning disable IDE1006 // Naming Styles
#pragma warning disable RCS1016 // Naming Styles

    /// <summary>
    /// The account number for banking, credit card, financial instrument, or similar product or service of the person.
    /// </summary>
    public static string Account_Number { get; } = nameof(Account_Number);

    /// <summary>
    /// The extension of a fax number at an address.
    /// </summary>
    public static string Address_Fax_Extension { get; } = nameof(Address_Fax_Extension);

    /// <summary>
    /// Customer accounting or bookkeeping identifier or reference specified by indivudual, business, or financial institution, such as check routing codes, drivers license numbers, tax ids, and most fields on a billing sheet.
    /// </summary>
    public static string Accounting_Number { get; } = nameof(Accounting_Number);

    /// <summary>
    /// Date when the incident occurred
    /// (a matter of interest in some embodiments).
    /// </summary>
    public static string Accident_Date { get; } = nameof(Accident_Date);

    /// <summary>
    /// City where the incident occurred
    /// (a matter of interest in some embodiments).
    /// </summary>
    public static string Accident_City { get; } = nameof(Accident_City);

    /// <summary>
    /// Region where the incident occurred
    /// (a matter of interest in some embodiments).
    /// </summary>
    public static string Accident_Region { get; } = nameof(Accident_Region);

    /// <summary>
    /// County where the incident occurred
    /// (a matter of interest in some embodiments).
    /// </summary>
    public static string Accident_County { get; } = nameof(Accident_County);

    /// <summary>
    /// Description of the rate being charged.
    /// </summary>
    public static string AdminFee_Description { get; } = nameof(AdminFee_Description);

    /// <summary>
    /// Rate being charged, if any.
    /// </summary>
    public static string AdminFee_Rate { get; } = nameof(AdminFee_Rate);

    /// <summary>
    /// A number issued by the Department of Homeland Security or Labor confirming the person has property registered a permanent resident and received authorization to work in the United States.
    /// </summary>
    public static string AlienRegistrationNumber { get; } = nameof(AlienRegistrationNumber);

    /// <summary>
    /// An alternate contact number provided by the source data such as TimeMatters.
    /// </summary>
    public static string AlternateNumber1 { get; } = nameof(AlternateNumber1);

    /// <summary>
    /// Another alternate contact number provided by the source data such as TimeMatters.
    /// </summary>
    public static string AlternateNumber2 { get; } = nameof(AlternateNumber2);

    /// <summary>
    /// Box in which this client's file is archived.
    /// </summary>
    public static string Archive_Box { get; } = nameof(Archive_Box);

    /// <summary>
    /// Folder/Device/Site at which this client's file is archived.
    /// </summary>
    public static string Archive_Location { get; } = nameof(Archive_Location);

    /// <summary>
    /// Note stored with the archive for purposes of identifying its contents.
    /// </summary>
    public static string Archive_Note { get; } = nameof(Archive_Note);

    /// <summary>
    /// Shelf location at which this client's file is archived.
    /// </summary>
    public static string Archive_Shelf { get; } = nameof(Archive_Shelf);

    /// <summary>
    /// Status code as used by the archive system into which this file is placed.
    /// </summary>
    public static string Archive_Status { get; } = nameof(Archive_Status);

    /// <summary>
    /// Reference identifier used by the archive system for organizational indexing or logs.
    /// </summary>
    public static string Archive_ReferenceCode { get; } = nameof(Archive_ReferenceCode);

    /// <summary>
    /// Date when this file was archived.
    /// </summary>
    public static string Archive_Date { get; } = nameof(Archive_Date);

    /// <summary>
    /// Date when this file's contents were destroyed according to the archive policy.
    /// </summary>
    public static string Destroyed_At { get; } = nameof(Destroyed_At);

    /// <summary>
    /// Flags this file as under a legal/regulatory hold.
    /// </summary>
    public static string Litigation_Hold { get; } = nameof(Litigation_Hold);

    /// <summary>
    /// Date when this this person or entity was compared to the list of known conflicts for the firm.
    /// </summary>
    public static string ConflictCheck_Date { get; } = nameof(ConflictCheck_Date);

    /// <summary>
    /// Note taken during the process of comparing this person or entity to the list of known conflicts for the firm.
    /// </summary>
    public static string ConflcitCheck_Note { get; } = nameof(ConflcitCheck_Note);

    /// <summary>
    /// Name on the account listed on the account number and BSB.
    /// </summary>
    public static string Bank_Account_Name { get; } = nameof(Bank_Account_Name);

    /// <summary>
    /// Account number for this bank or financial institution.
    /// </summary>
    public static string Bank_Account_Number { get; } = nameof(Bank_Account_Number);

    /// <summary>
    /// Date when this account number was verified as belonging to this customer.
    /// </summary>
    public static string Bank_Account_Verified_At { get; } = nameof(Bank_Account_Verified_At);

    /// <summary>
    /// Name of the staff (User) member whom verified this account number as belonging to this customer.
    /// </summary>
    public static string Bank_Account_Verified_By { get; } = nameof(Bank_Account_Verified_By);

    /// <summary>
    /// Bank State Branch identifying the bank to be used by the other party.
    /// </summary>
    public static string Bank_Bsb { get; } = nameof(Bank_Bsb);

    /// <summary>
    /// A profesional license number.
    /// </summary>
    public static string BarNumber { get; } = nameof(BarNumber);

    /// <summary>
    /// ID of the person or organization responsible for receiving a copy of the invoice, also refered to as the 'bill to' entity.
    /// </summary>
    public static string BillTo { get; } = nameof(BillTo);

    /// <summary>
    /// This client is linked to an external file.
    ///
    /// The file may likely share a common identifier or be a copy of the same.
    /// </summary>
    public static string External_Id { get; } = nameof(External_Id);

    /// <summary>
    /// This client is linked to an external file with the same reference code.
    ///
    /// The file may likely share a common identifier or be a copy of the same.
    /// </summary>
    public static string External_ReferenceCode { get; } = nameof(External_ReferenceCode);

    /// <summary>
    /// A number issued by the Department of Homeland Security or Labor confirming the person as a naturalized citizen of the United States.
    /// </summary>
    public static string CertificateOfNaturalizationNumber { get; } = nameof(CertificateOfNaturalizationNumber);

    /// <summary>
    /// Names of this client's children.
    /// </summary>
    public static string Children_Names { get; } = nameof(Children_Names);

    /// <summary>
    /// Number of this client's children.
    /// </summary>
    public static string Children_Total { get; } = nameof(Children_Total);

    /// <summary>
    /// Number that was used when the claim was filed.
    /// </summary>
    public static string ClaimNumber { get; } = nameof(ClaimNumber);

    /// <summary>
    /// ID of the 'client' that is being affected, represented, etc.
    /// </summary>
    public static string Client { get; } = nameof(Client);

    /// <summary>
    /// Name of the 'client' that is being affected, represented, etc.
    /// </summary>
    public static string Client_Name { get; } = nameof(Client_Name);

    /// <summary>
    /// External identifier for the 'client' being concerned.
    /// </summary>
    public static string Client_ReferenceCode { get; } = nameof(Client_ReferenceCode);

    /// <summary>
    /// The goals the 'client' is seeking to be achieved.
    /// </summary>
    public static string Client_Goals { get; } = nameof(Client_Goals);

    /// <summary>
    /// External identifier for this file.
    /// </summary>
    public static string Custom_ReferenceCode { get; } = nameof(Custom_ReferenceCode);

    /// <summary>
    /// Customer status as used by the billing or archive system.
    /// </summary>
    public static string Custom_Status { get; } = nameof(Custom_Status);

    /// <summary>
    /// Reference code used by the archive to tag and file this client's file.
    /// </summary>
    public static string Custom_Type { get; } = nameof(Custom_Type);

    /// <summary>
    /// BN (Business Number) as issued by the Australian Business Register (ABR) for tax, GST, etc inquiries.
    /// </summary>
    public static string Australia_BusinessNumber { get; } = nameof(Australia_BusinessNumber);

    /// <summary>
    /// ACN (Australian Company Number) as issued by ASIC.
    /// </summary>
    public static string Australia_CompanyNumber { get; } = nameof(Australia_CompanyNumber);

    /// <summary>
    /// The entity type under which the business is registered (e.g., Sole Proprietorship, Limited Liability Company, S-Corp, C-Corp, Partnership).
    /// </summary>
    public static string Company_Type { get; } = nameof(Company_Type);

    /// <summary>
    /// The legal or registered name of the company as it appears on official filings.
    /// </summary>
    public static string Company_RegistrationName { get; } = nameof(Company_RegistrationName);

    /// <summary>
    /// The state-issued entity identification number for the business (e.g., Secretary of State filing number).
    /// </summary>
    public static string Company_RegistrationNumber { get; } = nameof(Company_RegistrationNumber);

    /// <summary>
    /// The EU or UK value-added tax registration number for the business, if applicable.
    /// </summary>
    public static string Company_VatNumber { get; } = nameof(Company_VatNumber);

    /// <summary>
    /// The NAICS or similar classification describing the primary business activity.
    /// </summary>
    public static string Company_BusinessActivity { get; } = nameof(Company_BusinessActivity);

    /// <summary>
    /// The number of full-time and part-time employees currently employed by the business.
    /// </summary>
    public static string Company_EmployeeCount { get; } = nameof(Company_EmployeeCount);

    /// <summary>
    /// The number of discrete operational locations or branches the firm maintains.
    /// </summary>
    public static string Company_BranchCount { get; } = nameof(Company_BranchCount);

    /// <summary>
    /// The date on which the business was legally incorporated or its entity status began.
    /// </summary>
    public static string Company_IncorporationDate { get; } = nameof(Company_IncorporationDate);

    /// <summary>
    /// The percentage fee interest in a matter to be recieved by either a referring attorney or a firm upon the successful absorption of a matter through negotiation or ruling.
    /// </summary>
    public static string ContingencyFee_Percentage { get; } = nameof(ContingencyFee_Percentage);

    /// <summary>
    /// `Client.Id` For Legal Fees Acquired.
    /// </summary>
    public static string ContingencyFee_Recipient { get; } = nameof(ContingencyFee_Recipient);

    /// <summary>
    /// Caption to be used for the case in court.
    /// </summary>
    public static string CourtCase_Caption { get; } = nameof(CourtCase_Caption);

    /// <summary>
    /// Jurisdiction in which the case will be handled.
    /// </summary>
    public static string CourtCase_Jurisdiction { get; } = nameof(CourtCase_Jurisdiction);

    /// <summary>
    /// Number by which the court recognizes the case.
    /// </summary>
    public static string CourtCase_Number { get; } = nameof(CourtCase_Number);

    /// <summary>
    /// Title to be used for the case based on the decided Defendant and Respondent names.
    /// </summary>
    public static string CourtCase_Title { get; } = nameof(CourtCase_Title);

    /// <summary>
    /// Currency against which all `Cost` amounts are calculated to.
    /// </summary>
    public static string Currency { get; } = nameof(Currency);

    /// <summary>
    /// Department to which the payment or specified value is intended.
    /// </summary>
    public static string Department { get; } = nameof(Department);

    /// <summary>
    /// Person, entity, or property to which the payment or specified value is intended.
    /// </summary>
    public static string Dependent { get; } = nameof(Dependent);

    /// <summary>
    /// Date of honorable or normal discharge from military service
    /// </summary>
    public static string Discharge_Date { get; } = nameof(Discharge_Date);

    /// <summary>
    /// City where some legal decree or ruling was issued ending this client's marriage.
    /// </summary>
    public static string Divorce_City { get; } = nameof(Divorce_City);

    /// <summary>
    /// Country where some legal decree or ruling was issued ending this client's marriage.
    /// </summary>
    public static string Divorce_Country { get; } = nameof(Divorce_Country);

    /// <summary>
    /// Date this client's marriage was legally ended by some legal decree or ruling.
    /// </summary>
    public static string Divorce_Date { get; } = nameof(Divorce_Date);

    /// <summary>
    /// Place (address or neighborhood) where some legal decree or ruling was issued ending this client's marriage.
    /// </summary>
    public static string Divorce_Place { get; } = nameof(Divorce_Place);

    /// <summary>
    /// Reason this client's marriage was legally terminated.
    /// </summary>
    public static string Divorce_Reason { get; } = nameof(Divorce_Reason);

    /// <summary>
    /// Region where some legal decree or ruling was issued ending this client's marriage.
    /// </summary>
    public static string Divorce_Region { get; } = nameof(Divorce_Region);

    /// <summary>
    /// Region or Country that 'Issued' the drivers license listed at `DriversLicense.Number`.
    /// </summary>
    public static string DriversLicense_Issuer { get; } = nameof(DriversLicense_Issuer);

    /// <summary>
    /// Drivers License Number issued by the Secretary of State (US) or other licensing entity (Canada, Mexico, etc)
    /// to permit an individual to drive.
    /// </summary>
    public static string DriversLicense_Number { get; } = nameof(DriversLicense_Number);

    /// <summary>
    /// Level at which this client has completed their studies.
    /// </summary>
    public static string Education_Highest { get; } = nameof(Education_Highest);

    /// <summary>
    /// Status of this client's progress in their studies.
    /// </summary>
    public static string Education_Status { get; } = nameof(Education_Status);

    /// <summary>
    /// An IRS Number as issued to a employee, an EIN as issued to an employer, or an ITIN.
    /// </summary>
    public static string Employee_IdentificationNumber { get; } = nameof(Employee_IdentificationNumber);

    /// <summary>
    /// An IRS issued Employer Identification Number.
    /// </summary>
    public static string Employer_IdentificationNumber { get; } = nameof(Employer_IdentificationNumber);

    /// <summary>
    /// The method by which the identity of this client was verified.
    /// </summary>
    public static string IdentificationMethod { get; } = nameof(IdentificationMethod);

    /// <summary>
    /// Date on which this matter was filed in court.
    /// </summary>
    public static string Filed_Date { get; } = nameof(Filed_Date);

    /// <summary>
    /// Number assigned by a law firm when a court file number is not available.
    /// </summary>
    public static string File_Number { get; } = nameof(File_Number);

    /// <summary>
    /// Date when the client first visited, contacted, or was contacted by this firm.
    /// </summary>
    public static string FirstContacted_Date { get; } = nameof(FirstContacted_Date);

    /// <summary>
    /// Descriptive label to be used rather than the default name of the client/target.
    /// </summary>
    public static string Headline { get; } = nameof(Headline);

    /// <summary>
    /// Narrative description of this client and their overall important life events, usually recorded as an introduction to a proile.
    /// </summary>
    public static string Biography { get; } = nameof(Biography);

    /// <summary>
    /// Preferences this client has recorded for recreational purposes.
    /// </summary>
    public static string Hobbies { get; } = nameof(Hobbies);

    /// <summary>
    /// Date when the incident occurred
    /// (a matter of interest in some embodiments).
    /// </summary>
    public static string Incident_Date { get; } = nameof(Incident_Date);

    /// <summary>
    /// Location where the incident to be discussed occurred.
    /// </summary>
    public static string Incident_Location { get; } = nameof(Incident_Location);

    /// <summary>
    /// Number jointly used by the individuals involved prior to civil/criminal procedings.
    /// This is frequently used by law enforcement as a precursor to the court case number.
    /// </summary>
    public static string IncidentReport_Number { get; } = nameof(IncidentReport_Number);

    /// <summary>
    /// Date this intake was recorded.
    /// </summary>
    public static string Intake_Date { get; } = nameof(Intake_Date);

    /// <summary>
    /// Estimated worth of this intake meter.
    /// </summary>
    public static string Intake_EstimatedValue { get; } = nameof(Intake_EstimatedValue);

    /// <summary>
    /// Reason why this matter was lost.
    /// </summary>
    public static string Intake_Lost_Reason { get; } = nameof(Intake_Lost_Reason);

    /// <summary>
    /// Status of this intake.
    /// </summary>
    public static string Intake_Status { get; } = nameof(Intake_Status);

    /// <summary>
    /// Type of work to be performed under this intake.
    /// </summary>
    public static string Intake_Type { get; } = nameof(Intake_Type);

    /// <summary>
    /// `Matter.Id` To which this `Client` was converted.
    /// </summary>
    public static string Intake_ConvertedTo_Matter { get; } = nameof(Intake_ConvertedTo_Matter);

    /// <summary>
    /// `Client.Id` From which this `Matter` was converted.
    /// </summary>
    public static string Matter_ConvertedFrom_Intake { get; } = nameof(Matter_ConvertedFrom_Intake);

    /// <summary>
    /// Note about billing for other staff members.
    /// </summary>
    public static string Billing_Note { get; } = nameof(Billing_Note);

    /// <summary>
    /// Note about invoicing for a client.
    /// </summary>
    public static string Invoice_Note { get; } = nameof(Invoice_Note);

    /// <summary>
    /// Note about additional or special requirement for a client.
    /// </summary>
    public static string Special_Note { get; } = nameof(Special_Note);

    /// <summary>
    /// Information shared with a client regarding their case.
    /// </summary>
    public static string External_Note { get; } = nameof(External_Note);

    /// <summary>
    /// Information held between internal staff only regarding a client's case.
    /// </summary>
    public static string Internal_Note { get; } = nameof(Internal_Note);

    /// <summary>
    /// Description of the type of work this entity performs to any recipient.
    /// </summary>
    public static string Job_Description { get; } = nameof(Job_Description);

    /// <summary>
    /// Status of the work this entity performs to any recipient.
    /// </summary>
    public static string Job_Status { get; } = nameof(Job_Status);

    /// <summary>
    /// Title of the work this entity performs to any recipient.
    /// </summary>
    public static string Job_Title { get; } = nameof(Job_Title);

    /// <summary>
    /// `Client.Id` for the client previously used by the LEDES billing standard.
    /// </summary>
    public static string Legacy_ClientId { get; } = nameof(Legacy_ClientId);

    /// <summary>
    /// `Matter.Id` for the matter previously used by the LEDES billing standard.
    /// </summary>
    public static string Legacy_MatterId { get; } = nameof(Legacy_MatterId);

    /// <summary>
    /// `Client.Id` that LEDES can pay and store invoices to.
    /// </summary>
    public static string Ledes_ClientId { get; } = nameof(Ledes_ClientId);

    /// <summary>
    /// `Matter.Id` that LEDES can pay and store invoices to.
    /// </summary>
    public static string Ledes_MatterId { get; } = nameof(Ledes_MatterId);

    /// <summary>
    /// City, state, blah... the physical location to which things are to be delivered.
    /// </summary>
    public static string Location { get; } = nameof(Location);

    /// <summary>
    /// Hearabout information for marketing.
    /// </summary>
    public static string Marketing_Source { get; } = nameof(Marketing_Source);

    /// <summary>
    /// Marketing campaign through which this client was acquired.
    /// </summary>
    public static string Marketing_Campaign { get; } = nameof(Marketing_Campaign);

    /// <summary>
    /// City where this client was legally registered with a 'husband' or 'wife'.
    /// </summary>
    public static string Marriage_City { get; } = nameof(Marriage_City);

    /// <summary>
    /// Country where this client was legally registered with a 'husband' or 'wife'.
    /// </summary>
    public static string Marriage_Country { get; } = nameof(Marriage_Country);

    /// <summary>
    /// Date this entity claimed this client as their 'husband' or 'wife'.
    /// </summary>
    public static string Marriage_Date { get; } = nameof(Marriage_Date);

    /// <summary>
    /// Place (address or neighborhood) where this entity claimed this client as their 'husband' or 'wife'.
    /// </summary>
    public static string Marriage_Place { get; } = nameof(Marriage_Place);

    /// <summary>
    /// Region where this client was legally registered with a 'husband' or 'wife'.
    /// </summary>
    public static string Marriage_Region { get; } = nameof(Marriage_Region);

    /// <summary>
    /// Code for the current state of this client being a 'husband' or 'wife'.
    /// </summary>
    public static string Marriage_Status { get; } = nameof(Marriage_Status);

    /// <summary>
    /// The mother's maiden name is frequently used by financial institutions as a verification method.
    /// </summary>
    public static string MothersMaidenName { get; } = nameof(MothersMaidenName);

    /// <summary>
    /// Unique identifier by which this entity may be recalled
    /// (previously named or identified as).
    /// </summary>
    public static string Name_AlsoKnownAs { get; } = nameof(Name_AlsoKnownAs);

    /// <summary>
    /// Unique identifier by which this entity may be recalled
    /// (previously named or identified as).
    /// </summary>
    public static string Name_DoingBusinessAs { get; } = nameof(Name_DoingBusinessAs);

    /// <summary>
    /// Surname of this entity at the time of their childbirth.
    /// </summary>
    public static string Name_Maiden { get; } = nameof(Name_Maiden);

    /// <summary>
    /// Unique identifier by which this entity may be recalled
    /// (previously named or identified as).
    /// </summary>
    public static string Name_Nickname { get; } = nameof(Name_Nickname);

    /// <summary>
    /// Unique identifier by which this entity may be recalled
    /// (previously named or identified as).
    /// </summary>
    public static string Name_Previous { get; } = nameof(Name_Previous);

    /// <summary>
    /// Name registered to the passport.
    /// </summary>
    public static string Passport_Name { get; } = nameof(Passport_Name);

    /// <summary>
    /// Number registered to the passport.
    /// </summary>
    public static string Passport_Number { get; } = nameof(Passport_Number);

    /// <summary>
    /// Country that established authority over issuance and validatiy of the passport.
    /// </summary>
    public static string Passport_Country { get; } = nameof(Passport_Country);

    /// <summary>
    /// Date the passport was issued.
    /// </summary>
    public static string Passport_Issue_Date { get; } = nameof(Passport_Issue_Date);

    /// <summary>
    /// Date the passport is set to be terminated.
    /// </summary>
    public static string Passport_Expire_Date { get; } = nameof(Passport_Expire_Date);

    /// <summary>
    /// Original or primary vendor who introduced a client to a product or service.
    /// </summary>
    public static string Lead_Source { get; } = nameof(Lead_Source);

    /// <summary>
    /// Original or primary vendor who introduced a client to a law firm or law department such as
    /// a lawyer, accountant, physician, hospital, police department, etc.
    /// </summary>
    public static string Referral_Source { get; } = nameof(Referral_Source);

    /// <summary>
    /// Percentage or fee chargable for any referral fees.
    /// </summary>
    public static string Referral_Rate { get; } = nameof(Referral_Rate);

    /// <summary>
    /// Type of agreement for referral fees determing crediting and billing.
    /// </summary>
    public static string Referral_Type { get; } = nameof(Referral_Type);

    /// <summary>
    /// Indication of the state of this client remaining within the firms: accepted, under review,
    /// rejected, waitlisted, draft status.
    /// </summary>
    public static string Rejection_Status { get; } = nameof(Rejection_Status);

    /// <summary>
    /// Date the intake was rejected by staff.
    /// </summary>
    public static string Rejection_Date { get; } = nameof(Rejection_Date);

    /// <summary>
    /// Reason this staff member or firm cannot or should not represent someone.
    /// </summary>
    public static string Rejection_Reason { get; } = nameof(Rejection_Reason);

    /// <summary>
    /// Date this entity agreed to work with this client and assumed responsibility of their case.
    /// </summary>
    public static string Retained_Date { get; } = nameof(Retained_Date);

    /// <summary>
    /// Date this client agreed to work with this entity and responsibility for their case.
    /// </summary>
    public static string Retainer_Date { get; } = nameof(Retainer_Date);

    /// <summary>
    /// Amount sought or awarded to resolve the case.
    /// This can also be used for damages from an accident, such as total damages, chargable expenses,
    /// or fees for service (though applicable fees tend to be derived).
    /// Examples: Alleged compensatory damages, costs claimed, setlement to litigation, court-awarded award.
    /// </summary>
    public static string Settlement_Amount { get; } = nameof(Settlement_Amount);

    /// <summary>
    /// Date until which this client and entity intends to work on their case,
    /// or when the case is closed to additional work item tracking and document updates.
    /// </summary>
    public static string Settlement_Date { get; } = nameof(Settlement_Date);

    /// <summary>
    /// IRS Number as issued by the US Internal Revenue Service for Personal tax filings.
    /// </summary>
    public static string SocialSecurityNumber { get; } = nameof(SocialSecurityNumber);

    /// <summary>
    /// Whether compliance has been made with the statute of limitations.
    /// </summary>
    public static string Statute_Complied { get; } = nameof(Statute_Complied);

    /// <summary>
    /// Date when compliance was made with the statute of limitations.
    /// </summary>
    public static string Statute_Complied_At { get; } = nameof(Statute_Complied_At);

    /// <summary>
    /// Date the statute of limitations expires.
    /// </summary>
    public static string Statute_Date { get; } = nameof(Statute_Date);

    /// <summary>
    /// Date until which this statue may be deferred or extended by parties of interest in the occurrence,
    /// or when the case is closed to additional work item tracking and document updates.
    /// </summary>
    public static string Statute_Extended_Till { get; } = nameof(Statute_Extended_Till);

    /// <summary>
    /// Type of legal statute.
    /// </summary>
    public static string Statute_Type { get; } = nameof(Statute_Type);

    /// <summary>
    /// Country where this client had foreign income in the prior year that must be itemized for foreign tax reporting.
    /// </summary>
    public static string Tax_Country { get; } = nameof(Tax_Country);

    /// <summary>
    /// Tax ID of this client for use in filing tax returns.
    /// </summary>
    public static string Tax_IdentificationNumber { get; } = nameof(Tax_IdentificationNumber);

    /// <summary>
    /// Date and particular courtroom where proceedings occur.
    /// </summary>
    public static string Trial_Date { get; } = nameof(Trial_Date);

    /// <summary>
    /// An Immigration and Naturalization Services (INS) / Department of Homeland Security (DHS)
    /// visa specific to the person and their UUID in their native country's registry.
    /// </summary>
    public static string Visa_Number { get; } = nameof(Visa_Number);

    /// <summary>
    /// Staff member who authored this entity.
    /// </summary>
    public static string Author { get; } = nameof(Author);

    /// <summary>
    /// The name of the staff member who authored this entity.
    /// </summary>
    public static string Author_Name { get; } = nameof(Author_Name);

    /// <summary>
    /// Staff member who checked conflicts for this entity.
    /// </summary>
    public static string ConflictChecked_By { get; } = nameof(ConflictChecked_By);

    /// <summary>
    /// The name of the staff member who checked conflicts for this entity.
    /// </summary>
    public static string ConflictChecked_By_Name { get; } = nameof(ConflictChecked_By_Name);

    /// <summary>
    /// Staff member who destroyed this entity.
    /// </summary>
    public static string Destroyed_By { get; } = nameof(Destroyed_By);

    /// <summary>
    /// The name of the staff member who destroyed this entity.
    /// </summary>
    public static string Destroyed_By_Name { get; } = nameof(Destroyed_By_Name);

    /// <summary>
    /// Staff member who actually owns the work product represented by this entity.
    /// Example: The 'owner' of a bookkeeping job is an accountant, the 'owner' of a
    /// personal job would be an assistant, the 'owner' of a Matter for trademark
    /// registration would be the attorney.
    /// </summary>
    public static string Owner { get; } = nameof(Owner);

    /// <summary>
    /// The name of the staff member who actually owns the work product represented by this entity.
    /// Example: The 'owner' of a bookkeeping job is an accountant, the 'owner' of a
    /// personal job would be an assistant, the 'owner' of a Matter for trademark
    /// registration would be the attorney.
    /// </summary>
    public static string Owner_Name { get; } = nameof(Owner_Name);

    /// <summary>
    /// Staff member whom noted this event occurrence.
    /// </summary>
    public static string Typist { get; } = nameof(Typist);

    /// <summary>
    /// The name of the staff member whom noted this event occurrence.
    /// </summary>
    public static string Typist_Name { get; } = nameof(Typist_Name);

    /// <summary>
    /// `Client.Id` for the client to be credited.
    /// </summary>
    public static string Account { get; } = nameof(Account);

    /// <summary>
    /// `Client.FullName` for the client to be credited.
    /// </summary>
    public static string Account_Name { get; } = nameof(Account_Name);

    /// <summary>
    /// `Client.Id` for an accountant credited for referring this entity.
    /// </summary>
    public static string Accountant { get; } = nameof(Accountant);

    /// <summary>
    /// `Client.FullName` of an accountant previously credited for referring this entity.
    /// </summary>
    public static string Accountant_Name { get; } = nameof(Accountant_Name);

    /// <summary>
    /// `Client.Id` for a bank credited for referring this entity.
    /// </summary>
    public static string Bank { get; } = nameof(Bank);

    /// <summary>
    /// `Client.FullName` of a bank previously credited for referring this entity.
    /// </summary>
    public static string Bank_Name { get; } = nameof(Bank_Name);

    /// <summary>
    /// `Client.Id` of a judge associated with a court.
    /// </summary>
    public static string Judge { get; } = nameof(Judge);

    /// <summary>
    /// `Client.FullName` of a judge associated with a court.
    /// </summary>
    public static string Judge_Name { get; } = nameof(Judge_Name);

    /// <summary>
    /// `Client.Id` for a clerk credited for referring this entity.
    /// </summary>
    public static string Clerk { get; } = nameof(Clerk);

    /// <summary>
    /// `Client.FullName` of a court clerk associated with a court.
    /// </summary>
    public static string Clerk_Name { get; } = nameof(Clerk_Name);

    /// <summary>
    /// `Client.Id` of a mediator associated with a court.
    /// </summary>
    public static string Mediator { get; } = nameof(Mediator);

    /// <summary>
    /// `Client.FullName` of a mediator associated with a court.
    /// </summary>
    public static string Mediator_Name { get; } = nameof(Mediator_Name);

    /// <summary>
    /// `Client.Id` of an arbitrator associated with a court.
    /// </summary>
    public static string Arbitrator { get; } = nameof(Arbitrator);

    /// <summary>
    /// `Client.FullName` of an arbitrator associated with a court.
    /// </summary>
    public static string Arbitrator_Name { get; } = nameof(Arbitrator_Name);

    /// <summary>
    /// `Client.Id` of an coordinator associated with a court.
    /// </summary>
    public static string Coordinator { get; } = nameof(Coordinator);

    /// <summary>
    /// `Client.FullName` of an coordinator associated with a court.
    /// </summary>
    public static string Coordinator_Name { get; } = nameof(Coordinator_Name);

    /// <summary>
    /// `Client.Id` of a guardian
    /// (the individual acting as protective instrument for another party),
    /// or `Client.Id` of an organization or Law Firm acting as guardian.
    /// </summary>
    public static string Guardian { get; } = nameof(Guardian);

    /// <summary>
    /// `Client.FullName` of a guardian
    /// (the individual acting as protective instrument for another party),
    /// or `Client.FullName` of an organization or Law Firm acting as a guardian.
    /// </summary>
    public static string Guardian_Name { get; } = nameof(Guardian_Name);

    /// <summary>
    /// `Client.Id` of an executor
    /// (a court-appointment individual acting to settle the estate of an individual),
    /// or `Client.Id` of an organiziation or Law Firm acting as an executor.
    /// </summary>
    public static string Executor { get; } = nameof(Executor);

    /// <summary>
    /// `Client.FullName` of an executor
    /// (a court-appointment individual acting to settle the estate of an individual),
    /// or `Client.FullName` of an organiziation or Law Firm acting as an executor.
    /// </summary>
    public static string Executor_Name { get; } = nameof(Executor_Name);

    /// <summary>
    /// Client.Id of an assistant
    /// </summary>
    public static string Assistant { get; } = nameof(Assistant);

    /// <summary>
    /// `Client.FullName` of an assistant
    /// </summary>
    public static string Assistant_Name { get; } = nameof(Assistant_Name);

    /// <summary>
    /// `Client.Id` of a manager with whom issues would be discussed.
    /// </summary>
    public static string Manager { get; } = nameof(Manager);

    /// <summary>
    /// `Client.FullName` of a manager with whom issues would be discussed.
    /// </summary>
    public static string Manager_Name { get; } = nameof(Manager_Name);

    /// <summary>
    /// `Client.Id` of the client's lawful wife or husband.
    /// </summary>
    public static string Spouse { get; } = nameof(Spouse);

    /// <summary>
    /// `Client.FullName` of the client's lawful wife or husband.
    /// </summary>
    public static string Spouse_Name { get; } = nameof(Spouse_Name);

    /// <summary>
    /// The person who brought the client or matter to the firm.
    /// </summary>
    public static string Originator { get; } = nameof(Originator);

    /// <summary>
    /// `Client.Id` of the entity suing.
    /// </summary>
    public static string Plaintiff { get; } = nameof(Plaintiff);

    /// <summary>
    /// `Client.FullName` of the entity suing.
    /// </summary>
    public static string Plaintiff_Name { get; } = nameof(Plaintiff_Name);

    /// <summary>
    /// `Client.Id` of another party of interest from the case.
    /// </summary>
    public static string ThirdParty { get; } = nameof(ThirdParty);

    /// <summary>
    /// `Client.FullName` of another party of interest from the case.
    /// </summary>
    public static string ThirdParty_Name { get; } = nameof(ThirdParty_Name);

    /// <summary>
    /// Case number of another party of interest from the case.
    /// </summary>
    public static string ThirdParty_CaseNumber { get; } = nameof(ThirdParty_CaseNumber);

    /// <summary>
    /// `Client.Id` of another party attached as a defendant to the case.
    /// </summary>
    public static string ThirdPartyDefendant { get; } = nameof(ThirdPartyDefendant);

    /// <summary>
    /// `Client.FullName` of another party attached as a defendant to the case.
    /// </summary>
    public static string ThirdPartyDefendant_Name { get; } = nameof(ThirdPartyDefendant_Name);

    /// <summary>
    /// `Client.Id` of the entity defending.
    /// </summary>
    public static string Defendant { get; } = nameof(Defendant);

    /// <summary>
    /// `Client.FullName` of the entity defending.
    /// </summary>
    public static string Defendant_Name { get; } = nameof(Defendant_Name);

    /// <summary>
    /// `Client.Id` of a legal attorney acting as counsel for the party opposing your party of interest.
    /// </summary>
    public static string OpposingAttorney { get; } = nameof(OpposingAttorney);

    /// <summary>
    /// `Client.FullName` of a legal attorney acting as counsel for the party opposing your party of interest.
    /// </summary>
    public static string OpposingAttorney_Name { get; } = nameof(OpposingAttorney_Name);

    /// <summary>
    /// `Client.Id` of the entity opposing organization or individual.
    /// </summary>
    public static string OpposingParty { get; } = nameof(OpposingParty);

    /// <summary>
    /// `Client.FullName` of the entity opposing organization or individual.
    /// </summary>
    public static string OpposingParty_Name { get; } = nameof(OpposingParty_Name);

    /// <summary>
    /// `Client.Id` of the person you should call first for information, new cases, reminders, ...
    /// </summary>
    public static string PrimaryPointOfContact { get; } = nameof(PrimaryPointOfContact);

    /// <summary>
    /// `Client.FullName` of the person you should call first for information, new cases, reminders, ...
    /// </summary>
    public static string PrimaryPointOfContact_Name { get; } = nameof(PrimaryPointOfContact_Name);

    /// <summary>
    /// `Client.Id` of an insurance adjuster associated with a court.
    /// </summary>
    public static string InsuranceAdjuster { get; } = nameof(InsuranceAdjuster);

    /// <summary>
    /// `Client.FullName` of an insurance adjuster associated with a court.
    /// </summary>
    public static string InsuranceAdjuster_Name { get; } = nameof(InsuranceAdjuster_Name);

    /// <summary>
    /// `Client.Id` of an insurance provider defending.
    /// </summary>
    public static string InsuranceProvider { get; } = nameof(InsuranceProvider);

    /// <summary>
    /// `Client.FullName` of an insurance provider defending.
    /// </summary>
    public static string InsuranceProvider_Name { get; } = nameof(InsuranceProvider_Name);

    /// <summary>
    /// `Client.Id` of an individual insured by an insurance provider against whom
    /// the case may be undertaken.
    /// </summary>
    public static string InsuredParty { get; } = nameof(InsuredParty);

    /// <summary>
    /// `Client.FullName` of an individual insured by an insurance provider against whom
    /// the case may be undertaken.
    /// </summary>
    public static string InsuredParty_Name { get; } = nameof(InsuredParty_Name);

    /// <summary>
    /// `Client.Id` of a lien adjuster associated with a court.
    /// </summary>
    public static string LienAdjuster { get; } = nameof(LienAdjuster);

    /// <summary>
    /// `Client.FullName` of a lien adjuster associated with a court.
    /// </summary>
    public static string LienAdjuster_Name { get; } = nameof(LienAdjuster_Name);

    /// <summary>
    /// `Client.Id` of an lien insurance provider defending.
    /// </summary>
    public static string LienInsuranceProvider { get; } = nameof(LienInsuranceProvider);

    /// <summary>
    /// `Client.FullName` of a lien insurance provider defending.
    /// </summary>
    public static string LienInsuranceProvider_Name { get; } = nameof(LienInsuranceProvider_Name);

    /// <summary>
    /// `Client.Id` of the organization accepting medical bills on behalf of a lien holder,
    /// which may be the same organization non-medical bills. Examples: A hospital providing
    /// medical bills, an air bag manufacturer providing medical bills.
    /// </summary>
    public static string MedicalBillsServiceProvider { get; } = nameof(MedicalBillsServiceProvider);

    /// <summary>
    /// `Client.FullName` of the organization accepting medical bills on behalf of a lien holder,
    /// which may be the same organization non-medical bills. Examples: A hospital providing
    /// medical bills, an air bag manufacturer providing medical bills.
    /// </summary>
    public static string MedicalBillsServiceProvider_Name { get; } = nameof(MedicalBillsServiceProvider_Name);

    /// <summary>
    /// `Client.Id` of lien holder, which may be the same as the `MedicalBillsServiceProvider`
    /// if the organization is accepting all bills.
    /// </summary>
    public static string LienHolder { get; } = nameof(LienHolder);

    /// <summary>
    /// `Client.FullName` of lien holder, which may be the same as the `MedicalBillsServiceProvider`
    /// if the organization is accepting all bills.
    /// </summary>
    public static string LienHolder_Name { get; } = nameof(LienHolder_Name);

    /// <summary>
    /// `Client.Id` of the 'owner' of the lien
    /// </summary>
    public static string LienNegotiator { get; } = nameof(LienNegotiator);

    /// <summary>
    /// `Client.FullName` of the 'owner' of the lien
    /// </summary>
    public static string LienNegotiator_Name { get; } = nameof(LienNegotiator_Name);

    /// <summary>
    /// `Client.Id` of the litigation assistant to be referred to.
    /// </summary>
    public static string LitigationAssistant { get; } = nameof(LitigationAssistant);

    /// <summary>
    /// `Client.FullName` of the litigation assistant to be referred to.
    /// </summary>
    public static string LitigationAssistant_Name { get; } = nameof(LitigationAssistant_Name);

    /// <summary>
    /// `Client.Id` of the litigation attorney to be referred to.
    /// </summary>
    public static string LitigationAttorney { get; } = nameof(LitigationAttorney);

    /// <summary>
    /// `Client.FullName` of the litigation attorney to be referred to.
    /// </summary>
    public static string LitigationAttorney_Name { get; } = nameof(LitigationAttorney_Name);

    /// <summary>
    /// `Client.Id` for the employer of the client.
    /// </summary>
    public static string Employer { get; } = nameof(Employer);

    /// <summary>
    /// `Client.FullName` for the employer of the client.
    /// </summary>
    public static string Employer_Name { get; } = nameof(Employer_Name);

    /// <summary>
    /// `Client.Id` for a Doctor assigned to the client.
    /// </summary>
    public static string Physician { get; } = nameof(Physician);

    /// <summary>
    /// `Client.FullName` for a Doctor assigned to the client.
    /// </summary>
    public static string Physician_Name { get; } = nameof(Physician_Name);

    /// <summary>
    /// `Client.Id` of the organization providing medical services to a client.
    /// </summary>
    public static string ServiceProvider { get; } = nameof(ServiceProvider);

    /// <summary>
    /// `Client.FullName` of the organization providing medical services to a client.
    /// </summary>
    public static string ServiceProvider_Name { get; } = nameof(ServiceProvider_Name);

    /// <summary>
    /// `Client.Id` of a court such as Superior/Appeals Courts, Civil/Criminal Department,
    /// or District court.
    /// </summary>
    public static string Court { get; } = nameof(Court);

    /// <summary>
    /// `Client.FullName` of a court such as Superior/Appeals Courts, Civil/Criminal Department,
    /// or District court.
    /// </summary>
    public static string Court_Name { get; } = nameof(Court_Name);

    /// <summary>
    /// `Client.FullName` of a courthouse location within a `Court.Domain`
    /// where proceedings occur such as a courtroom number and floor.
    /// </summary>
    public static string Court_Division { get; } = nameof(Court_Division);

    /// <summary>
    /// The street address of the physical court location.
    /// </summary>
    public static string Court_Address { get; } = nameof(Court_Address);

    /// <summary>
    /// The city of the physical court location.
    /// </summary>
    public static string Court_City { get; } = nameof(Court_City);

    /// <summary>
    /// The region/state of the physical court location.
    /// </summary>
    public static string Court_Region { get; } = nameof(Court_Region);

    /// <summary>
    /// The postal addresses of the physical court location.
    /// </summary>
    public static string Court_PostalCode { get; } = nameof(Court_PostalCode);

    /// <summary>
    /// The room, floor, or sub-location of the physical court location.
    /// </summary>
    public static string Court_RoomNumber { get; } = nameof(Court_RoomNumber);

    /// <summary>
    /// `Client.Id` of the person who is the actual, true, or specific responsible party for this work product.
    /// Think, if your name were associated with an event on the calendar,
    /// theoretically people should think you are responsible for making sure the task
    /// produces a quality work produt (such as it being accurate, actionable, punctual, respectful, etc).
    /// </summary>
    public static string ResponsibleParty { get; } = nameof(ResponsibleParty);

    /// <summary>
    /// `Client.FullName` of the person who is the actual, true, or specific responsible party for this work product.
    /// Think, if your name were associated with an event on the calendar,
    /// theoretically people should think you are responsible for making sure the task
    /// produces a quality work produt (such as it being accurate, actionable, punctual, respectful, etc).
    /// </summary>
    public static string ResponsibleParty_Name { get; } = nameof(ResponsibleParty_Name);

    /// <summary>
    /// `Client.Id` of the person or organization responsible for receiving a copy of the invoice.
    /// </summary>
    public static string BillingRecipient { get; } = nameof(BillingRecipient);

    /// <summary>
    /// `Client.FullName` of the person or organization responsible for receiving a copy of the invoice.
    /// </summary>
    public static string BillingRecipient_Name { get; } = nameof(BillingRecipient_Name);

    /// <summary>
    /// `Client.Id` for a Lawyer that referred this client (tied to prior matter at least) to a new law firm.
    /// </summary>
    public static string OriginatingAttorney { get; } = nameof(OriginatingAttorney);

    /// <summary>
    /// `Client.FullName` for a Lawyer that referred this client (tied to prior matter at least) to a new law firm.
    /// </summary>
    public static string OriginatingAttorney_Name { get; } = nameof(OriginatingAttorney_Name);

    /// <summary>
    /// `Client.Id` for a Lawyer that supervises this matter
    /// or other work of this task.
    /// </summary>
    public static string SupervisingAttorney { get; } = nameof(SupervisingAttorney);

    /// <summary>
    /// `Client.FullName` for a Lawyer that supervises this matter
    /// or other work of this task.
    /// </summary>
    public static string SupervisingAttorney_Name { get; } = nameof(SupervisingAttorney_Name);

    /// <summary>
    /// `Client.Id` for the subscriber of this matter or other work of this task.
    /// </summary>
    public static string Subscriber { get; } = nameof(Subscriber);

    /// <summary>
    /// `Client.FullName` for the subscriber of this matter or other work of this task.
    /// </summary>
    public static string Subscriber_Name { get; } = nameof(Subscriber_Name);

    /// <summary>
    /// `Client.Id` for the firm or lawyer that will be responsible to answer
    /// fees or return to court as the representative.  When firms take a case,
    /// this is done under a single umbrella association.
    /// </summary>
    public static string ResponsibleAttorney { get; } = nameof(ResponsibleAttorney);

    /// <summary>
    /// `Client.FullName` for the firm or lawyer that will be responsible to answer
    /// fees or return to court as the representative.  When firms take a case,
    /// this is done under a single umbrella association.
    /// </summary>
    public static string ResponsibleAttorney_Name { get; } = nameof(ResponsibleAttorney_Name);

    /// <summary>
    /// `User.Id` for the principal of this matter.
    /// </summary>
    public static string Principle { get; } = nameof(Principle);

    /// <summary>
    /// `Client.Id` for the entity, individual or organization, which is the sole
    /// responsibility to bill for all fees on this case made by this firm.
    /// </summary>
    public static string BillingAttorney { get; } = nameof(BillingAttorney);

    /// <summary>
    /// `Client.FullName` for the entity, individual or organization, which is the sole
    /// responsibility to bill for all fees on this case made by this firm.
    /// </summary>
    public static string BillingAttorney_Name { get; } = nameof(BillingAttorney_Name);

    /// <summary>
    /// `Client.Id` for the most senior manager (Partner, Director) in charge of a work product leveled by an
    /// associated attorney.
    /// </summary>
    public static string ManagingAttorney { get; } = nameof(ManagingAttorney);

    /// <summary>
    /// `Client.FullName` for the most senior manager (Partner, Director) in charge of a work product leveled by an
    /// associated attorney.
    /// </summary>
    public static string ManagingAttorney_Name { get; } = nameof(ManagingAttorney_Name);

    /// <summary>
    /// `Client.Id` for another attorney at the firm recruited to aid in the handling of this
    /// case, but not deemed the primary responsible attorney or assumed to be the organization
    /// that must bear the financial responsibility of this case.
    ///
    /// Examples: A manager over the work done by their associate falls at least under 1 other
    /// designation (`ManagingAttorney`).  An association between two attorneys, one of which
    /// has experience in a given matter falls under `AssistingAttorney`.
    /// </summary>
    public static string AssistingAttorney { get; } = nameof(AssistingAttorney);

    /// <summary>
    /// `Client.FullName` for another attorney at the firm recruited to aid in the handling of this
    /// case, but not deemed the primary responsible attorney or assumed to be the organization
    /// that must bear the financial responsibility of this case.
    ///
    /// Examples: A manager over the work done by their associate falls at least under 1 other
    /// designation (`ManagingAttorney`).  An association between two attorneys, one of which
    /// has experience in a given matter falls under `AssistingAttorney`.
    /// </summary>
    public static string AssistingAttorney_Name { get; } = nameof(AssistingAttorney_Name);

    /// <summary>
    /// `Client.Id` for a second attorney at a different firm acting to respresent this matter on
    /// behalf of `Matter.ResponsibleAttorney`, who is ultimately responsible and financially accountable for any
    /// charges made by an attorney, this 'AlternateAttorney' for any work or fees done on their behalf.
    /// </summary>
    public static string AlternateAttorney { get; } = nameof(AlternateAttorney);

    /// <summary>
    /// `Client.FullName` for a second attorney at a different firm acting to respresent this matter on
    /// behalf of `Matter.ResponsibleAttorney`, who is ultimately responsible and financially accountable for any
    /// charges made by an attorney, this 'AlternateAttorney' for any work or fees done on their behalf.
    /// </summary>
    public static string AlternateAttorney_Name { get; } = nameof(AlternateAttorney_Name);

    /// <summary>
    /// `Client.Id` for the paralegal assigned to the matter.
    /// </summary>
    public static string Paralegal { get; } = nameof(Paralegal);

    /// <summary>
    /// `Client.FullName` for the paralegal assigned to the matter.
    /// </summary>
    public static string Paralegal_Name { get; } = nameof(Paralegal_Name);

    /// <summary>
    /// `Client.Id` for the staff member designated as the intake contact person.
    /// This might be a paralegal, an assistant, or even a user, anyone who should be
    /// called first when contacting the firm regarding a new case.
    /// </summary>
    public static string IntakeSpecialist { get; } = nameof(IntakeSpecialist);

    /// <summary>
    /// `Client.FullName` for the staff member designated as the intake contact person.
    /// This might be a paralegal, an assistant, or even a user, anyone who should be
    /// called first when contacting the firm regarding a new case.
    /// </summary>
    public static string IntakeSpecialist_Name { get; } = nameof(IntakeSpecialist_Name);

    /// <summary>
    /// `Client.Id` for a staff member designated to assist in the matter.
    /// </summary>
    public static string CaseAssistant { get; } = nameof(CaseAssistant);

    /// <summary>
    /// `Client.FullName` for a staff member designated to assist in the matter.
    /// </summary>
    public static string CaseAssistant_Name { get; } = nameof(CaseAssistant_Name);

    /// <summary>
    /// `Client.Id` for a staff member designated to coordinate or oversee a matter.
    /// </summary>
    public static string CaseManager { get; } = nameof(CaseManager);

    /// <summary>
    /// `Client.FullName` for a staff member designated to coordinate or oversee a matter.
    /// </summary>
    public static string CaseManager_Name { get; } = nameof(CaseManager_Name);

    /// <summary>
    /// `Client.Id` for a staff member designated to assist coordinate or query the archive
    /// for a history of this file.
    /// </summary>
    public static string Archiver { get; } = nameof(Archiver);

    /// <summary>
    /// `Client.FullName` for a staff member designated to assist coordinate or query the archive
    /// for a history of this file.
    /// </summary>
    public static string Archiver_Name { get; } = nameof(Archiver_Name);

    /// <summary>
    /// `Client.Id` for the secretary or personal administrative assistant.
    /// </summary>
    public static string Secretary { get; } = nameof(Secretary);

    /// <summary>
    /// `Client.FullName` for the secretary or personal administrative assistant.
    /// </summary>
    public static string Secretary_Name { get; } = nameof(Secretary_Name);

    /// <summary>
    /// `Client.Id` for an attorney acting as a source of information in context for the information on this file
    /// </summary>
    public static string ReferredBy { get; } = nameof(ReferredBy);

    /// <summary>
    /// `Client.FullName` for an attorney acting as a source of information in context for the information on this file
    /// </summary>
    public static string ReferredBy_Name { get; } = nameof(ReferredBy_Name);

    /// <summary>
    /// `Client.Id` for the other party of interest to whom a referral was made to discuss the context of the information on this file
    /// </summary>
    public static string ReferredTo { get; } = nameof(ReferredTo);

    /// <summary>
    /// `Client.FullName` for the other party of interest to whom a referral was made to discuss the context of the information on this file
    /// </summary>
    public static string ReferredTo_Name { get; } = nameof(ReferredTo_Name);

    /// <summary>
    /// `Client.Id` for an attorney or other information holder acting as a source of information in context for the information on this file
    /// </summary>
    public static string SourcedBy { get; } = nameof(SourcedBy);

    /// <summary>
    /// `Client.FullName` for an attorney or other information holder acting as a source of information in context for the information on this file
    /// </summary>
    public static string SourcedBy_Name { get; } = nameof(SourcedBy_Name);

    /// <summary>
    /// `Client.Id` for an attorney or information-related entity found to be helpful to speak with regarding the information on this client or matter
    /// </summary>
    public static string RegisteredAgent { get; } = nameof(RegisteredAgent);

    /// <summary>
    /// `Client.FullName` for an attorney or information-related entity found to be helpful to speak with regarding the information on this client or matter
    /// </summary>
    public static string RegisteredAgent_Name { get; } = nameof(RegisteredAgent_Name);

    /// <summary>
    /// This correspondent's email address
    /// </summary>
    public static string Email_From { get; } = nameof(Email_From);

    /// <summary>
    /// The email address to which this correspondence was directed
    /// </summary>
    public static string Email_To { get; } = nameof(Email_To);

    /// <summary>
    /// Email addresses copied on this correspondence
    /// </summary>
    public static string Email_Cc { get; } = nameof(Email_Cc);

    /// <summary>
    /// Email addresses secretly copied on this correspondence
    /// </summary>
    public static string Email_Bcc { get; } = nameof(Email_Bcc);

    /// <summary>
    /// The title of this correspondence
    /// </summary>
    public static string Email_Subject { get; } = nameof(Email_Subject);

    /// <summary>
    /// The format of this correspondence
    /// </summary>
    public static string Email_Class { get; } = nameof(Email_Class);

    /// <summary>
    /// A unique message ID assigned by the sender's email systeml
    /// </summary>
    public static string Email_MessageId { get; } = nameof(Email_MessageId);

    /// <summary>
    /// The ID of the conversation to which this correspondence belongs
    /// </summary>
    public static string Email_ConversationId { get; } = nameof(Email_ConversationId);

    /// <summary>
    /// An external cross-reference number to the workspace for this matter
    /// </summary>
    public static string NetDocuments_Workspace_Id { get; } = nameof(NetDocuments_Workspace_Id);

    /// <summary>
    /// An external cross-reference to the NetDocuments location of this correspondence
    /// </summary>
    public static string NetDocuments_Url { get; } = nameof(NetDocuments_Url);

    /// <summary>
    /// An external cross-reference number to the FenviRex objection id of this task
    /// </summary>
    public static string FenviRex_Id { get; } = nameof(FenviRex_Id);

    /// <summary>
    /// An external cross-reference number to the locaiton in FenviRex at which this object resides
    /// </summary>
    public static string FenviRex_Url { get; } = nameof(FenviRex_Url);

    /// <summary>
    /// An external cross-reference number to the Clio object id of this object
    /// </summary>
    public static string Clio_Id { get; } = nameof(Clio_Id);

    /// <summary>
    /// An external cross-reference number to the Tallerel id of this person or entity
    /// </summary>
    public static string Tallerel_Id { get; } = nameof(Tallerel_Id);

    /// <summary>
    /// Hair color for someone.
    /// </summary>
    public static string HairColor { get; } = nameof(HairColor);

    /// <summary>
    /// Eye color for someone.
    /// </summary>
    public static string EyeColor { get; } = nameof(EyeColor);

    /// <summary>
    /// Height for someone.
    /// </summary>
    public static string Height { get; } = nameof(Height);

    /// <summary>
    /// Weight for someone.
    /// </summary>
    public static string Weight { get; } = nameof(Weight);

    /// <summary>
    /// Pronouns to which the client pertains.
    /// they/them; she/her; he/him; ze/zir
    /// </summary>
    public static string Pronouns { get; } = nameof(Pronouns);

    /// <summary>
    /// Race to which a client pertains for purposes of demographic tracking.
    /// </summary>
    public static string Race { get; } = nameof(Race);

    /// <summary>
    /// Ethnicity to which a client pertains for purposes of demographic tracking.
    /// </summary>
    public static string Ethnicity { get; } = nameof(Ethnicity);

    /// <summary>
    /// Nationality to which a client pertains for purposes of demographic tracking.
    /// </summary>
    public static string Nationality { get; } = nameof(Nationality);

    /// <summary>
    /// United Kingdom Social Insurance number.
    /// </summary>
    public static string NationalInsuranceNumber { get; } = nameof(NationalInsuranceNumber);

    /// <summary>
    /// Religion to which a client pertains for purposes of demographic tracking.
    /// </summary>
    public static string Religion { get; } = nameof(Religion);

    /// <summary>
    /// Gender to which a client pertains for purposes of demographic tracking.
    /// </summary>
    public static string Gender { get; } = nameof(Gender);

    /// <summary>
    /// Generation of a person's name (such as Jr. or III).
    /// </summary>
    public static string Generation { get; } = nameof(Generation);

    /// <summary>
    /// Reason for which a matter was closed.
    /// </summary>
    public static string ClosedReason { get; } = nameof(ClosedReason);

    /// <summary>
    /// Sexual Orientation to which a client pertains for purposes of demographic tracking.
    /// </summary>
    public static string Orientation { get; } = nameof(Orientation);

    /// <summary>
    /// Status of immigration.
    /// </summary>
    public static string Immigration_Status { get; } = nameof(Immigration_Status);

    /// <summary>
    /// Native language of the person.
    /// </summary>
    public static string Language_Native { get; } = nameof(Language_Native);

    /// <summary>
    /// Other language the person speaks or understands.
    /// </summary>
    public static string Language_Other { get; } = nameof(Language_Other);

    /// <summary>
    /// Whether the person is in need of an interpreter.
    /// </summary>
    public static string Language_Interpreter_Required { get; } = nameof(Language_Interpreter_Required);

    /// <summary>
    /// Date the person was born.
    /// </summary>
    public static string Birth_Date { get; } = nameof(Birth_Date);

    /// <summary>
    /// Whether the birth date is approximate rather than precise.
    /// </summary>
    public static string Birth_Date_Approximate { get; } = nameof(Birth_Date_Approximate);

    /// <summary>
    /// Place (address or neighborhood) where the person was born.
    /// </summary>
    public static string Birth_Place { get; } = nameof(Birth_Place);

    /// <summary>
    /// City where the person was born.
    /// </summary>
    public static string Birth_City { get; } = nameof(Birth_City);

    /// <summary>
    /// Country where the person was born.
    /// </summary>
    public static string Birth_Country { get; } = nameof(Birth_Country);

    /// <summary>
    /// Region where the person was born.
    /// </summary>
    public static string Birth_Region { get; } = nameof(Birth_Region);

    /// <summary>
    /// Country where the person currently enjoys benefits or rights as a citizen.
    /// </summary>
    public static string Citizenship_Country { get; } = nameof(Citizenship_Country);

    /// <summary>
    /// Additional information related to the Birth_Citizenship that has
    /// bearing on the case.
    /// - Citizen
    /// - Naturalized or Derivative
    /// </summary>
    public static string Citizenship_Status { get; } = nameof(Citizenship_Status);

    /// <summary>
    /// Country where the person originated from (need not have birthed there).
    /// </summary>
    public static string Origin_Country { get; } = nameof(Origin_Country);

    /// <summary>
    /// Country where the person currently resides.
    /// </summary>
    public static string Residence_Country { get; } = nameof(Residence_Country);

    /// <summary>
    /// Additional information related to the living situation that has
    /// bearing on the case.
    /// - Legal Resident
    /// - Homeless
    /// - Permanent Resident
    /// - Itinerant Non-Resident
    /// </summary>
    public static string Residence_Situation { get; } = nameof(Residence_Situation);

    /// <summary>
    /// Whether this person is alive or estimated to have died.
    /// </summary>
    public static string Death_IsDeceased { get; } = nameof(Death_IsDeceased);

    /// <summary>
    /// Place (address or neighborhood) where the person died.
    /// </summary>
    public static string Death_Place { get; } = nameof(Death_Place);

    /// <summary>
    /// Date the person died.
    /// </summary>
    public static string Death_Date { get; } = nameof(Death_Date);

    /// <summary>
    /// Whether this person is tracked as having a disability.
    /// </summary>
    public static string Medical_IsDisabled { get; } = nameof(Medical_IsDisabled);

    /// <summary>
    /// Description of this person's disability, if any.
    /// </summary>
    public static string Medical_Disability_Type { get; } = nameof(Medical_Disability_Type);

    /// <summary>
    /// Type of service in the military lastly served.
    /// </summary>
    public static string Military_Service { get; } = nameof(Military_Service);

    /// <summary>
    /// Whether this client has any duration of military service.
    /// </summary>
    public static string Military_IsVeteran { get; } = nameof(Military_IsVeteran);

    /// <summary>
    /// Whether this client indicates abuse has occurred.
    /// </summary>
    public static string Abuse_IsVictim { get; } = nameof(Abuse_IsVictim);

    /// <summary>
    /// General employment information.
    /// </summary>
    public static string Occupation { get; } = nameof(Occupation);

    /// <summary>
    /// The disposition a legal-aid case closed with. This and the four below carry the field's
    /// display name (not their own), the name their values are filed under.
    /// </summary>
    public static string Legal_Problem_Code_Disposition_ { get; } = "Case Disposition";

    /// <summary>
    /// The type of a legal-aid case.
    /// </summary>
    public static string Legal_Problem_Code_Type_ { get; } = "Case Type";

    /// <summary>
    /// The category (grouping) of a legal-aid case's problem code.
    /// </summary>
    public static string Legal_Problem_Code_Group_ { get; } = "Legal Problem Category";

    /// <summary>
    /// The problem code of a legal-aid case.
    /// </summary>
    public static string Legal_Problem_Code_ { get; } = "Legal Problem Code";

    /// <summary>
    /// How a pro bono attorney is engaged on a case.
    /// </summary>
    public static string Probono_Engagement_Type_ { get; } = "Pro Bono Engagement Type";

    /// <summary>
    /// Whether the client waived a trial and took the other course.
    /// </summary>
    public static string Trial_Waiver { get; } = nameof(Trial_Waiver);

    /// <summary>
    /// How a matter stands or how it ended.
    /// </summary>
    public static string Matter_Status { get; } = nameof(Matter_Status);

    /// <summary>
    /// Whether the liability of a matter is seen as joint or as the other side's alone.
    /// </summary>
    public static string Liability_View { get; } = nameof(Liability_View);

    /// <summary>
    /// How ready the other side is to litigate.
    /// </summary>
    public static string Risk_Profile { get; } = nameof(Risk_Profile);

    /// <summary>
    /// The contingency rate of a matter that is no personal injury matter.
    /// </summary>
    public static string NonPI_Contingency_rate { get; } = nameof(NonPI_Contingency_rate);

    /// <summary>
    /// The most a matter can recover.
    /// </summary>
    public static string Maximum_Recovery { get; } = nameof(Maximum_Recovery);

    /// <summary>
    /// Whether, and how, an appeal of the judgment was considered.
    /// </summary>
    public static string Appeal_Considered { get; } = nameof(Appeal_Considered);

    /// <summary>
    /// The agent and the conveyancer of a matter, as roles of its participating users.
    /// </summary>
    public static string Agent { get; } = nameof(Agent);

    public static string Conveyancer { get; } = nameof(Conveyancer);

    /// <summary>
    /// A user assigned to a matter, as a role of its participating users.
    /// </summary>
    public static string Assigned { get; } = nameof(Assigned);

    /// <summary>
    /// The custom text slots of a contact, and its free custom text.
    /// </summary>
    public static string Custom_String1 { get; } = nameof(Custom_String1);
    public static string Custom_String2 { get; } = nameof(Custom_String2);
    public static string Custom_String3 { get; } = nameof(Custom_String3);
    public static string Custom_String4 { get; } = nameof(Custom_String4);
    public static string Custom_String5 { get; } = nameof(Custom_String5);
    public static string Custom_String6 { get; } = nameof(Custom_String6);
    public static string Custom_String7 { get; } = nameof(Custom_String7);
    public static string Custom_String8 { get; } = nameof(Custom_String8);
    public static string Custom_String9 { get; } = nameof(Custom_String9);
    public static string Custom_String10 { get; } = nameof(Custom_String10);
    public static string Custom_String11 { get; } = nameof(Custom_String11);
    public static string Custom_String12 { get; } = nameof(Custom_String12);
    public static string Custom_String13 { get; } = nameof(Custom_String13);
    public static string Custom_String14 { get; } = nameof(Custom_String14);
    public static string Custom_String15 { get; } = nameof(Custom_String15);
    public static string Custom_Text { get; } = nameof(Custom_Text);

    /// <summary>
    /// Where and when a person arrived in the country.
    /// </summary>
    public static string Arrival_City { get; } = nameof(Arrival_City);
    public static string Arrival_Region { get; } = nameof(Arrival_Region);
    public static string Arrival_Date { get; } = nameof(Arrival_Date);

    /// <summary>
    /// The races a person reports, each a flag.
    /// </summary>
    public static string Race_IsWhite { get; } = nameof(Race_IsWhite);
    public static string Race_IsAsian { get; } = nameof(Race_IsAsian);
    public static string Race_IsBlack { get; } = nameof(Race_IsBlack);
    public static string Race_IsIndian { get; } = nameof(Race_IsIndian);
    public static string Race_IsHawaiian { get; } = nameof(Race_IsHawaiian);

    /// <summary>
    /// The figures of an employer: its code, tax and industry numbers, kind of business, year
    /// established, staff and income.
    /// </summary>
    public static string Employer_Code { get; } = nameof(Employer_Code);
    public static string Employer_TaxNumber { get; } = nameof(Employer_TaxNumber);
    public static string Employer_Business_Type { get; } = nameof(Employer_Business_Type);
    public static string Employer_Naics_Number { get; } = nameof(Employer_Naics_Number);
    public static string Employer_Year_Established { get; } = nameof(Employer_Year_Established);
    public static string Employer_Employees_Total { get; } = nameof(Employer_Employees_Total);
    public static string Employer_Employees_USA { get; } = nameof(Employer_Employees_USA);
    public static string Employer_Income_Gross { get; } = nameof(Employer_Income_Gross);
    public static string Employer_Income_Net { get; } = nameof(Employer_Income_Net);

    /// <summary>
    /// The fields of a clinic's case: the adverse parties, its category and subcategory, the
    /// client's role, the clinic that the case came from, the client's income and its period, the
    /// case's disposition, and the matter that holds the journals.
    /// </summary>
    public static string Custom_AdverseParties { get; } = nameof(Custom_AdverseParties);
    public static string Custom_Category { get; } = nameof(Custom_Category);
    public static string Custom_CaseSubCategory { get; } = nameof(Custom_CaseSubCategory);
    public static string Custom_ClientRole { get; } = nameof(Custom_ClientRole);
    public static string Custom_Source { get; } = nameof(Custom_Source);
    public static string Custom_Income { get; } = nameof(Custom_Income);
    public static string Custom_IncomePeriod { get; } = nameof(Custom_IncomePeriod);
    public static string Custom_Disposition { get; } = nameof(Custom_Disposition);
    public static string JournalMatterId { get; } = nameof(JournalMatterId);

    /// <summary>
    /// The role of a co-counsel on a matter.
    /// </summary>
    public static string CoCounsel { get; } = nameof(CoCounsel);

    /// <summary>
    /// The fields of an immigration client: its identity and travel documents, immigration status,
    /// military service, assets, expenses and income, its employer's figures, and its ids in the
    /// other immigration case systems.
    /// </summary>
    public static string Abandoned_Permanent_Residence { get; } = nameof(Abandoned_Permanent_Residence);
    public static string Adopted { get; } = nameof(Adopted);
    public static string Advance_Parole_Expiry { get; } = nameof(Advance_Parole_Expiry);
    public static string Alien_Registration_Number { get; } = nameof(Alien_Registration_Number);
    public static string Army_Active_Duty_From_Date { get; } = nameof(Army_Active_Duty_From_Date);
    public static string Army_Active_Duty_To_Date { get; } = nameof(Army_Active_Duty_To_Date);
    public static string Army_Branch { get; } = nameof(Army_Branch);
    public static string Army_City_Of_Entry_On_Duty { get; } = nameof(Army_City_Of_Entry_On_Duty);
    public static string Army_Discharge_Type { get; } = nameof(Army_Discharge_Type);
    public static string Army_From_Date { get; } = nameof(Army_From_Date);
    public static string Army_Service_Number { get; } = nameof(Army_Service_Number);
    public static string Army_State_Of_Entry_On_Duty { get; } = nameof(Army_State_Of_Entry_On_Duty);
    public static string Army_To_Date { get; } = nameof(Army_To_Date);
    public static string Arrested_Or_Convicted_Of_Crime { get; } = nameof(Arrested_Or_Convicted_Of_Crime);
    public static string Assets_Automobiles { get; } = nameof(Assets_Automobiles);
    public static string Assets_Automobiles_Jointly_Owned_With_Their_Spouse { get; } = nameof(Assets_Automobiles_Jointly_Owned_With_Their_Spouse);
    public static string Assets_Cash { get; } = nameof(Assets_Cash);
    public static string Assets_Cash_Jointly_Owned_With_Their_Spouse { get; } = nameof(Assets_Cash_Jointly_Owned_With_Their_Spouse);
    public static string Assets_Checking_Or_Savings_At_Foreign_Banks { get; } = nameof(Assets_Checking_Or_Savings_At_Foreign_Banks);
    public static string Assets_Checking_Or_Savings_At_Foreign_Banks_Jointly_Owned_With_Their_Spouse { get; } = nameof(Assets_Checking_Or_Savings_At_Foreign_Banks_Jointly_Owned_With_Their_Spouse);
    public static string Assets_Checking_Or_Savings_At_Us_Banks { get; } = nameof(Assets_Checking_Or_Savings_At_Us_Banks);
    public static string Assets_Checking_Or_Savings_At_Us_Banks_Jointly_Owned_With_Their_Spouse { get; } = nameof(Assets_Checking_Or_Savings_At_Us_Banks_Jointly_Owned_With_Their_Spouse);
    public static string Assets_General { get; } = nameof(Assets_General);
    public static string Assets_General_Jointly_Owned_With_Their_Spouse { get; } = nameof(Assets_General_Jointly_Owned_With_Their_Spouse);
    public static string Assets_General_Type { get; } = nameof(Assets_General_Type);
    public static string Assets_General_Type_Jointly_Owned_With_Their_Spouse { get; } = nameof(Assets_General_Type_Jointly_Owned_With_Their_Spouse);
    public static string Assets_Life_Insurance_Cash_Surrender_Value { get; } = nameof(Assets_Life_Insurance_Cash_Surrender_Value);
    public static string Assets_Life_Insurance_Cash_Surrender_Value_Jointly_Owned_With_Their_Spouse { get; } = nameof(Assets_Life_Insurance_Cash_Surrender_Value_Jointly_Owned_With_Their_Spouse);
    public static string Assets_Life_Insurance_Sum { get; } = nameof(Assets_Life_Insurance_Sum);
    public static string Assets_Real_Estate { get; } = nameof(Assets_Real_Estate);
    public static string Assets_Real_Estate_Jointly_Owned_With_Their_Spouse { get; } = nameof(Assets_Real_Estate_Jointly_Owned_With_Their_Spouse);
    public static string Assets_Stocks_And_Bonds { get; } = nameof(Assets_Stocks_And_Bonds);
    public static string Assets_Stocks_And_Bonds_Jointly_Owned_With_Their_Spouse { get; } = nameof(Assets_Stocks_And_Bonds_Jointly_Owned_With_Their_Spouse);
    public static string Assets_Total_Value { get; } = nameof(Assets_Total_Value);
    public static string Beneficiary_Id { get; } = nameof(Beneficiary_Id);
    public static string Blind_Accommodation { get; } = nameof(Blind_Accommodation);
    public static string Border_Crossing_Card_Number { get; } = nameof(Border_Crossing_Card_Number);
    public static string Business_Type { get; } = nameof(Business_Type);
    public static string Certificate_Of_Citizenship_City_Of_Issuance { get; } = nameof(Certificate_Of_Citizenship_City_Of_Issuance);
    public static string Certificate_Of_Citizenship_Country_Of_Issuance { get; } = nameof(Certificate_Of_Citizenship_Country_Of_Issuance);
    public static string Certificate_Of_Citizenship_Date_Of_Issuance { get; } = nameof(Certificate_Of_Citizenship_Date_Of_Issuance);
    public static string Certificate_Of_Citizenship_Number { get; } = nameof(Certificate_Of_Citizenship_Number);
    public static string Certificate_Of_Citizenship_State_Of_Issuance { get; } = nameof(Certificate_Of_Citizenship_State_Of_Issuance);
    public static string Certificate_Of_Naturalization_City_Of_Issuance { get; } = nameof(Certificate_Of_Naturalization_City_Of_Issuance);
    public static string Certificate_Of_Naturalization_Country_Of_Issuance { get; } = nameof(Certificate_Of_Naturalization_Country_Of_Issuance);
    public static string Certificate_Of_Naturalization_Date_Of_Issuance { get; } = nameof(Certificate_Of_Naturalization_Date_Of_Issuance);
    public static string Certificate_Of_Naturalization_State_Of_Issuance { get; } = nameof(Certificate_Of_Naturalization_State_Of_Issuance);
    public static string CitizenshipAtBirth { get; } = nameof(CitizenshipAtBirth);
    public static string Citizenship_Acquired_Through { get; } = nameof(Citizenship_Acquired_Through);
    public static string City_Of_Birth { get; } = nameof(City_Of_Birth);
    public static string Company_Name_As_Listed_In_EVerify { get; } = nameof(Company_Name_As_Listed_In_EVerify);
    public static string Country_Of_Birth { get; } = nameof(Country_Of_Birth);
    public static string Country_of_Citizenship { get; } = nameof(Country_of_Citizenship);
    public static string Country_of_Domicile { get; } = nameof(Country_of_Domicile);
    public static string Current_Authorized_Stay_Expiry { get; } = nameof(Current_Authorized_Stay_Expiry);
    public static string Currently_In_The_Us { get; } = nameof(Currently_In_The_Us);
    public static string Currently_On_Active_Duty { get; } = nameof(Currently_On_Active_Duty);
    public static string Date_Of_Birth { get; } = nameof(Date_Of_Birth);
    public static string Date_Of_Death { get; } = nameof(Date_Of_Death);
    public static string Deaf_Accommodation { get; } = nameof(Deaf_Accommodation);
    public static string Deceased { get; } = nameof(Deceased);
    public static string Detained { get; } = nameof(Detained);
    public static string Disability { get; } = nameof(Disability);
    public static string EVerify_Identification_Number { get; } = nameof(EVerify_Identification_Number);
    public static string Efiling_Permanent_Residence_Class_Of_Admission { get; } = nameof(Efiling_Permanent_Residence_Class_Of_Admission);
    public static string Efiling_Us_Status { get; } = nameof(Efiling_Us_Status);
    public static string Employ_25_Or_Fewer_Full_Time_Us_Employees { get; } = nameof(Employ_25_Or_Fewer_Full_Time_Us_Employees);
    public static string Employment_Authorization_Document_Expiry { get; } = nameof(Employment_Authorization_Document_Expiry);
    public static string Employment_Authorization_Document_Number { get; } = nameof(Employment_Authorization_Document_Number);
    public static string Employment_Status { get; } = nameof(Employment_Status);
    public static string Eoir_Number { get; } = nameof(Eoir_Number);
    public static string Establishment_Date { get; } = nameof(Establishment_Date);
    public static string Establishment_Place { get; } = nameof(Establishment_Place);
    public static string Ever_Been_Issued_Alien_CrewMan_Visa { get; } = nameof(Ever_Been_Issued_Alien_CrewMan_Visa);
    public static string Ever_Been_Issued_Alien_Registration_Number { get; } = nameof(Ever_Been_Issued_Alien_Registration_Number);
    public static string Ever_Been_Issued_Social_Security_Number { get; } = nameof(Ever_Been_Issued_Social_Security_Number);
    public static string Ever_Been_Issued_Travel_Document { get; } = nameof(Ever_Been_Issued_Travel_Document);
    public static string Ever_Had_Tps { get; } = nameof(Ever_Had_Tps);
    public static string Ever_Visited_Us { get; } = nameof(Ever_Visited_Us);
    public static string Expenses_Debts { get; } = nameof(Expenses_Debts);
    public static string Expenses_Food { get; } = nameof(Expenses_Food);
    public static string Expenses_General { get; } = nameof(Expenses_General);
    public static string Expenses_Housing { get; } = nameof(Expenses_Housing);
    public static string Expenses_Medical { get; } = nameof(Expenses_Medical);
    public static string Expenses_Other { get; } = nameof(Expenses_Other);
    public static string Expenses_Transportation { get; } = nameof(Expenses_Transportation);
    public static string Expenses_Utilities { get; } = nameof(Expenses_Utilities);
    public static string Eye_Color { get; } = nameof(Eye_Color);
    public static string Federal_Employer_Identification_Number { get; } = nameof(Federal_Employer_Identification_Number);
    public static string Filed_Taxes_For_Last_Three_Years { get; } = nameof(Filed_Taxes_For_Last_Three_Years);
    public static string Fluent_In_English { get; } = nameof(Fluent_In_English);
    public static string Full_Time_Student { get; } = nameof(Full_Time_Student);
    public static string Gross_Annual_Income { get; } = nameof(Gross_Annual_Income);
    public static string Gross_Annual_Income_Year_Ending { get; } = nameof(Gross_Annual_Income_Year_Ending);
    public static string H1b_Dependant_Employer { get; } = nameof(H1b_Dependant_Employer);
    public static string Hair_Color { get; } = nameof(Hair_Color);
    public static string Has_Certificate_Of_Citizenship { get; } = nameof(Has_Certificate_Of_Citizenship);
    public static string Has_Certificate_Of_Naturalization { get; } = nameof(Has_Certificate_Of_Naturalization);
    public static string Has_Other_Citizenships { get; } = nameof(Has_Other_Citizenships);
    public static string Head_Of_Household { get; } = nameof(Head_Of_Household);
    public static string Height_Feet { get; } = nameof(Height_Feet);
    public static string Height_Inches { get; } = nameof(Height_Inches);
    public static string Hispanic_Or_Latino { get; } = nameof(Hispanic_Or_Latino);
    public static string Income_Other_Financial_Support { get; } = nameof(Income_Other_Financial_Support);
    public static string Income_Other_Income { get; } = nameof(Income_Other_Income);
    public static string Income_Salary { get; } = nameof(Income_Salary);
    public static string Individual_Taxpayer_Identification_Number { get; } = nameof(Individual_Taxpayer_Identification_Number);
    public static string InsZoom { get; } = nameof(InsZoom);
    public static string LaborCertificationDolCaseNumber { get; } = nameof(LaborCertificationDolCaseNumber);
    public static string Labor_Certification_Dol_Expiry_Date { get; } = nameof(Labor_Certification_Dol_Expiry_Date);
    public static string Labor_Certification_Dol_Filing_Date { get; } = nameof(Labor_Certification_Dol_Filing_Date);
    public static string Language { get; } = nameof(Language);
    public static string Last_Arrival_To_Us_As_Vessel_Or_AirCraft_Crew_Member { get; } = nameof(Last_Arrival_To_Us_As_Vessel_Or_AirCraft_Crew_Member);
    public static string Lca_Expiration_Date { get; } = nameof(Lca_Expiration_Date);
    public static string Liabilities_And_Debts { get; } = nameof(Liabilities_And_Debts);
    public static string Liabilities_Mortgage_Debt { get; } = nameof(Liabilities_Mortgage_Debt);
    public static string Liabilities_Mortgage_Debt_Jointly_Owned_With_Their_Spouse { get; } = nameof(Liabilities_Mortgage_Debt_Jointly_Owned_With_Their_Spouse);
    public static string Major_Field_Of_Study { get; } = nameof(Major_Field_Of_Study);
    public static string Marital_Status { get; } = nameof(Marital_Status);
    public static string Marital_Status_Other { get; } = nameof(Marital_Status_Other);
    public static string Most_Recently_Left_Country_Of_Origin { get; } = nameof(Most_Recently_Left_Country_Of_Origin);
    public static string Naics_Code { get; } = nameof(Naics_Code);
    public static string National_Identification_Number { get; } = nameof(National_Identification_Number);
    public static string Nature_Of_Organization { get; } = nameof(Nature_Of_Organization);
    public static string Net_Annual_Income { get; } = nameof(Net_Annual_Income);
    public static string Net_Annual_Income_Year_Ending { get; } = nameof(Net_Annual_Income_Year_Ending);
    public static string Net_Worth { get; } = nameof(Net_Worth);
    public static string NonImmigrantVisaIssueCountry { get; } = nameof(NonImmigrantVisaIssueCountry);
    public static string NonImmigrant_Visa_Classification { get; } = nameof(NonImmigrant_Visa_Classification);
    public static string NonImmigrant_Visa_Expiry_Date { get; } = nameof(NonImmigrant_Visa_Expiry_Date);
    public static string NonImmigrant_Visa_Issue_City { get; } = nameof(NonImmigrant_Visa_Issue_City);
    public static string NonImmigrant_Visa_Issue_Date { get; } = nameof(NonImmigrant_Visa_Issue_Date);
    public static string NonImmigrant_Visa_Number { get; } = nameof(NonImmigrant_Visa_Number);
    public static string Non_Profit_Or_Governmental_Research_Organization { get; } = nameof(Non_Profit_Or_Governmental_Research_Organization);
    public static string Number_Of_Employees_Abroad { get; } = nameof(Number_Of_Employees_Abroad);
    public static string Number_Of_Employees_In_Executive_And_Managerial_Positions { get; } = nameof(Number_Of_Employees_In_Executive_And_Managerial_Positions);
    public static string Number_Of_FullTime_Us_Employees { get; } = nameof(Number_Of_FullTime_Us_Employees);
    public static string Number_Of_Other_Dependents { get; } = nameof(Number_Of_Other_Dependents);
    public static string Number_Of_PartTime_Us_Employees { get; } = nameof(Number_Of_PartTime_Us_Employees);
    public static string Number_Of_Positions_In_Us_That_Require_Special_Qualifications { get; } = nameof(Number_Of_Positions_In_Us_That_Require_Special_Qualifications);
    public static string On_Daca { get; } = nameof(On_Daca);
    public static string OtherPassportOrTravelDocumentNumber { get; } = nameof(OtherPassportOrTravelDocumentNumber);
    public static string Other_Accommodation { get; } = nameof(Other_Accommodation);
    public static string Other_Citizenships { get; } = nameof(Other_Citizenships);
    public static string Other_Fluent_Languages { get; } = nameof(Other_Fluent_Languages);
    public static string Parents_Were_Married_At_Time_Of_Birth { get; } = nameof(Parents_Were_Married_At_Time_Of_Birth);
    public static string Parents_Were_Married_Before_Eighteenth_Birthday { get; } = nameof(Parents_Were_Married_Before_Eighteenth_Birthday);
    public static string Passport_Book_Number { get; } = nameof(Passport_Book_Number);
    public static string Passport_Or_Travel_Document_City_Where_Issued { get; } = nameof(Passport_Or_Travel_Document_City_Where_Issued);
    public static string Passport_Or_Travel_Document_Country { get; } = nameof(Passport_Or_Travel_Document_Country);
    public static string Passport_Or_Travel_Document_Country_Where_Issued { get; } = nameof(Passport_Or_Travel_Document_Country_Where_Issued);
    public static string Passport_Or_Travel_Document_Expiry { get; } = nameof(Passport_Or_Travel_Document_Expiry);
    public static string Passport_Or_Travel_Document_Expiry_Format { get; } = nameof(Passport_Or_Travel_Document_Expiry_Format);
    public static string Passport_Or_Travel_Document_Issue_Date { get; } = nameof(Passport_Or_Travel_Document_Issue_Date);
    public static string Passport_Or_Travel_Document_State_Where_Issued { get; } = nameof(Passport_Or_Travel_Document_State_Where_Issued);
    public static string Passport_Or_Travel_Document_Type { get; } = nameof(Passport_Or_Travel_Document_Type);
    public static string Percentage_Of_Employees_In_NonImmigrant_Status { get; } = nameof(Percentage_Of_Employees_In_NonImmigrant_Status);
    public static string PermanentResidentGainedThroughMarriage { get; } = nameof(PermanentResidentGainedThroughMarriage);
    public static string Permanent_Residence_City_Of_Admission { get; } = nameof(Permanent_Residence_City_Of_Admission);
    public static string Permanent_Residence_Class_Of_Admission { get; } = nameof(Permanent_Residence_Class_Of_Admission);
    public static string Permanent_Residence_Date_Of_Admission { get; } = nameof(Permanent_Residence_Date_Of_Admission);
    public static string Permanent_Residence_Gained_Through_Adjustment_Of_Status { get; } = nameof(Permanent_Residence_Gained_Through_Adjustment_Of_Status);
    public static string Permanent_Residence_State_Of_Admission { get; } = nameof(Permanent_Residence_State_Of_Admission);
    public static string Petition_Expiration_Date { get; } = nameof(Petition_Expiration_Date);
    public static string Prior_Travel_Document_Date_Issued { get; } = nameof(Prior_Travel_Document_Date_Issued);
    public static string Prior_Travel_Document_Disposition { get; } = nameof(Prior_Travel_Document_Disposition);
    public static string Receiving_Unemployment_Benefits { get; } = nameof(Receiving_Unemployment_Benefits);
    public static string Relationship_To_The_Applicant { get; } = nameof(Relationship_To_The_Applicant);
    public static string Retired_Since { get; } = nameof(Retired_Since);
    public static string Same_Physical_And_Mailing_Address { get; } = nameof(Same_Physical_And_Mailing_Address);
    public static string Seeking_Refuge_From_Country { get; } = nameof(Seeking_Refuge_From_Country);
    public static string Served_In_Army { get; } = nameof(Served_In_Army);
    public static string Serving_In_Army_Or_CoastGuard { get; } = nameof(Serving_In_Army_Or_CoastGuard);
    public static string Sevis_Number { get; } = nameof(Sevis_Number);
    public static string State_Department_Personal_Identification_Number { get; } = nameof(State_Department_Personal_Identification_Number);
    public static string State_Of_Birth { get; } = nameof(State_Of_Birth);
    public static string Telecode_First_Name { get; } = nameof(Telecode_First_Name);
    public static string Telecode_Last_Name { get; } = nameof(Telecode_Last_Name);
    public static string Title { get; } = nameof(Title);
    public static string Tps_Currently { get; } = nameof(Tps_Currently);
    public static string Tps_Date_From { get; } = nameof(Tps_Date_From);
    public static string Tps_Date_To { get; } = nameof(Tps_Date_To);
    public static string Tps_Dates_Unknown { get; } = nameof(Tps_Dates_Unknown);
    public static string Tps_Still_Valid { get; } = nameof(Tps_Still_Valid);
    public static string Travel_Document_Number { get; } = nameof(Travel_Document_Number);
    public static string Type_Of_School { get; } = nameof(Type_Of_School);
    public static string Understands_English { get; } = nameof(Understands_English);
    public static string Unemployed_Since { get; } = nameof(Unemployed_Since);
    public static string Us_Resident_Since { get; } = nameof(Us_Resident_Since);
    public static string Us_Status { get; } = nameof(Us_Status);
    public static string Us_Status_Description { get; } = nameof(Us_Status_Description);
    public static string Us_Status_Expiry_Date { get; } = nameof(Us_Status_Expiry_Date);
    public static string Us_Status_Gained_Through_Adoption { get; } = nameof(Us_Status_Gained_Through_Adoption);
    public static string Us_Status_Other { get; } = nameof(Us_Status_Other);
    public static string Us_Status_Start_Date { get; } = nameof(Us_Status_Start_Date);
    public static string UscisEligibilityAccountNumber { get; } = nameof(UscisEligibilityAccountNumber);
    public static string Used_Other_Emails { get; } = nameof(Used_Other_Emails);
    public static string Used_Other_Phone_Numbers { get; } = nameof(Used_Other_Phone_Numbers);
    public static string Vmax { get; } = nameof(Vmax);
    public static string Weight_Hundreds { get; } = nameof(Weight_Hundreds);
    public static string Weight_Ones { get; } = nameof(Weight_Ones);
    public static string Weight_Tens { get; } = nameof(Weight_Tens);
    public static string Willful_Violator { get; } = nameof(Willful_Violator);
    public static string ZenleVik { get; } = nameof(ZenleVik);

#pragma warning restore IDE1006 // Naming Styles
#pragma warning restore RCS1016 // Naming Styles
}
