/*
 * Holds two fixed sets of identifiers. SyncDataType is a data-contract enum that labels kinds of
 * synchronised data with stable integer values and wire names. TableDefinition is a static class
 * of string constants that name tables by numeric text. The two share no state, and neither has
 * any methods, so code that depends on them relies only on the values staying as they are. Their
 * numbering schemes are separate: SyncDataType.Person is 5 while TableDefinition.Person is "-11",
 * so a value from one must never be used as a key in the other.
 */
using System.Runtime.Serialization;

namespace UniversalMigrator.Connectivity.LeapDesktop;

/// <summary>
/// Members are serialised by name under this contract namespace, so renaming a member changes what
/// is sent over the wire, and the explicit numbers keep stored or transmitted integer values
/// stable; new kinds should be appended with the next number rather than inserted.
/// </summary>
[DataContract(Namespace = "http://officeexpress.leap.com.au/data")]
public enum SyncDataType
{
    /// <summary>
    /// Zero is the default for an unset value, so a record whose type was never assigned reads as
    /// Unknown rather than as Matter.
    /// </summary>
    [EnumMember]
    Unknown = 0,
    /// <summary>
    /// Matter is 1 here and TableDefinition.Matters is also "1", but one is an integer enum value
    /// and the other a string table identifier, so the equal digits do not make them
    /// interchangeable.
    /// </summary>
    [EnumMember]
    Matter = 1,
    [EnumMember]
    MatterPackage = 2,
    /// <summary>
    /// Card is 3 here, but TableDefinition.Card is "2" and "3" there is Client, so turning this
    /// enum value into text would select the wrong table.
    /// </summary>
    [EnumMember]
    Card = 3,
    [EnumMember]
    CardPackage = 4,
    [EnumMember]
    Person = 5,
    [EnumMember]
    PersonPackage = 6,
    [EnumMember]
    Document = 7,
    /// <summary>
    /// Singular and plural members such as Container and Containers, or MatterType and MatterTypes,
    /// are separate values with separate wire names, so a check for one does not match a payload
    /// labelled with the other.
    /// </summary>
    [EnumMember]
    Container = 8,
    [EnumMember]
    Containers = 9,
    [EnumMember]
    Precedent = 10,
    [EnumMember]
    Table = 11,
    [EnumMember]
    Field = 12,
    [EnumMember]
    Calculation = 13,
    [EnumMember]
    MatterType = 14,
    [EnumMember]
    MatterTypes = 15,
    [EnumMember]
    MatterCategories = 16,
    [EnumMember]
    PrecedentProfile = 17,
    [EnumMember]
    PrecedentProfiles = 18,
    [EnumMember]
    CustomPrecedent = 19,
    [EnumMember]
    CustomPrecedents = 20,
    [EnumMember]
    CustomPrecedentList = 21,
    [EnumMember]
    Precedents = 22,
    [EnumMember]
    Search = 23,
    [EnumMember]
    Searches = 24,
    [EnumMember]
    DocumentHistory = 25,
    [EnumMember]
    FirmPrecedentVersions = 26,
    [EnumMember]
    ListEntry = 27,
    /// <summary>
    /// Members 28 through 41 all end in Update and form an unbroken numeric run. A range test such
    /// as value &gt;= 28 &amp;&amp; value &lt;= 41 covers them today but would miss any update kind
    /// appended later at the end.
    /// </summary>
    [EnumMember]
    SuburbsUpdate = 28,
    [EnumMember]
    ListUpdate = 29,
    [EnumMember]
    MatterCategoryUpdate = 30,
    [EnumMember]
    TableLayoutListUpdate = 31,
    [EnumMember]
    MatterTypeUpdate = 32,
    [EnumMember]
    PrecedentListUpdate = 33,
    [EnumMember]
    PrecedentProfileUpdate = 34,
    [EnumMember]
    TableListUpdate = 35,
    [EnumMember]
    SearchMenuUpdate = 36,
    [EnumMember]
    PelvatoUpdate = 37,
    [EnumMember]
    FirmInfoUpdate = 38,
    [EnumMember]
    StaffInfoUpdate = 39,
    [EnumMember]
    SearchMappingUpdate = 40,
    [EnumMember]
    SearchDefaultLocationUpdate = 41,
    [EnumMember]
    AppVersion = 42,
    [EnumMember]
    CustomPrecedentChangeHistory = 43,
    [EnumMember]
    PrecedentChangeHistoryList = 44,
    [EnumMember]
    MatterCardPersonLists = 45,
    [EnumMember]
    BaseData = 46,
    [EnumMember]
    SystemData = 47,
    [EnumMember]
    UserData = 48,
    [EnumMember]
    UserDataList = 49,
    [EnumMember]
    AdminData = 50,
    [EnumMember]
    StandardContainers = 51,
    [EnumMember]
    StandardTables = 52,
    /// <summary>
    /// Enum members are reached only through the type name, as SyncDataType.Task, so this member
    /// does not clash with System.Threading.Tasks.Task.
    /// </summary>
    [EnumMember]
    Task = 53,
    [EnumMember]
    DefinedTaskList = 54,
    [EnumMember]
    Timesheet = 55,
    [EnumMember]
    WordTemplate = 56,
    [EnumMember]
    WordTemplateVersionList = 57,
    [EnumMember]
    MatterFolder = 58,
    [EnumMember]
    LocalPrecedentChange = 59,
    [EnumMember]
    LocalPrecedentChanges = 60,
    [EnumMember]
    DocsConversion = 61,
    [EnumMember]
    Appointment = 62,
    [EnumMember]
    RecurringMatter = 63,
    [EnumMember]
    Mailing = 64,
    [EnumMember]
    BillingDescription = 65,
    [EnumMember]
    SpecialFees = 66,
    [EnumMember]
    MatterDocList = 67,
    /// <summary>
    /// MatterCardPersonListDelta (68) is its own kind, apart from MatterCardPersonLists (45), so
    /// handling for one is not applied to the other by any shared value.
    /// </summary>
    [EnumMember]
    MatterCardPersonListDelta = 68,
    [EnumMember]
    ReportingGroupList = 69,
    [EnumMember]
    BillingCategoryList = 70,
    [EnumMember]
    AccPreferences = 71,
    [EnumMember]
    Options = 72,
    /// <summary>
    /// Values run without gaps from 0 to 73, so Enum.IsDefined is false for any integer outside
    /// that range. For example, 74 cast to SyncDataType is not a member and has no member name for
    /// the data-contract serializer to write.
    /// </summary>
    [EnumMember]
    Activity = 73,
}

