/*
 * Holds a fixed catalogue of occupation titles as string properties and gathers them into one
 * case-insensitive lookup set. Each property returns a display title with spaces where its
 * identifier has underscores, so code can refer to a title by name instead of retyping the
 * literal. The All set is built once, when the class is first initialized, from the property
 * values read in declaration order. It answers whether a given string is one of the known titles
 * regardless of letter case. Nothing in the class changes after that initialization.
 */
using System;
using System.Collections.Frozen;

namespace UniversalMigrator.Extract.Simulation.AI;

/// <summary>
/// The class is static and has no instances; its type initializer runs the property initializers
/// below in textual order before any member is first used. Every title is therefore assigned before
/// All reads it, and the set is complete by the time a caller can reach it.
/// </summary>
public static class OccupationNames
{
    /// <summary>
    /// Each title is a get-only auto-property with an initializer, so its backing value is assigned
    /// once during type initialization and every read returns that same string; no code can
    /// reassign it afterwards.
    /// </summary>
    public static string Accountant { get; } = "Accountant";
    public static string Actuary { get; } = "Actuary";
    public static string Architect { get; } = "Architect";
    public static string Auditor { get; } = "Auditor";
    /// <summary>
    /// Multiword identifiers use underscores where the title has spaces, so Automotive_Mechanic
    /// yields "Automotive Mechanic". Code that matches input against these values must use the
    /// spaced form, because the identifier spelling is not in the set.
    /// </summary>
    public static string Automotive_Mechanic { get; } = "Automotive Mechanic";
    public static string Bailiff { get; } = "Bailiff";
    public static string Baker { get; } = "Baker";
    public static string Bank_Teller { get; } = "Bank Teller";
    public static string Barber { get; } = "Barber";
    public static string Bartender { get; } = "Bartender";
    public static string Billing_Clerk { get; } = "Billing Clerk";
    public static string Bookkeeper { get; } = "Bookkeeper";
    public static string Bus_Driver { get; } = "Bus Driver";
    public static string Butcher { get; } = "Butcher";
    public static string Carpenter { get; } = "Carpenter";
    public static string Cashier { get; } = "Cashier";
    public static string Chef { get; } = "Chef";
    public static string Chemist { get; } = "Chemist";
    public static string Childcare_Worker { get; } = "Childcare Worker";
    public static string Civil_Engineer { get; } = "Civil Engineer";
    public static string Claims_Adjuster { get; } = "Claims Adjuster";
    public static string Clergy { get; } = "Clergy";
    public static string Computer_Support_Specialist { get; } = "Computer Support Specialist";
    public static string Construction_Laborer { get; } = "Construction Laborer";
    public static string Cook { get; } = "Cook";
    public static string Correctional_Officer { get; } = "Correctional Officer";
    public static string Courier { get; } = "Courier";
    public static string Court_Reporter { get; } = "Court Reporter";
    public static string Customer_Service_Representative { get; } = "Customer Service Representative";
    public static string Data_Analyst { get; } = "Data Analyst";
    public static string Dental_Assistant { get; } = "Dental Assistant";
    public static string Dental_Hygienist { get; } = "Dental Hygienist";
    public static string Dentist { get; } = "Dentist";
    public static string Detective { get; } = "Detective";
    public static string Dishwasher { get; } = "Dishwasher";
    public static string Dispatcher { get; } = "Dispatcher";
    public static string Economist { get; } = "Economist";
    public static string Electrician { get; } = "Electrician";
    /// <summary>
    /// Teacher titles are split by school level into four separate entries (preschool, elementary,
    /// middle and high school), and there is no bare "Teacher" title. A lookup of "teacher" alone
    /// therefore fails even though four titles contain that word.
    /// </summary>
    public static string Elementary_School_Teacher { get; } = "Elementary School Teacher";
    public static string Emergency_Medical_Technician { get; } = "Emergency Medical Technician";
    public static string Farmer { get; } = "Farmer";
    public static string Fast_Food_Worker { get; } = "Fast Food Worker";
    public static string File_Clerk { get; } = "File Clerk";
    public static string Financial_Analyst { get; } = "Financial Analyst";
    public static string Firefighter { get; } = "Firefighter";
    public static string Flight_Attendant { get; } = "Flight Attendant";
    public static string Florist { get; } = "Florist";
    public static string General_Manager { get; } = "General Manager";
    public static string Graphic_Designer { get; } = "Graphic Designer";
    public static string Hairdresser { get; } = "Hairdresser";
    public static string High_School_Teacher { get; } = "High School Teacher";
    public static string Home_Health_Aide { get; } = "Home Health Aide";
    public static string Hotel_Clerk { get; } = "Hotel Clerk";
    public static string Housekeeper { get; } = "Housekeeper";
    public static string Human_Resources_Specialist { get; } = "Human Resources Specialist";
    public static string Inspector { get; } = "Inspector";
    public static string Insurance_Agent { get; } = "Insurance Agent";
    public static string Interpreter { get; } = "Interpreter";
    public static string Janitor { get; } = "Janitor";
    public static string Journalist { get; } = "Journalist";
    public static string Judge { get; } = "Judge";
    /// <summary>
    /// Laborer and Construction_Laborer are distinct titles; a set lookup compares whole strings,
    /// so "laborer" matches only this one.
    /// </summary>
    public static string Laborer { get; } = "Laborer";
    public static string Landscaper { get; } = "Landscaper";
    public static string Lawyer { get; } = "Lawyer";
    public static string Librarian { get; } = "Librarian";
    public static string Loan_Officer { get; } = "Loan Officer";
    public static string Locksmith { get; } = "Locksmith";
    public static string Machinist { get; } = "Machinist";
    public static string Mail_Carrier { get; } = "Mail Carrier";
    public static string Maintenance_Worker { get; } = "Maintenance Worker";
    public static string Marketing_Manager { get; } = "Marketing Manager";
    public static string Massage_Therapist { get; } = "Massage Therapist";
    /// <summary>
    /// Mechanic and Automotive_Mechanic are separate entries, and "mechanic" matches only this
    /// shorter title, never the longer one.
    /// </summary>
    public static string Mechanic { get; } = "Mechanic";
    public static string Medical_Assistant { get; } = "Medical Assistant";
    public static string Medical_Secretary { get; } = "Medical Secretary";
    public static string Middle_School_Teacher { get; } = "Middle School Teacher";
    public static string Musician { get; } = "Musician";
    public static string Network_Administrator { get; } = "Network Administrator";
    /// <summary>
    /// Registered_Nurse, Nurse_Practitioner and Nursing_Assistant are the only nursing titles, and
    /// no bare "Nurse" exists. An input of "nurse" is not found in All.
    /// </summary>
    public static string Nurse_Practitioner { get; } = "Nurse Practitioner";
    public static string Nursing_Assistant { get; } = "Nursing Assistant";
    public static string Occupational_Therapist { get; } = "Occupational Therapist";
    public static string Office_Clerk { get; } = "Office Clerk";
    public static string Optometrist { get; } = "Optometrist";
    public static string Painter { get; } = "Painter";
    public static string Paralegal { get; } = "Paralegal";
    public static string Paramedic { get; } = "Paramedic";
    public static string Pharmacist { get; } = "Pharmacist";
    public static string Pharmacy_Technician { get; } = "Pharmacy Technician";
    public static string Photographer { get; } = "Photographer";
    public static string Physical_Therapist { get; } = "Physical Therapist";
    public static string Physician { get; } = "Physician";
    public static string Pilot { get; } = "Pilot";
    public static string Plumber { get; } = "Plumber";
    public static string Police_Officer { get; } = "Police Officer";
    public static string Postal_Clerk { get; } = "Postal Clerk";
    public static string Preschool_Teacher { get; } = "Preschool Teacher";
    public static string Production_Worker { get; } = "Production Worker";
    public static string Professor { get; } = "Professor";
    public static string Psychologist { get; } = "Psychologist";
    public static string Real_Estate_Agent { get; } = "Real Estate Agent";
    public static string Receptionist { get; } = "Receptionist";
    public static string Recruiter { get; } = "Recruiter";
    public static string Registered_Nurse { get; } = "Registered Nurse";
    /// <summary>
    /// Reporter, Court_Reporter and Journalist are three independent titles; the set does not treat
    /// any of them as related, so each must be matched by its exact text.
    /// </summary>
    public static string Reporter { get; } = "Reporter";
    public static string Retail_Salesperson { get; } = "Retail Salesperson";
    public static string Roofer { get; } = "Roofer";
    public static string Sales_Representative { get; } = "Sales Representative";
    public static string School_Counselor { get; } = "School Counselor";
    public static string Scientist { get; } = "Scientist";
    public static string Secretary { get; } = "Secretary";
    public static string Security_Guard { get; } = "Security Guard";
    public static string Social_Worker { get; } = "Social Worker";
    public static string Software_Developer { get; } = "Software Developer";
    public static string Statistician { get; } = "Statistician";
    public static string Stocker { get; } = "Stocker";
    public static string Supervisor { get; } = "Supervisor";
    public static string Surgeon { get; } = "Surgeon";
    public static string Surveyor { get; } = "Surveyor";
    public static string Tailor { get; } = "Tailor";
    public static string Taxi_Driver { get; } = "Taxi Driver";
    public static string Technical_Writer { get; } = "Technical Writer";
    public static string Telemarketer { get; } = "Telemarketer";
    public static string Truck_Driver { get; } = "Truck Driver";
    public static string Veterinarian { get; } = "Veterinarian";
    public static string Waiter { get; } = "Waiter";
    public static string Welder { get; } = "Welder";
    /// <summary>
    /// Writer is the last title. A new title must also be added to All below, because the set is
    /// built from an explicit list rather than by scanning these properties; a title left out of
    /// that list can still be read by name but is not found by a lookup in All.
    /// </summary>
    public static string Writer { get; } = "Writer";

