/*
 * Base for extractor agents whose items are every record of one type read from the legacy
 * database. Derived agents are handed a database handle and a resolved target time zone through
 * required init-only properties, and inherit GetItemsAsync as their item source. They also share
 * static helpers that sort contact types into person or organization kinds, build prefixed source
 * ids, and name fixed custom fields and practice areas.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.CaseAdvantage.Legacy;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.CaseAdvantage.Agents
{
    /// <summary>
    /// Fixes the agent argument type to NoAgentArgs, so derived agents choose only the record type
    /// and an options type, which must be a reference type.
    /// </summary>
    internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs>
         where TOptions : class
    {
        /// <summary>
        /// Must be set in the object initializer, and its getter is protected, so only derived
        /// agents can read it.
        /// </summary>
        public required LegacyDatabase LegacyDb { protected get; init; }

        public required Target_TimeZone_Resolved TargetTimeZone { protected get; init; }

        /// <summary>
        /// Sorts contact categories into six organization kinds and seven person kinds. For
        /// example, Hospital gives Organization and Doctor gives Person. Any other value returns
        /// null, so callers must handle a missing kind.
        /// </summary>
        protected static ContactPacketKind? GetContactType(ContactType Type)
        {
            switch (Type)
            {
                case ContactType.InsuranceCompany: return ContactPacketKind.Organization;
                case ContactType.OpposingFirm: return ContactPacketKind.Organization;
                case ContactType.Hospital: return ContactPacketKind.Organization;
                case ContactType.OriginatingFirm: return ContactPacketKind.Organization;
                case ContactType.Union: return ContactPacketKind.Organization;
                case ContactType.CaseManagementCompany: return ContactPacketKind.Organization;
                case ContactType.InsuranceAdjuster: return ContactPacketKind.Person;
                case ContactType.OpposingAttorney: return ContactPacketKind.Person;
                case ContactType.Doctor: return ContactPacketKind.Person;
                case ContactType.OriginatingAttorney: return ContactPacketKind.Person;
                case ContactType.UnionRep: return ContactPacketKind.Person;
                case ContactType.CaseManager: return ContactPacketKind.Person;
                case ContactType.Arbitrator: return ContactPacketKind.Person;
                default: return null;
            }
        }

        /// <summary>
        /// Streams all records of TData from the legacy database with no filtering at this level,
        /// passing the token on so the read can be cancelled.
        /// </summary>
        protected override IAsyncEnumerable<TData> GetItemsAsync(CancellationToken Token) =>
            this.LegacyDb.ListAsync<TData>(Token);

        /// <summary>
        /// Each id helper pairs a fixed prefix constant with the nullable source id and leaves the
        /// formatting, including a null id, to Frame.PrefixId.
        /// </summary>
        protected static String GetTaskEntryId_Task(Int64? Id) => Frame.PrefixId(KnownSourcePrefixes.Task, Id);
        protected static String GetTaskEntryId_Subpoena(Int64? Id) => Frame.PrefixId(KnownSourcePrefixes.Subpoena, Id);
        protected static String GetContactId_Arbitrator(Int64? Id) => Frame.PrefixId(KnownSourcePrefixes.Arbitrator, Id);
        protected static String GetContactId_Client(Int64? Id) => Frame.PrefixId(KnownSourcePrefixes.Client, Id);
        protected static String GetContactId_Company(Int64? Id) => Frame.PrefixId(KnownSourcePrefixes.Company, Id);
        protected static String GetContactId_MedicalProvider(Int64? Id) => Frame.PrefixId(KnownSourcePrefixes.MedicalProvider, Id);
        protected static String GetContactId_Misc(Int64? Id) => Frame.PrefixId(KnownSourcePrefixes.Misc, Id);
        protected static String GetContactId_Person(Int64? Id) => Frame.PrefixId(KnownSourcePrefixes.Person, Id);
        /// <summary>
        /// These reuse the MedicalProvider and Misc prefixes. For the same Id, they return the same
        /// string as GetContactId_MedicalProvider and GetContactId_Misc.
        /// </summary>
        protected static String GetExpenseActivityId_Medical(Int64? Id) => Frame.PrefixId(KnownSourcePrefixes.MedicalProvider, Id);
        protected static String GetExpenseActivityId_Misc(Int64? Id) => Frame.PrefixId(KnownSourcePrefixes.Misc, Id);
        protected static String CalendarEntryId_Appointment(Int64? Id) => Frame.PrefixId(KnownSourcePrefixes.Appointment, Id);
        protected static String CalendarEntryId_Hearing(Int64? Id) => Frame.PrefixId(KnownSourcePrefixes.Hearing, Id);
        protected static String CalendarEntryId_Motion(Int64? Id) => Frame.PrefixId(KnownSourcePrefixes.Motion, Id);
        protected static String GetOfficeId(Int64? Id) => Frame.PrefixId(KnownSourcePrefixes.Office, Id);
        /// <summary>
        /// Not built from an id; it returns the Unknown matter prefix constant unchanged.
        /// </summary>
        protected static String UnknownInvoiceId => KnownMatterPrefixes.Unknown;

        /// <summary>
        /// The two practice-area names come from different constant sets: KnownPracticeAreas for
        /// workers' compensation and NativeMatterPrefixes for occupational diseases.
        /// </summary>
        protected static String PracticeArea_WorkersCompensation => KnownPracticeAreas.WorkersCompensation;
        protected static String PracticeArea_OccupationalDiseases => NativeMatterPrefixes.OccupationalDiseases;

        /// <summary>
        /// Matter custom-field names are constants from NativeMatterPrefixes, except date of death,
        /// which comes from CustomFieldDefinitionPacketNames.
        /// </summary>
        protected static String MatterCustomField_IcNumber => NativeMatterPrefixes.IC;

        protected static String MatterCustomField_Accident_Description => NativeMatterPrefixes.Description;
        protected static String MatterCustomField_Accident_BodyParts => NativeMatterPrefixes.BodyParts;
        protected static String MatterCustomField_Accident_Severity => NativeMatterPrefixes.Severity;
        protected static String MatterCustomField_Accident_Notes => NativeMatterPrefixes.Notes;
        protected static String MatterCustomField_Accident_Time => NativeMatterPrefixes.Time;
        protected static String MatterCustomField_Accident_IsFatal => NativeMatterPrefixes.Fatal;
        protected static String MatterCustomField_Accident_Witness1 => NativeMatterPrefixes.Witness1;
        protected static String MatterCustomField_Accident_Witness2 => NativeMatterPrefixes.Witness2;

        protected static String MatterCustomField_Client_AgeAtAccident => NativeMatterPrefixes.Age;
        protected static String MatterCustomField_Client_ReturnToWork => NativeMatterPrefixes.Returned;
        protected static String MatterCustomField_Client_DateOfDeath => CustomFieldDefinitionPacketNames.Death_Date;

        protected static String MatterCustomField_Notice_Date => NativeMatterPrefixes.NOI;
        protected static String MatterCustomField_Notice_Method => NativeMatterPrefixes.NOM;
        protected static String MatterCustomField_Notice_To => NativeMatterPrefixes.NOT;

        /// <summary>
        /// Among contact fields, only dependents uses NativeMatterPrefixes. Birth date, gender,
        /// marital status and SSN use CustomFieldDefinitionPacketNames.
        /// </summary>
        protected static String ContactCustomField_Dependents => NativeMatterPrefixes.Dependants;
        protected static String ContactCustomField_DOB => CustomFieldDefinitionPacketNames.Birth_Date;
        protected static String ContactCustomField_Gender => CustomFieldDefinitionPacketNames.Gender;
        protected static String ContactCustomField_Marital => CustomFieldDefinitionPacketNames.Marriage_Status;
        protected static String ContactCustomField_SSN => CustomFieldDefinitionPacketNames.SocialSecurityNumber;
    }
}