/// <summary>
/// Table identifiers are kept as strings, not integers, so they compare directly with the
/// identifiers carried in synchronised data; comparisons are ordinal text matches, so "1" and "01"
/// are different tables.
/// </summary>
public static class TableDefinition
{
    #region Special Tables

    /// <summary>
    /// Negative identifiers mark special tables, which are kept apart from the positive identifiers
    /// of matter and card tables.
    /// </summary>
    public const string CriticalDate = "-24";
    /// <summary>
    /// Declaration order is not numeric order: -21, -23 and -22 appear in that sequence, so code
    /// must not assume neighbouring constants are sorted or differ by one.
    /// </summary>
    public const string LeapClasses = "-21";
    public const string LeapClassesJs = "-23";
    public const string LegalRates = "-22";
    public const string LeapUtilities = "-20";
    /// <summary>
    /// The special identifiers skip -2, -4 to -9, and -17 to -19; none of those values is defined
    /// here.
    /// </summary>
    public const string Branch = "-16";
    public const string Staff = "-15";
    public const string WebAddress = "-14";
    public const string CardTrustee = "-13";
    public const string PhoneNumber = "-12";
    public const string Person = "-11";
    public const string Address = "-10";
    /// <summary>
    /// Because these are const strings, they can be used directly as case labels in a switch over a
    /// table identifier string.
    /// </summary>
    public const string DefaultFile = "-3";
    /// <summary>
    /// Minus one is reserved for a placeholder table and should not be matched against real
    /// records.
    /// </summary>
    public const string DummyTable = "-1";

    #endregion

    /// <summary>
    /// Matters and Card are the two base tables; the card types listed after them are themselves
    /// table identifiers in the same numbering.
    /// </summary>
    public const string Matters = "1";
    /// <summary>
    /// Because identifiers are strings, an ordinal sort puts "114" before "2" and "-1" before
    /// "-10". Parse them with int.Parse when numeric order is needed; it accepts the leading minus
    /// of the special tables.
    /// </summary>
    public const string Card = "2";

    #region CardTypes

