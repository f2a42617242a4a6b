/*
 * Immutable calendar entry record that links an account and a matter and holds a subject,
 * location, notes, an all-day flag and start and end times. Its debugger display adds the subject.
 */
using System;

namespace UniversalMigrator.Connectivity.PracticePanther
{
    #region type > CalendarEntryJson
    public record CalendarEntryJson : JsonBase
    {
        #region properties

        public AccountReferenceJson Account_Ref { get; init; }
        public MatterReferenceJson Matter_Ref { get; init; }
        public string Subject { get; init; }
        public string Location { get; init; }
        public string Notes { get; init; }
        public bool Is_All_Day { get; init; }
        public DateTime Start_Date_Time { get; init; } // datetime does not include offset so it cannot be `DateTimeOffset`
        /// <summary>
        /// Like the start, this has no offset, so code comparing entries must not treat either time
        /// as UTC or as local.
        /// </summary>
        public DateTime End_Date_Time { get; init; }

        #endregion
        #region debugger

        /// <summary>
        /// The base builder runs first, and the subject is then appended as data, so any base
        /// fields come before it in the output.
        /// </summary>
        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Subject)
        ;

        #endregion
    }
    #endregion
}
