/*
 * Three init-only flags shared by find-or-create option records; any flag left unset reads as
 * true.
 */
namespace CYNOVIA.Clio.Caching.Operations;

public abstract record FindOrCreateOptionsBase : DisplayRecord
{
    public bool Search_Local { get; init; } = true;
    public bool Search_Remote { get; init; } = true;
    public bool Can_Create { get; init; } = true;
}
