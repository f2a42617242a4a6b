/*
 * Holds one section's settings as an immutable record built on JsonBase<long>. It stores names,
 * position, icon, URL, visibility values, read-only and lock flags, and optional field ids for the
 * main left, main right and default sort slots. Every value is backed by a readonly field and is
 * set only at creation through init accessors. A changed section must therefore be made as a new
 * record, for example with a with-expression.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

public record SectionJson : JsonBase<long>

{
    private readonly long visibility;
    private readonly bool isReadOnly;
    private readonly int projectTypeId;
    private readonly string name;
    private readonly string internalName;
    private readonly long position;
    private readonly string icon;
    private readonly string url;
    private readonly int customSectionType;
    private readonly int? mainLeftFieldId;
    private readonly int? mainRightFieldId;
    private readonly bool totalMainRight;
    private readonly int? defaultSortFieldId;
    private readonly bool defaultSortIsAsc;
    private readonly int defaultVisibility;
    private readonly bool isLockedForNonProjectAdmin;
    public long Visibility
    {
        get => visibility;
        init => visibility = value;
    }

    public bool IsReadonly
    {
        get => isReadOnly;
        init => isReadOnly = value;
    }

    /// <summary>
    /// customProjectTypeId reads and writes the projectTypeId field. The property and field names
    /// differ, so search for both when tracing this value.
    /// </summary>
    public int customProjectTypeId
	{
        get => projectTypeId;
        init => projectTypeId = value;
    }

    public string Name
    {
        get => name;
        init => name = value;
    }

    public string InternalName
    {
        get => internalName;
        init => internalName = value;
    }

    public long Position
    {
        get => position;
        init => position = value;
    }

    public string Icon
    {
        get => icon;
        init => icon = value;
    }

    public string Url
    {
        get => url;
        init => url = value;
    }

    public int CustomSectionType
    {
        get => customSectionType;
        init => customSectionType = value;
    }

    /// <summary>
    /// These three ids are nullable ints, so null and 0 are different values here. Code that reads
    /// them must handle null on its own path.
    /// </summary>
    public int? MainLeftFieldId
    {
        get => mainLeftFieldId;
        init => mainLeftFieldId = value;
    }

    public int? MainRightFieldId
    {
        get => mainRightFieldId;
        init => mainRightFieldId = value;
    }

    public bool TotalMainRight
    {
        get => totalMainRight;
        init => totalMainRight = value;
    }

    public int? DefaultSortFieldId
    {
        get => defaultSortFieldId;
        init => defaultSortFieldId = value;
    }

    public bool DefaultSortIsAsc
    {
        get => defaultSortIsAsc;
        init => defaultSortIsAsc = value;
    }

    public int DefaultVisibility
    {
        get => defaultVisibility;
        init => defaultVisibility = value;
    }

    public bool IsLockedForNonProjectAdmin
    {
        get => isLockedForNonProjectAdmin;
        init => isLockedForNonProjectAdmin = value;
    }

    /// <summary>
    /// The debugger display appends Name to the output of the base builder.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);

	public SectionJson()
	{
        // The four string properties start empty, so a record built without initializers has no
        // null strings unless an initializer assigns null. Visibility, Position and the flags keep
        // their type defaults.
        name = string.Empty;
        internalName = string.Empty;
        icon = string.Empty;
        url = string.Empty;
	}
}
