/*
 * Turns this model's per-record include flags for logs, notes and security into option objects
 * from the agents namespace. Each IInclude_ method builds a new object of the type that shares its
 * flag's name and copies the bool flag into that object's Include property. It then returns
 * whatever DisabledIsNull gives back for that object. The flags are plain virtual auto-properties
 * that a caller or subclass can set or override. No method here depends on another, and they need
 * no call order.
 */
using UniversalMigrator.Agents;

namespace UniversalMigrator.Wpf;

public partial class MigrationDataModel
{
    /// <summary>
    /// Reads the CalendarEntryLog flag at call time and copies it into a new object, so later
    /// changes to the flag do not reach objects already returned, and each call allocates a fresh
    /// instance. On the right of the initializer, the name resolves to this class's bool property
    /// and not to the same-named type, because members of the enclosing class are looked up before
    /// namespace types.
    /// </summary>
    public Include_CalendarEntryLog IInclude_CalendarEntryLog()
    {
        return new Include_CalendarEntryLog
        {
            Include = Include_CalendarEntryLog
        }.DisabledIsNull();
    }

    public Include_DocumentFolderLog IInclude_DocumentFolderLog()
    {
        return new Include_DocumentFolderLog
        {
            Include = Include_DocumentFolderLog
        }.DisabledIsNull();
    }

    public Include_DocumentFileLog IInclude_DocumentFileLog()
    {
        return new Include_DocumentFileLog
        {
            Include = Include_DocumentFileLog
        }.DisabledIsNull();
    }

    public Include_DocumentFileVersionLog IInclude_DocumentFileVersionLog()
    {
        return new Include_DocumentFileVersionLog
        {
            Include = Include_DocumentFileVersionLog
        }.DisabledIsNull();
    }

    /// <summary>
    /// Follows the same steps as the log builders above. With Include_NoteCategory set to true, the
    /// new object's Include is true before DisabledIsNull runs. With it false, the result is
    /// whatever DisabledIsNull returns for a disabled object.
    /// </summary>
    public Include_NoteCategory IInclude_NoteCategory()
    {
        return new Include_NoteCategory
        {
            Include = Include_NoteCategory
        }.DisabledIsNull();
    }

    /// <summary>
    /// The property is virtual, so a derived model can override how the flag is stored or computed.
    /// The IInclude method reads through any override because it uses the property and not a field.
    /// </summary>
    public virtual bool Include_NoteCategory { get; set; }

    public Include_NoteCategoryParticipatingContactNote IInclude_NoteCategoryParticipatingContactNote()
    {
        return new Include_NoteCategoryParticipatingContactNote
        {
            Include = Include_NoteCategoryParticipatingContactNote
        }.DisabledIsNull();
    }

    public virtual bool Include_NoteCategoryParticipatingContactNote { get; set; }

    public Include_NoteCategoryParticipatingMatterNote IInclude_NoteCategoryParticipatingMatterNote()
    {
        return new Include_NoteCategoryParticipatingMatterNote
        {
            Include = Include_NoteCategoryParticipatingMatterNote
        }.DisabledIsNull();
    }

    public virtual bool Include_NoteCategoryParticipatingMatterNote { get; set; }

    public Include_ContactNote IInclude_ContactNote()
    {
        return new Include_ContactNote
        {
            Include = Include_ContactNote
        }.DisabledIsNull();
    }

    public virtual bool Include_ContactNote { get; set; }

    public Include_MatterNote IInclude_MatterNote()
    {
        return new Include_MatterNote
        {
            Include = Include_MatterNote
        }.DisabledIsNull();
    }

    public virtual bool Include_MatterNote { get; set; }

    public Include_CalendarEntryNote IInclude_CalendarEntryNote()
    {
        return new Include_CalendarEntryNote
        {
            Include = Include_CalendarEntryNote
        }.DisabledIsNull();
    }

    public virtual bool Include_CalendarEntryNote { get; set; }

    public Include_DocumentFolderNote IInclude_DocumentFolderNote()
    {
        return new Include_DocumentFolderNote
        {
            Include = Include_DocumentFolderNote
        }.DisabledIsNull();
    }

    public virtual bool Include_DocumentFolderNote { get; set; }

    public Include_DocumentFileNote IInclude_DocumentFileNote()
    {
        return new Include_DocumentFileNote
        {
            Include = Include_DocumentFileNote
        }.DisabledIsNull();
    }

    public virtual bool Include_DocumentFileNote { get; set; }

    public Include_DocumentFileVersionNote IInclude_DocumentFileVersionNote()
    {
        return new Include_DocumentFileVersionNote
        {
            Include = Include_DocumentFileVersionNote
        }.DisabledIsNull();
    }

    public virtual bool Include_DocumentFileVersionNote { get; set; }

    public Include_NoteNote IInclude_NoteNote()
    {
        return new Include_NoteNote
        {
            Include = Include_NoteNote
        }.DisabledIsNull();
    }

    public virtual bool Include_NoteNote { get; set; }

    public Include_UnmappedNote IInclude_UnmappedNote()
    {
        return new Include_UnmappedNote
        {
            Include = Include_UnmappedNote
        }.DisabledIsNull();
    }

    public virtual bool Include_UnmappedNote { get; set; }

    /// <summary>
    /// The security builders follow the same copy-then-DisabledIsNull steps, one per record kind,
    /// and each reads only its own flag.
    /// </summary>
    public Include_ContactSecurity IInclude_ContactSecurity()
    {
        return new Include_ContactSecurity
        {
            Include = Include_ContactSecurity
        }.DisabledIsNull();
    }

    public virtual bool Include_ContactSecurity { get; set; }

    public Include_MatterSecurity IInclude_MatterSecurity()
    {
        return new Include_MatterSecurity
        {
            Include = Include_MatterSecurity
        }.DisabledIsNull();
    }

    public virtual bool Include_MatterSecurity { get; set; }

    public Include_CalendarEntrySecurity IInclude_CalendarEntrySecurity()
    {
        return new Include_CalendarEntrySecurity
        {
            Include = Include_CalendarEntrySecurity
        }.DisabledIsNull();
    }

    public virtual bool Include_CalendarEntrySecurity { get; set; }

    public Include_DocumentFolderSecurity IInclude_DocumentFolderSecurity()
    {
        return new Include_DocumentFolderSecurity
        {
            Include = Include_DocumentFolderSecurity
        }.DisabledIsNull();
    }

    public virtual bool Include_DocumentFolderSecurity { get; set; }

    public Include_DocumentFileSecurity IInclude_DocumentFileSecurity()
    {
        return new Include_DocumentFileSecurity
        {
            Include = Include_DocumentFileSecurity
        }.DisabledIsNull();
    }

    public virtual bool Include_DocumentFileSecurity { get; set; }

    /// <summary>
    /// Starts false, which is already the default for bool. Unlike the flags above, this file gives
    /// it no IInclude builder.
    /// </summary>
    public virtual bool Include_DocumentFileVersionSecurity { get; set; } = false;
}
