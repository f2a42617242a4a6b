/*
 * Holds on/off switches and settings for which kinds of records to include, as settable virtual
 * properties that start as false or null. It also holds optional calendar date bounds, a source
 * file path and a human path string. Two read-only properties derive values from these settings: a
 * check on whether the calendar range is too long, and a combined file-or-folder switch.
 */
namespace UniversalMigrator.Wpf
{
  public partial class MigrationDataModel
  {
    public virtual bool Include_ApPayment { get; set; }
    public virtual bool Include_ApPaymentAllocation { get; set; }
    public virtual bool Include_MatterTrustAccountBalance { get; set; }
    public virtual bool Include_MatterTags { get; set; }
    public virtual bool Include_Calendars { get; set; }
    public virtual bool Include_TaskEntryCategory { get; set; }
    public virtual bool Include_TaskEntryCategoryParticipatingTaskEntry { get; set; }
    public virtual bool Include_TaskEntry { get; set; }
    public virtual bool Include_TaskEntryNote { get; set; }
    public virtual bool Include_TaskEntryRelatedContact { get; set; }
    public virtual bool Include_TaskEntryRelatedMatter { get; set; }
    public virtual bool Include_TaskEntryAssignedToContact { get; set; }
    public virtual bool Include_TaskEntryAssignedToUser { get; set; }
    public virtual bool Include_CalendarEntryCategory { get; set; }
    public virtual bool Include_CalendarEntryCategoryParticipatingCalendarEntry { get; set; }
    public virtual bool Include_CalendarEntry { get; set; }
    public virtual bool Include_CalendarEntryParticipatingContact { get; set; }
    public virtual bool Include_CalendarEntryParticipatingUser { get; set; }
    public virtual bool Include_CalendarEntryParticipatingEmailAddress { get; set; }
    public virtual bool Include_CalendarEntryRelatedContact { get; set; }
    public virtual bool Include_CalendarEntryRelatedMatter { get; set; }
    /// <summary>
    /// The flag is kept apart from the From and Till values, and the range check below reads only
    /// the two dates, so it gives a result whether or not this flag is set.
    /// </summary>
    public virtual bool Include_CalendarEntry_DateRange { get; set; }
    public virtual System.DateTime? Include_CalendarEntry_DateRange_Value_From { get; set; }
    public virtual System.DateTime? Include_CalendarEntry_DateRange_Value_Till { get; set; }
    /// <summary>
    /// Subtracting two nullable dates gives null if either bound is missing, and null compared with
    /// the maximum is false, so an open range never counts as too large. With Till 1826 days after
    /// From the result is true; at exactly 1825 days it is false because the comparison is strict;
    /// Till before From gives a negative span and false.
    /// </summary>
    public virtual bool Include_CalendarEntry_DateRange_IsTooLarge
    {
      get
      {
        System.TimeSpan? length = Include_CalendarEntry_DateRange_Value_Till - Include_CalendarEntry_DateRange_Value_From;
        // Check if the range is longer than 1825 days
        System.TimeSpan maxRange = System.TimeSpan.FromDays(1825);

        // Return true if the range is too large
        return length > maxRange;
      }
    }
    public virtual bool Include_DocumentDrive { get; set; }
    public virtual bool Include_DocumentShortcut { get; set; }
    public virtual bool Include_DocumentTemplate { get; set; }
    public virtual bool Include_DocumentCategory { get; set; }
    public virtual bool Include_DocumentFolder { get; set; }
    public virtual bool Include_DocumentFile { get; set; }
    public virtual bool Include_DocumentFile_Content { get; set; }
    /// <summary>
    /// True when either the file or the folder switch is on; it has no setter of its own.
    /// </summary>
    public virtual bool Include_DocumentFileOrFolders => Include_DocumentFile || Include_DocumentFolder;
    /// <summary>
    /// Starts as null, and nothing here checks the path or relates it to the source file flag
    /// below.
    /// </summary>
    public virtual string Include_SourceFile_FullPath { get; set; }
    public virtual bool Include_SourceFile { get; set; }
    public virtual string Include_DocumentContent_HumanPath_Path { get; set; }
  }
}
