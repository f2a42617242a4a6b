/*
 * Immutable record for one matter entry in a list. It holds case numbers, status, dates, text
 * fields, and nested staff and first-party records. Its debugger display adds the title to the
 * base display.
 */
using System;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Valravik
{
    public record MatterListJson : JsonRecord<string>
    {
        public string AlternateCaseNumber { get; init; }
        public string AlternateCaseNumber2 { get; init; }
        /// <summary>
        /// CaseStatus and the two dates are nullable, so an absent value stays distinct from a
        /// default. CaseNumber and LastModified are not nullable and fall back to their defaults.
        /// </summary>
        public MatterJsonCaseStatus? CaseStatus { get; init; }
        public long CaseNumber { get; init; }
        public MatterListJsonCaseType CaseType { get; init; }
        public string CaseTypeCode { get; init; }
        public string ClassCode { get; init; }
        public DateTime? DateOfIncident { get; init; }
        public DateTime? DateOpened { get; init; }
        public string LimitationDateText { get; init; }
        public MatterListJsonPrimaryStaff PrimaryStaff { get; init; }
        public MatterListJsonFirstParty FirstParty { get; init; }
        public string Synopsis { get; init; }
        public string Title { get; init; }
        public string Case_Name { get; init; }
        public string PrimaryStaffCode { get; init; }
        public DateTime LastModified { get; init; }
        /// <summary>
        /// These three are typed as object, so they can hold a value of any shape without a fixed
        /// type.
        /// </summary>
        public object CasePhase { get; init; }
        public object CasePhaseDisplayName { get; init; }
        public object BatchNumber { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title);
        }
    }

}