    /// <summary>
    /// The numbering has gaps, so a missing number is not a table defined here and must not be
    /// inferred from its neighbours.
    /// </summary>
    public const string Client = "3";
    public const string OtherSidesSolicitor = "4";
    public const string Agent = "5";
    public const string Property = "6";
    public const string OtherSide = "7";
    public const string IncomingMortgage = "11";
    public const string IncomingMtgeeSolicitor = "12";
    public const string DischMortgagee = "13";
    /// <summary>
    /// Agent roles are distinct tables: Agent is "5", SellingAgent "15", ListingAgent "16",
    /// ManagingAgent "50" and LettingAgent "74". Matching on one does not cover the others.
    /// </summary>
    public const string SellingAgent = "15";
    public const string ListingAgent = "16";
    public const string ConveyancingDetails = "19";
    public const string GovernmentDepartment = "21";
    public const string DischMtgeesSolicitor = "22";
    public const string LeaseDetails = "27";
    public const string ShoppingCentre = "32";
    public const string Outgoings = "33";
    public const string Guarantor = "42";
    public const string MortgageDetails = "46";
    public const string ManagingAgent = "50";
    public const string Tenant = "71";
    public const string StrataPlanSecretary = "72";
    public const string LettingAgent = "74";
    public const string Rent = "76";
    public const string Business = "80";
    public const string LeaseBusiness = "81";
    public const string InventoryItem = "83";
    public const string ContinuingAgreement = "84";
    public const string CostsCalculation = "89";
    public const string OptionToRenew = "90";
    public const string FirmDetails = "109";
    public const string Surveyors = "111";

    #endregion

