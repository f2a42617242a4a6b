// Texts of the hand-written record printers of UniversalMigrator.Connectivity.Zoho, in the form the
// compiler gives a record's ToString: the type name, then "Name = value" pairs, each label but the
// first carrying the ", " that separates it from the value before.
namespace Strings.Resources.Connectivity.Zoho;

internal static class DocumentCommentJsonAttributes
{
    /// <summary>
    /// Labels join their values in order: a Resource_Id of r1 and a Comment_Html of &lt;p&gt; print
    /// as "Resource_Id = r1, Comment_Html = &lt;p&gt;".
    /// </summary>
    public const string Resource_Id = "Resource_Id = ";

    public const string Comment_Html = ", Comment_Html = ";

    public const string Children = ", Children = ";

    /// <summary>
    /// EqualityContract holds the type name the printout starts with; changing it renames the type
    /// in every printed record of this class.
    /// </summary>
    public const string EqualityContract = "DocumentCommentJsonAttributes";
}

internal static class DocumentCommentJsonAttributesChildren
{
    public const string Commented_By_ZuId = ", Commented_By_ZuId = ";

    public const string Modified_By_ZuId = ", Modified_By_ZuId = ";

    public const string Created_Time_In_Millis = ", Created_Time_In_Millis = ";

    public const string Modified_Time_In_Millis = ", Modified_Time_In_Millis = ";

    /// <summary>
    /// Comment_Html is the one label here without the leading ", ", so it prints first although it
    /// is declared fifth; declaration order in this class is not print order.
    /// </summary>
    public const string Comment_Html = "Comment_Html = ";

    public const string Comment_Id = ", Comment_Id = ";

    public const string Parent_Comment_Id = ", Parent_Comment_Id = ";

    public const string EqualityContract = "DocumentCommentJsonAttributesChildren";
}

/// <summary>
/// DocumentContentJson and DocumentContentJsonLinks hold only their type names.
/// </summary>
internal static class DocumentContentJson
{
    public const string EqualityContract = "DocumentContentJson";
}

internal static class DocumentContentJsonAttributes
{
    public const string Name = "Name = ";

    public const string Is_Folder = ", Is_Folder = ";

    public const string Storage_Info = ", Storage_Info = ";

    public const string Owner = ", Owner = ";

    public const string Creator = ", Creator = ";

    public const string Parent_Id = ", Parent_Id = ";

    public const string Resource_Type = ", Resource_Type = ";

    public const string Status = ", Status = ";

    public const string Title = ", Title = ";

    public const string Description = ", Description = ";

    public const string Extn = ", Extn = ";

    public const string Modified_By_Zuid = ", Modified_By_Zuid = ";

    public const string Created_Time_In_Millisecond = ", Created_Time_In_Millisecond = ";

    public const string Modified_Time_In_Millisecond = ", Modified_Time_In_Millisecond = ";

    public const string EqualityContract = "DocumentContentJsonAttributes";

    /// <summary>
    /// Container and Document carry no "=" and no separator, unlike every label above them in this
    /// class.
    /// </summary>
    public const string Container = "Container";

    public const string Document = "Document";
}

internal static class DocumentContentJsonLinks
{
    public const string EqualityContract = "DocumentContentJsonLinks";
}
