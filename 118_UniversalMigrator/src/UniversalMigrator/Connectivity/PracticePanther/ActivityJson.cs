/*
 * Abstract base record for activity entries, giving derived records shared account, matter and
 * billing-user references, billing flags, a date and text fields.
 */
using System;

namespace UniversalMigrator.Connectivity.PracticePanther
{
    #region type > Activity

    public abstract record ActivityJson : JsonBase
    {
        #region properties

        public AccountReferenceJson Account_Ref { get; init; }
        public MatterReferenceJson Matter_Ref { get; init; }
        public UserReferenceJson Billed_By_User_Ref { get; init; }
        public bool Is_Billable { get; init; }
        public bool Is_Billed { get; init; }
        /// <summary>
        /// Unlike the calendar entry times, this is a DateTimeOffset, so the value keeps its UTC
        /// offset.
        /// </summary>
        public DateTimeOffset Date { get; init; }
        public string Description { get; init; }
        public string Private_Notes { get; init; }

        #endregion
    }
    #endregion
}
