// Stands in for PostSharp.Reflection.DeclarationIdentifier (PostSharp, not served): the number that
// names a declaration in woven code.
namespace PostSharp.Reflection;

public readonly struct DeclarationIdentifier
{
    private readonly long Id;

    public DeclarationIdentifier(long Id)
    {
        this.Id = Id;
    }
}