    /// <summary>
    /// Built from the property values, so it must stay below them: static initializers run in
    /// textual order, and if it were moved above them they would still be null when read.
    /// InvariantCultureIgnoreCase makes Contains ignore letter case without depending on the
    /// current culture, so "bank teller" and "BANK TELLER" both match Bank_Teller, while
    /// "Bank_Teller" and "BankTeller" do not. Strings equal under this comparer count once, and the
    /// frozen set cannot be modified after creation.
    /// </summary>
    public static FrozenSet<string> All { get; } = FrozenSet.Create(StringComparer.InvariantCultureIgnoreCase,
    [
        Accountant,
        Actuary,
        Architect,
        Auditor,
        Automotive_Mechanic,
        Bailiff,
        Baker,
        Bank_Teller,
        Barber,
        Bartender,
        Billing_Clerk,
        Bookkeeper,
        Bus_Driver,
        Butcher,
        Carpenter,
        Cashier,
        Chef,
        Chemist,
        Childcare_Worker,
        Civil_Engineer,
        Claims_Adjuster,
        Clergy,
        Computer_Support_Specialist,
        Construction_Laborer,
        Cook,
        Correctional_Officer,
        Courier,
        Court_Reporter,
        Customer_Service_Representative,
        Data_Analyst,
        Dental_Assistant,
        Dental_Hygienist,
        Dentist,
        Detective,
        Dishwasher,
        Dispatcher,
        Economist,
        Electrician,
        Elementary_School_Teacher,
        Emergency_Medical_Technician,
        Farmer,
        Fast_Food_Worker,
        File_Clerk,
        Financial_Analyst,
        Firefighter,
        Flight_Attendant,
        Florist,
        General_Manager,
        Graphic_Designer,
        Hairdresser,
        High_School_Teacher,
        Home_Health_Aide,
        Hotel_Clerk,
        Housekeeper,
        Human_Resources_Specialist,
        Inspector,
        Insurance_Agent,
        Interpreter,
        Janitor,
        Journalist,
        Judge,
        Laborer,
        Landscaper,
        Lawyer,
        Librarian,
        Loan_Officer,
        Locksmith,
        Machinist,
        Mail_Carrier,
        Maintenance_Worker,
        Marketing_Manager,
        Massage_Therapist,
        Mechanic,
        Medical_Assistant,
        Medical_Secretary,
        Middle_School_Teacher,
        Musician,
        Network_Administrator,
        Nurse_Practitioner,
        Nursing_Assistant,
        Occupational_Therapist,
        Office_Clerk,
        Optometrist,
        Painter,
        Paralegal,
        Paramedic,
        Pharmacist,
        Pharmacy_Technician,
        Photographer,
        Physical_Therapist,
        Physician,
        Pilot,
        Plumber,
        Police_Officer,
        Postal_Clerk,
        Preschool_Teacher,
        Production_Worker,
        Professor,
        Psychologist,
        Real_Estate_Agent,
        Receptionist,
        Recruiter,
        Registered_Nurse,
        Reporter,
        Retail_Salesperson,
        Roofer,
        Sales_Representative,
        School_Counselor,
        Scientist,
        Secretary,
        Security_Guard,
        Social_Worker,
        Software_Developer,
        Statistician,
        Stocker,
        Supervisor,
        Surgeon,
        Surveyor,
        Tailor,
        Taxi_Driver,
        Technical_Writer,
        Telemarketer,
        Truck_Driver,
        Veterinarian,
        Waiter,
        Welder,
        Writer
    ]);
}