    /// <summary>
    /// Identifiers from here on continue the same numbering; values are unique across this class,
    /// so each constant maps to exactly one table.
    /// </summary>
    public const string DebtDetails = "114";
    public const string Invoice = "115";
    public const string Payments = "116";
    public const string Court = "117";
    public const string ProcessServer = "118";
    public const string GuarantorOfDebt = "119";
    public const string ImportantDates = "120";
    public const string Garnishee = "121";
    public const string Tutor = "122";
    public const string OwnersCorp = "123";
    public const string Council = "124";
    public const string PhoneCalls = "125";
    public const string ChequeDetails = "127";
    public const string Barrister = "130";
    public const string Assignee = "135";
    public const string AssigneesSolicitor = "136";
    public const string Deceased = "137";
    public const string Executor = "138";
    public const string DeceasedsAccountant = "139";
    public const string EstateDetails = "140";
    public const string BankBuildingSociety = "141";
    public const string Company = "142";
    public const string InsuranceCompany = "144";
    public const string DefendantsEmployer = "145";
    public const string MedicalFund = "146";
    public const string VendorsCostSheet = "147";
    public const string Witness = "149";
    public const string Beneficiary = "150";
    /// <summary>
    /// Mortgagor "151" and Mortgagee "152" are different tables from MortgagorChargor "289" and
    /// MortgageeChargee "290" further down, so a lookup on one does not find records filed under
    /// the other.
    /// </summary>
    public const string Mortgagor = "151";
    public const string Mortgagee = "152";
    public const string GuarantorsSolicitor = "153";
    public const string MortgagorsSolicitor = "154";
    public const string MortgageesSolicitor = "155";
    public const string Administrator = "156";
    public const string Liability = "157";
    /// <summary>
    /// Trustee roles are spread across many identifiers, including OldTrustee "203", NewTrustee
    /// "285" and SubstituteTrustee "305", so a check against Trustee alone matches none of them.
    /// </summary>
    public const string Trustee = "158";
    public const string BankruptcyDetails = "159";
    public const string Attorney = "161";
    public const string Creditor = "162";
    public const string CreditorsSolicitor = "163";
    public const string Debtor = "164";
    public const string DebtorsSolicitor = "165";
    public const string TrusteesSolicitor = "166";
    public const string ExecutorNamedInWill = "167";
    public const string OriginallyGrantedTo = "168";
    public const string OriginalCourt = "169";
    public const string AffectedPerson = "170";
    public const string Caveator = "172";
    public const string Employee = "173";
    public const string LoanDetails = "174";
    public const string Guardianship = "176";
    public const string AccidentIncidentDetails = "177";
    public const string Hospital = "179";
    public const string WorkersCompInsurer = "180";
    public const string PoliceStation = "184";
    public const string WFurtherSubTrustee = "185";
    public const string Physiotherapist = "186";
    public const string Injuries = "188";
    public const string Disabilities = "189";
    public const string Respondent = "191";
    public const string RespondentsSolicitor = "192";
    public const string OtherSidesInsurer = "193";
    public const string Doctor = "194";
    public const string Dependant = "196";
    public const string EmployersSinceAccident = "197";
    public const string TrustDetails = "198";
    public const string Settlor = "199";
    public const string FoundationUnitHolders = "200";
    public const string ShareDetails = "201";
    public const string DiscretionaryDetails = "202";
    public const string OldTrustee = "203";
    public const string FirstChargee = "204";
    public const string SecondChargee = "205";
    public const string Chargor = "206";
    public const string ChargeDetails = "207";
    /// <summary>
    /// DeceasedPerson "208" is a different table from Deceased "137", despite the similar name.
    /// </summary>
    public const string DeceasedPerson = "208";
    public const string ProposedCompany = "210";
    public const string ShareCapital = "211";
    public const string Subscriber = "212";
    public const string Officeholders = "213";
    public const string AustBody = "214";
    public const string ForeignCompany = "215";
    public const string LocalAgents = "216";
    /// <summary>
    /// Chargee "218" is separate from FirstChargee "204", SecondChargee "205" and MortgageeChargee
    /// "290"; each needs its own comparison.
    /// </summary>
    public const string Chargee = "218";
    public const string RedemptionDetails = "220";
    public const string Child = "221";
    public const string Defendant = "222";
    public const string Spouse = "224";
    public const string SpousesSolicitor = "225";
    public const string MarriageDefactoSeparation = "226";
    public const string OtherParties = "227";
    public const string Corporation = "229";
    public const string Vendor = "231";
    public const string VendorsSolicitor = "232";
    public const string Purchaser = "233";
    public const string Plaintiff = "234";
    public const string DefendantsSolicitor = "235";
    public const string DefendantsInsurer = "236";
    public const string Applicant = "237";
    public const string RespondentsInsurer = "238";
    public const string PurchasersSolicitor = "239";
    /// <summary>
    /// Husband "240" and Wife "241" are followed by their solicitor tables "242" and "243", but
    /// this is not a rule. MothersSolicitor is "255" for Mother "252", and FathersSolicitor is
    /// "254" for Father "253", so a solicitor table cannot be computed from a party's identifier.
    /// </summary>
    public const string Husband = "240";
    public const string Wife = "241";
    public const string HusbandsSolicitor = "242";
    public const string WifesSolicitor = "243";
    public const string Lessee = "244";
    public const string LesseesSolicitor = "245";
    public const string Lessor = "246";
    public const string LessorsSolicitor = "247";
    public const string Mother = "252";
    public const string Father = "253";
    public const string FathersSolicitor = "254";
    public const string MothersSolicitor = "255";
    public const string CounsellorsDetails = "256";
    public const string SettlementDetailsWc = "261";
    public const string WorkersCompDates = "262";
    public const string PlaintiffsSolicitor = "263";
    public const string ApplicantsSolicitor = "264";
    public const string DefendantsWcInsurer = "266";
    public const string FinancialStatement = "267";
    public const string AdInformation = "268";
    public const string DeceasedsEmployer = "269";
    public const string CostsDisbursements = "270";
    /// <summary>
    /// This differs from the special LegalRates table, which has a negative identifier, so the two
    /// must not be interchanged.
    /// </summary>
    public const string LegalRatesNsw = "272";
    public const string Assignor = "273";
    public const string AssignorsSolicitor = "274";
    public const string NamedBeneficiary = "279";
    public const string Appointor = "280";
    public const string PresentAtMeeting = "282";
    public const string AppointedChairman = "283";
    public const string NewTrustee = "285";
    public const string IncomingCovenantor = "286";
    public const string OutgoingCovenantor = "287";
    public const string Sublessee = "288";
    public const string MortgagorChargor = "289";
    public const string MortgageeChargee = "290";
    public const string Nominee = "292";
    public const string Mediator = "293";
    public const string PaymentSinceJudgment = "296";
    public const string WifesSubstituteTrustee = "297";
    public const string GuardianOfMinors = "298";
    public const string HusbandsBeneficiary = "299";
    public const string HusbandsSubTrustee = "301";
    public const string HFurtherSubTrustee = "302";
    public const string SubstituteTrustee = "305";
    public const string HusbandsAttorney = "307";
    public const string WifesAttorney = "308";
    public const string ThirdParty = "311";
    public const string LocalCourtDetails = "312";
    public const string IndustrialRegistry = "318";
    /// <summary>
    /// Auditor "319" is the highest identifier here. Const string values are copied into each
    /// assembly that reads them when it is compiled, so a change to any value here reaches other
    /// assemblies only after they are rebuilt.
    /// </summary>
    public const string Auditor = "319";
}
