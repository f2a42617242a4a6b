/*
 * Holds one breadcrumb entry as an immutable record of five strings, each set through an init
 * accessor. Its debugger display adds Title to whatever the base builder produces.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

public record SectionCrumbJson : JsonBase
{
    private readonly string title;
    private readonly string linkUrl;
    private readonly string faClass;
    private readonly string pictureUrl;
    private readonly string linkLevel;
    public string Title
    {
        get => title;
        init => title = value;
    }

    public string LinkUrl
    {
        get => linkUrl;
        init => linkUrl = value;
    }

    public string FaClass
    {
        get => faClass;
        init => faClass = value;
    }

    public string PictureUrl
    {
        get => pictureUrl;
        init => pictureUrl = value;
    }

    public string LinkLevel
    {
        get => linkLevel;
        init => linkLevel = value;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Title);

	public SectionCrumbJson()
	{
        // Title, LinkUrl and LinkLevel start as empty strings. FaClass and PictureUrl are not
        // assigned here, so they keep the field default unless an initializer sets them.
        title = string.Empty;
        linkUrl = string.Empty;
        linkLevel = string.Empty;
	}
}
