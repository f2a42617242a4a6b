/*
 * Holds one contact's data as read from JSON with System.Text.Json, as an internal record of
 * init-only string properties that derives from JsonRecord. Every value stays a raw string,
 * whether it holds a date, count, money amount, country id or yes/no answer. The type does no
 * parsing, validation or conversion, so whatever reads these properties decides how to interpret
 * them. Being a record, instances compare by value across all these properties plus whatever
 * JsonRecord contributes. A with-expression yields a changed copy rather than mutating the
 * original.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Extract.Docketwise.Legacy
{
    //This class contains all the fields: Abandoned_Permanent_Residence, Adopted, Advance_Parole_Expiry, Alien_Registration_Number, Army_Active_Duty_From_Date, Army_Active_Duty_To_Date, Army_Branch, Army_City_Of_Entry_On_Duty, Army_Discharge_Type, Army_From_Date, Army_Service_Number, Army_State_Of_Entry_On_Duty, Army_To_Date, Arrested_Or_Convicted_Of_Crime, Assets_Automobiles, Assets_Automobiles_Jointly_Owned_With_Their_Spouse, Assets_Cash, Assets_Cash_Jointly_Owned_With_Their_Spouse, Assets_Checking_Or_Savings_At_Foreign_Banks, Assets_Checking_Or_Savings_At_Foreign_Banks_Jointly_Owned_With_Their_Spouse, Assets_Checking_Or_Savings_At_Us_Banks, Assets_Checking_Or_Savings_At_Us_Banks_Jointly_Owned_With_Their_Spouse, Assets_General, Assets_General_Jointly_Owned_With_Their_Spouse, Assets_General_Type, Assets_General_Type_Jointly_Owned_With_Their_Spouse, Assets_Life_Insurance_Cash_Surrender_Value, Assets_Life_Insurance_Cash_Surrender_Value_Jointly_Owned_With_Their_Spouse, Assets_Life_Insurance_Sum, Assets_Real_Estate, Assets_Real_Estate_Jointly_Owned_With_Their_Spouse, Assets_Stocks_And_Bonds, Assets_Stocks_And_Bonds_Jointly_Owned_With_Their_Spouse, Assets_Total_Value, Beneficiary_Id, Blind_Accommodation, Border_Crossing_Card_Number, Business_Type, Certificate_Of_Citizenship_City_Of_Issuance, Certificate_Of_Citizenship_Country_Of_Issuance_Id, Certificate_Of_Citizenship_Date_Of_Issuance, Certificate_Of_Citizenship_Number, Certificate_Of_Citizenship_State_Of_Issuance, Certificate_Of_Naturalization_City_Of_Issuance, Certificate_Of_Naturalization_Country_Of_Issuance_Id, Certificate_Of_Naturalization_Date_Of_Issuance, Certificate_Of_Naturalization_Number, Certificate_Of_Naturalization_State_Of_Issuance, Citizenship_Acquired_Through, Citizenship_At_Birth_Id, City_Of_Birth, Company_Name_As_Listed_In_EVerify, Country_Of_Birth_Id, Country_Of_Citizenship_Id, Country_Of_Domicile_Id, Currently_In_The_Us, Currently_On_Active_Duty, Current_Authorized_Stay_Expiry, Date_Of_Birth, Date_Of_Birth_Format, Date_Of_Death, Deaf_Accommodation, Deceased, Detained, Disability, Efiling_Permanent_Residence_Class_Of_Admission, Efiling_Us_Status, Employ_25_Or_Fewer_Full_Time_Us_Employees, Employment_Authorization_Document_Expiry, Employment_Authorization_Document_Number, Employment_Status, Eoir_Number, Establishment_Date, Establishment_Date_Format, Establishment_Place, Ever_Been_Issued_Alien_CrewMan_Visa, Ever_Been_Issued_Alien_Registration_Number, Ever_Been_Issued_Social_Security_Number, Ever_Been_Issued_Travel_Document, Ever_Had_Tps, Ever_Visited_Us, EVerify_Identification_Number, Expenses_Debts, Expenses_Food, Expenses_General, Expenses_Housing, Expenses_Medical, Expenses_Other, Expenses_Transportation, Expenses_Utilities, Eye_Color, Federal_Employer_Identification_Number, Filed_Taxes_For_Last_Three_Years, Fluent_In_English, Full_Time_Student, Gender, Gross_Annual_Income, Gross_Annual_Income_Year_Ending, H1b_Dependant_Employer, Hair_Color, Has_Certificate_Of_Citizenship, Has_Certificate_Of_Naturalization, Has_Other_Citizenships, Head_Of_Household, Height_Feet, Height_Inches, Hispanic_Or_Latino, Highest_Level_Of_Education, Income_Other_Financial_Support, Income_Other_Income, Income_Salary, Individual_Taxpayer_Identification_Number, Labor_Certification_Dol_Expiry_Date, Labor_Certification_Dol_Case_Number, Labor_Certification_Dol_Filing_Date, Language, Last_Arrival_To_Us_As_Vessel_Or_AirCraft_Crew_Member, Lca_Expiration_Date, Liabilities_And_Debts, Liabilities_Mortgage_Debt, Liabilities_Mortgage_Debt_Jointly_Owned_With_Their_Spouse, Major_Field_Of_Study, Marital_Status, Marital_Status_Other, Most_Recently_Left_Country_Of_Origin, Naics_Code, National_Identification_Number, Native_Language, Nature_Of_Organization, Net_Annual_Income, Net_Annual_Income_Year_Ending, Net_Worth, Non_Profit_Or_Governmental_Research_Organization, NonImmigrant_Visa_Classification, NonImmigrant_Visa_Expiry_Date, NonImmigrant_Visa_Issue_City, NonImmigrant_Visa_Issue_Country_Id, NonImmigrant_Visa_Issue_Date, NonImmigrant_Visa_Number, Number_Of_Employees_Abroad, Number_Of_Employees_In_Executive_And_Managerial_Positions, Number_Of_FullTime_Us_Employees, Number_Of_Other_Dependents, Number_Of_PartTime_Us_Employees, Number_Of_Positions_In_Us_That_Require_Special_Qualifications, Occupation, On_Daca, Other_Accommodation, Other_Citizenships, Other_Passport_Or_Travel_Document_Number, Other_Fluent_Languages, Parents_Were_Married_At_Time_Of_Birth, Parents_Were_Married_Before_Eighteenth_Birthday, Passport_Book_Number, Passport_Number, Passport_Or_Travel_Document_City_Where_Issued, Passport_Or_Travel_Document_Country_Id, Passport_Or_Travel_Document_Country_Where_Issued, Passport_Or_Travel_Document_Expiry, Passport_Or_Travel_Document_Expiry_Format, Passport_Or_Travel_Document_Issue_Date, Passport_Or_Travel_Document_State_Where_Issued, Passport_Or_Travel_Document_Type, Percentage_Of_Employees_In_NonImmigrant_Status, Permanent_Residence_City_Of_Admission, Permanent_Residence_Class_Of_Admission, Permanent_Residence_Date_Of_Admission, Permanent_Residence_Gained_Through_Adjustment_Of_Status, Permanent_Residence_State_Of_Admission, Permanent_Resident_Gained_Through_Marriage, Petition_Expiration_Date, Prior_Travel_Document_Date_Issued, Prior_Travel_Document_Disposition, Receiving_Unemployment_Benefits, Relationship_To_The_Applicant, Religion, Retired_Since, Same_Physical_And_Mailing_Address, Seeking_Refuge_From_Country_Id, Served_In_Army, Serving_In_Army_Or_CoastGuard, Sevis_Number, State_Department_Personal_Identification_Number, State_Of_Birth, Telecode_First_Name, Telecode_Last_Name, Tps_Currently, Tps_Date_From, Tps_Date_To, Tps_Dates_Unknown, Tps_Still_Valid, Title, Travel_Document_Number, Type_Of_School, Understands_English, Unemployed_Since, Unemployed_Since_Format, Us_Resident_Since, Us_Status, Us_Status_Description, Us_Status_Expiry_Date, Us_Status_Expiry_Date_Format, Us_Status_Gained_Through_Adoption, Us_Status_Other, Us_Status_Start_Date, Us_Status_Start_Date_Format, Uscis_Elis_Account_Number, Used_Other_Emails, Used_Other_Phone_Numbers, Vmax, Website, Weight_Hundreds, Weight_Ones, Weight_Tens, Willful_Violator
    record ContactDataJson : JsonRecord
    {
        /// <summary>
        /// Like every property below, this one is init-only: the deserializer or an object
        /// initializer sets it once, and later changes need a with-expression. A key absent from
        /// the JSON is never assigned, so the property keeps its default of null.
        /// </summary>
        public string Abandoned_Permanent_Residence { get; init; }

        /// <summary>
        /// With default serializer options the JSON key must match the property name exactly,
        /// underscores and capitals included. A differently cased key is ignored and the property
        /// stays null, unless the options turn on case-insensitive matching or set a naming policy.
        /// </summary>
        public string Adopted { get; init; }

        /// <summary>
        /// Dates here are plain strings, so no date format is enforced on read. An empty or
        /// unparseable value passes through unchanged and only fails later, if some consumer tries
        /// to parse it.
        /// </summary>
        public string Advance_Parole_Expiry { get; init; }

        public string Alien_Registration_Number { get; init; }

        /// <summary>
        /// The active-duty From and To values are independent strings. Nothing checks that the
        /// start comes before the end, or that both are present when one is.
        /// </summary>
        public string Army_Active_Duty_From_Date { get; init; }

        public string Army_Active_Duty_To_Date { get; init; }

        public string Army_Branch { get; init; }

        public string Army_City_Of_Entry_On_Duty { get; init; }

        public string Army_Discharge_Type { get; init; }

        public string Army_From_Date { get; init; }

        public string Army_Service_Number { get; init; }

        public string Army_State_Of_Entry_On_Duty { get; init; }

        public string Army_To_Date { get; init; }

        public string Arrested_Or_Convicted_Of_Crime { get; init; }

        /// <summary>
        /// Each asset amount has a matching Jointly_Owned_With_Their_Spouse twin. The two are
        /// separate properties with no link in code, so summing, comparing or choosing between them
        /// is left to the reader of the record.
        /// </summary>
        public string Assets_Automobiles { get; init; }

        public string Assets_Automobiles_Jointly_Owned_With_Their_Spouse { get; init; }

        public string Assets_Cash { get; init; }

        public string Assets_Cash_Jointly_Owned_With_Their_Spouse { get; init; }

        public string Assets_Checking_Or_Savings_At_Foreign_Banks { get; init; }

        public string Assets_Checking_Or_Savings_At_Foreign_Banks_Jointly_Owned_With_Their_Spouse { get; init; }

        public string Assets_Checking_Or_Savings_At_Us_Banks { get; init; }

        public string Assets_Checking_Or_Savings_At_Us_Banks_Jointly_Owned_With_Their_Spouse { get; init; }

        public string Assets_General { get; init; }

        public string Assets_General_Jointly_Owned_With_Their_Spouse { get; init; }

        /// <summary>
        /// The general asset type is text stored beside the general asset amount. Neither property
        /// constrains the other, so a type can appear with no amount, or an amount with no type.
        /// </summary>
        public string Assets_General_Type { get; init; }

        public string Assets_General_Type_Jointly_Owned_With_Their_Spouse { get; init; }

        public string Assets_Life_Insurance_Cash_Surrender_Value { get; init; }

        public string Assets_Life_Insurance_Cash_Surrender_Value_Jointly_Owned_With_Their_Spouse { get; init; }

        public string Assets_Life_Insurance_Sum { get; init; }

        public string Assets_Real_Estate { get; init; }

        public string Assets_Real_Estate_Jointly_Owned_With_Their_Spouse { get; init; }

        public string Assets_Stocks_And_Bonds { get; init; }

        public string Assets_Stocks_And_Bonds_Jointly_Owned_With_Their_Spouse { get; init; }

        /// <summary>
        /// Assets_Total_Value is stored as received, not computed from the asset fields above. It
        /// can therefore disagree with their sum, and it stays null if the JSON omits it, even when
        /// individual assets are filled.
        /// </summary>
        public string Assets_Total_Value { get; init; }

        /// <summary>
        /// Identifiers are typed as string. With default options a bare JSON number cannot bind to
        /// a string property and deserialization throws JsonException. Such ids must arrive as JSON
        /// strings or null unless the serializer options register a converter.
        /// </summary>
        public string Beneficiary_Id { get; init; }

        public string Blind_Accommodation { get; init; }

        public string Border_Crossing_Card_Number { get; init; }

        public string Business_Type { get; init; }

        /// <summary>
        /// Citizenship and naturalization certificates each get five parallel fields: city, country
        /// id, date, number and state. Each is filled independently, so any subset may be null, and
        /// the Has_Certificate flags further down are not checked against them.
        /// </summary>
        public string Certificate_Of_Citizenship_City_Of_Issuance { get; init; }

        public string Certificate_Of_Citizenship_Country_Of_Issuance_Id { get; init; }

        public string Certificate_Of_Citizenship_Date_Of_Issuance { get; init; }

        public string Certificate_Of_Citizenship_Number { get; init; }

        public string Certificate_Of_Citizenship_State_Of_Issuance { get; init; }

        public string Certificate_Of_Naturalization_City_Of_Issuance { get; init; }

        public string Certificate_Of_Naturalization_Country_Of_Issuance_Id { get; init; }

        public string Certificate_Of_Naturalization_Date_Of_Issuance { get; init; }

        public string Certificate_Of_Naturalization_Number { get; init; }

        public string Certificate_Of_Naturalization_State_Of_Issuance { get; init; }

        public string Citizenship_Acquired_Through { get; init; }

        public string Citizenship_At_Birth_Id { get; init; }

        public string City_Of_Birth { get; init; }

        public string Company_Name_As_Listed_In_EVerify { get; init; }

        /// <summary>
        /// Country references are kept as id strings, not resolved names. The same JSON-number rule
        /// applies, so a numeric id in the source fails under default options instead of being
        /// converted.
        /// </summary>
        public string Country_Of_Birth_Id { get; init; }

        public string Country_Of_Citizenship_Id { get; init; }

        public string Country_Of_Domicile_Id { get; init; }

        /// <summary>
        /// Yes/no answers such as this one are strings, not bools. A JSON true or false token
        /// cannot bind to a string under default options, so these values must be quoted text or
        /// null.
        /// </summary>
        public string Currently_In_The_Us { get; init; }

        public string Currently_On_Active_Duty { get; init; }

        public string Current_Authorized_Stay_Expiry { get; init; }

        /// <summary>
        /// The date and its Date_Of_Birth_Format sibling arrive as two unrelated strings. Nothing
        /// here applies the format to the date, checks that they agree, or requires one when the
        /// other is set.
        /// </summary>
        public string Date_Of_Birth { get; init; }

        public string Date_Of_Birth_Format { get; init; }

        /// <summary>
        /// Date_Of_Death and the Deceased answer are separate. A date can be present while Deceased
        /// is null or says otherwise, because the record enforces no consistency between them.
        /// </summary>
        public string Date_Of_Death { get; init; }

        public string Deaf_Accommodation { get; init; }

        public string Deceased { get; init; }

        public string Detained { get; init; }

        public string Disability { get; init; }

        public string Efiling_Permanent_Residence_Class_Of_Admission { get; init; }

        public string Efiling_Us_Status { get; init; }

        /// <summary>
        /// Despite reading like a yes/no question, this is still a string. Any boolean meaning is
        /// up to whoever reads it.
        /// </summary>
        public string Employ_25_Or_Fewer_Full_Time_Us_Employees { get; init; }

        public string Employment_Authorization_Document_Expiry { get; init; }

        public string Employment_Authorization_Document_Number { get; init; }

        public string Employment_Status { get; init; }

        public string Eoir_Number { get; init; }

        /// <summary>
        /// The establishment date pairs with Establishment_Date_Format the same way as the birth
        /// date pairs with its format. The two are separate strings with no combination in this
        /// type.
        /// </summary>
        public string Establishment_Date { get; init; }

        public string Establishment_Date_Format { get; init; }

        public string Establishment_Place { get; init; }

        public string Ever_Been_Issued_Alien_CrewMan_Visa { get; init; }

        /// <summary>
        /// The Ever_Been_Issued answers and the matching numbers, such as
        /// Alien_Registration_Number, are independent properties. A number can be present while its
        /// answer is null or negative, and the reverse.
        /// </summary>
        public string Ever_Been_Issued_Alien_Registration_Number { get; init; }

        public string Ever_Been_Issued_Social_Security_Number { get; init; }

        public string Ever_Been_Issued_Travel_Document { get; init; }

        public string Ever_Had_Tps { get; init; }

        public string Ever_Visited_Us { get; init; }

        public string EVerify_Identification_Number { get; init; }

        /// <summary>
        /// Each expense category is its own amount string, with no total property for expenses. Any
        /// total has to be computed outside this record, after parsing each value.
        /// </summary>
        public string Expenses_Debts { get; init; }

        public string Expenses_Food { get; init; }

        public string Expenses_General { get; init; }

        public string Expenses_Housing { get; init; }

        public string Expenses_Medical { get; init; }

        public string Expenses_Other { get; init; }

        public string Expenses_Transportation { get; init; }

        public string Expenses_Utilities { get; init; }

        public string Eye_Color { get; init; }

        public string Federal_Employer_Identification_Number { get; init; }

        public string Filed_Taxes_For_Last_Three_Years { get; init; }

        public string Fluent_In_English { get; init; }

        public string Full_Time_Student { get; init; }

        public string Gender { get; init; }

        /// <summary>
        /// The gross income amount and its Gross_Annual_Income_Year_Ending value are separate
        /// strings. No numeric type or currency is imposed, so separators or symbols survive as
        /// written.
        /// </summary>
        public string Gross_Annual_Income { get; init; }

        public string Gross_Annual_Income_Year_Ending { get; init; }

        public string H1b_Dependant_Employer { get; init; }

        public string Hair_Color { get; init; }

        public string Has_Certificate_Of_Citizenship { get; init; }

        public string Has_Certificate_Of_Naturalization { get; init; }

        public string Has_Other_Citizenships { get; init; }

        public string Head_Of_Household { get; init; }

        /// <summary>
        /// Height is split across two strings with no combined value. Nothing limits inches to
        /// below twelve or checks that either part is numeric.
        /// </summary>
        public string Height_Feet { get; init; }

        public string Height_Inches { get; init; }

        public string Hispanic_Or_Latino { get; init; }

        public string Highest_Level_Of_Education { get; init; }

        public string Income_Other_Financial_Support { get; init; }

        public string Income_Other_Income { get; init; }

        public string Income_Salary { get; init; }

        public string Individual_Taxpayer_Identification_Number { get; init; }

        public string Labor_Certification_Dol_Expiry_Date { get; init; }

        public string Labor_Certification_Dol_Case_Number { get; init; }

        public string Labor_Certification_Dol_Filing_Date { get; init; }

        /// <summary>
        /// Language, Native_Language and Other_Fluent_Languages are three separate strings. The
        /// record does not deduplicate them or require them to differ.
        /// </summary>
        public string Language { get; init; }

        public string Last_Arrival_To_Us_As_Vessel_Or_AirCraft_Crew_Member { get; init; }

        public string Lca_Expiration_Date { get; init; }

        public string Liabilities_And_Debts { get; init; }

        public string Liabilities_Mortgage_Debt { get; init; }

        public string Liabilities_Mortgage_Debt_Jointly_Owned_With_Their_Spouse { get; init; }

        public string Major_Field_Of_Study { get; init; }

        /// <summary>
        /// Marital_Status_Other sits beside Marital_Status as free text. Nothing ties the two
        /// together, so the other text can be filled even when the main status is not.
        /// </summary>
        public string Marital_Status { get; init; }

        public string Marital_Status_Other { get; init; }

        public string Most_Recently_Left_Country_Of_Origin { get; init; }

        public string Naics_Code { get; init; }

        public string National_Identification_Number { get; init; }

        public string Native_Language { get; init; }

        public string Nature_Of_Organization { get; init; }

        public string Net_Annual_Income { get; init; }

        public string Net_Annual_Income_Year_Ending { get; init; }

        public string Net_Worth { get; init; }

        public string Non_Profit_Or_Governmental_Research_Organization { get; init; }

        public string NonImmigrant_Visa_Classification { get; init; }

        public string NonImmigrant_Visa_Expiry_Date { get; init; }

        public string NonImmigrant_Visa_Issue_City { get; init; }

        public string NonImmigrant_Visa_Issue_Country_Id { get; init; }

        public string NonImmigrant_Visa_Issue_Date { get; init; }

        public string NonImmigrant_Visa_Number { get; init; }

        public string Number_Of_Employees_Abroad { get; init; }

        public string Number_Of_Employees_In_Executive_And_Managerial_Positions { get; init; }

        /// <summary>
        /// Employee counts and the nonimmigrant percentage are text. No range such as zero to one
        /// hundred, and no whole-number rule, is enforced on read.
        /// </summary>
        public string Number_Of_FullTime_Us_Employees { get; init; }

        public string Number_Of_Other_Dependents { get; init; }

        public string Number_Of_PartTime_Us_Employees { get; init; }

        public string Number_Of_Positions_In_Us_That_Require_Special_Qualifications { get; init; }

        public string Occupation { get; init; }

        public string On_Daca { get; init; }

        public string Other_Accommodation { get; init; }

        /// <summary>
        /// Other citizenships are held in a single string, not a list. Under default options a JSON
        /// array in this position fails to bind and throws JsonException.
        /// </summary>
        public string Other_Citizenships { get; init; }

        public string Other_Passport_Or_Travel_Document_Number { get; init; }

        public string Other_Fluent_Languages { get; init; }

        public string Parents_Were_Married_At_Time_Of_Birth { get; init; }

        public string Parents_Were_Married_Before_Eighteenth_Birthday { get; init; }

        /// <summary>
        /// Passport_Book_Number and Passport_Number are two distinct properties. Nothing copies one
        /// into the other when only one is supplied.
        /// </summary>
        public string Passport_Book_Number { get; init; }

        public string Passport_Number { get; init; }

        public string Passport_Or_Travel_Document_City_Where_Issued { get; init; }

        /// <summary>
        /// The passport country appears both as an id and as
        /// Passport_Or_Travel_Document_Country_Where_Issued. Both are kept as given, with no
        /// reconciliation between them.
        /// </summary>
        public string Passport_Or_Travel_Document_Country_Id { get; init; }

        public string Passport_Or_Travel_Document_Country_Where_Issued { get; init; }

        /// <summary>
        /// The passport expiry pairs with Passport_Or_Travel_Document_Expiry_Format in the same way
        /// as the other date and format pairs. The record keeps both strings unchanged.
        /// </summary>
        public string Passport_Or_Travel_Document_Expiry { get; init; }

        public string Passport_Or_Travel_Document_Expiry_Format { get; init; }

        public string Passport_Or_Travel_Document_Issue_Date { get; init; }

        public string Passport_Or_Travel_Document_State_Where_Issued { get; init; }

        public string Passport_Or_Travel_Document_Type { get; init; }

        public string Percentage_Of_Employees_In_NonImmigrant_Status { get; init; }

        public string Permanent_Residence_City_Of_Admission { get; init; }

        public string Permanent_Residence_Class_Of_Admission { get; init; }

        public string Permanent_Residence_Date_Of_Admission { get; init; }

        public string Permanent_Residence_Gained_Through_Adjustment_Of_Status { get; init; }

        public string Permanent_Residence_State_Of_Admission { get; init; }

        public string Permanent_Resident_Gained_Through_Marriage { get; init; }

        public string Petition_Expiration_Date { get; init; }

        public string Prior_Travel_Document_Date_Issued { get; init; }

        public string Prior_Travel_Document_Disposition { get; init; }

        public string Receiving_Unemployment_Benefits { get; init; }

        public string Relationship_To_The_Applicant { get; init; }

        public string Religion { get; init; }

        public string Retired_Since { get; init; }

        /// <summary>
        /// This record holds no address fields, so the flag is stored alone. It is not checked
        /// against any address data in this type.
        /// </summary>
        public string Same_Physical_And_Mailing_Address { get; init; }

        public string Seeking_Refuge_From_Country_Id { get; init; }

        public string Served_In_Army { get; init; }

        public string Serving_In_Army_Or_CoastGuard { get; init; }

        public string Sevis_Number { get; init; }

        public string State_Department_Personal_Identification_Number { get; init; }

        public string State_Of_Birth { get; init; }

        public string Telecode_First_Name { get; init; }

        public string Telecode_Last_Name { get; init; }

        /// <summary>
        /// The TPS answers and dates are independent. Tps_Dates_Unknown does not clear
        /// Tps_Date_From or Tps_Date_To, and nothing checks that the dates are ordered.
        /// </summary>
        public string Tps_Currently { get; init; }

        public string Tps_Date_From { get; init; }

        public string Tps_Date_To { get; init; }

        public string Tps_Dates_Unknown { get; init; }

        public string Tps_Still_Valid { get; init; }

        public string Title { get; init; }

        public string Travel_Document_Number { get; init; }

        public string Type_Of_School { get; init; }

        public string Understands_English { get; init; }

        /// <summary>
        /// The unemployment date pairs with Unemployed_Since_Format as two raw strings.
        /// Retired_Since above has no format sibling.
        /// </summary>
        public string Unemployed_Since { get; init; }

        public string Unemployed_Since_Format { get; init; }

        public string Us_Resident_Since { get; init; }

        public string Us_Status { get; init; }

        public string Us_Status_Description { get; init; }

        /// <summary>
        /// The expiry and start dates of Us_Status each come with their own format string. The four
        /// values are independent, so a start after the expiry is not detected.
        /// </summary>
        public string Us_Status_Expiry_Date { get; init; }

        public string Us_Status_Expiry_Date_Format { get; init; }

        public string Us_Status_Gained_Through_Adoption { get; init; }

        public string Us_Status_Other { get; init; }

        public string Us_Status_Start_Date { get; init; }

        public string Us_Status_Start_Date_Format { get; init; }

        public string Uscis_Elis_Account_Number { get; init; }

        /// <summary>
        /// Other emails and phone numbers are single strings rather than collections. A JSON array
        /// here fails to bind under default options.
        /// </summary>
        public string Used_Other_Emails { get; init; }

        public string Used_Other_Phone_Numbers { get; init; }

        public string Vmax { get; init; }

        public string Website { get; init; }

        /// <summary>
        /// Weight is spread over three strings with no combined number. Nothing checks that each
        /// holds a single digit or that all three are present together.
        /// </summary>
        public string Weight_Hundreds { get; init; }

        public string Weight_Ones { get; init; }

        public string Weight_Tens { get; init; }

        /// <summary>
        /// Records also get a generated ToString that prints every property with its value.
        /// Generated equality and GetHashCode compare each string ordinally, so two contacts with
        /// identical values here and in JsonRecord are equal.
        /// </summary>
        public string Willful_Violator { get; init; }
    }
}
