/*
 * Holds one tag role as an immutable record on JsonBase<long>, with a name, a selector, a decimal
 * position and a project-owner flag.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

public record TagRoleJson : JsonBase<long>

{
    private readonly string name;
    private readonly string selector;
    /// <summary>
    /// Position is a decimal here, unlike the long Position in SectionJson.
    /// </summary>
    private readonly decimal position;
    private readonly bool isProjectOwner;
    public string Name
    {
        get => name;
        init => name = value;
    }
    public string Selector
    {
        get => selector;
        init => selector = value;
    }

    public decimal Position
    {
        get => position;
        init => position = value;
    }

    public bool IsProjectOwner
    {
        get => isProjectOwner;
        init => isProjectOwner = value;
    }

    /// <summary>
    /// The debugger display appends Name to the base output, then passes IsProjectOwner to the
    /// builder through Status.IsOwner.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Status.IsOwner(IsProjectOwner);
}
