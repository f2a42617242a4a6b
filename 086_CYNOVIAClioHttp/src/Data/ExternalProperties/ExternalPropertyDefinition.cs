/*
 * Base record for a named external property that finds its entry in a set of external properties.
 * It compares its own Name with each stored name after passing that name through TranslateName.
 * The virtual default and removal settings give subclasses switches to override.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Data.ExternalProperties;

public abstract record ExternalPropertyDefinition : DisplayRecord
{
    public string Name { get; init; }

    protected virtual string? DefaultValue => "";
    protected virtual bool RemoveDefaultValues => true;
    protected virtual bool RemoveNullValues => true;
    protected virtual bool RemoveEmptyValues => true;
    protected virtual bool RemoveBlankValues => true;

    protected ExternalPropertyDefinition(string Name)
    {
        this.Name = Name;
    }


    /// <summary>
    /// Builds a fresh ExternalPropertyState from the JSON list, so the lookup runs over that list
    /// unchanged.
    /// </summary>
    public ExternalPropertyStateItem? TryGetRawValue(IEnumerable<ExternalPropertyJson> This)
    {
        ExternalPropertyState State = new ExternalPropertyState(This);
        ExternalPropertyStateItem? Value = TryGetRawValue(State);

        return Value;
    }

    public ExternalPropertyStateItem? TryGetRawValue(ExternalPropertyState This)
    {
        // The first match wins and null means no match. TranslateName is applied to the stored
        // name, not to this Name, so a subclass can map stored names onto this definition.
        ExternalPropertyStateItem? Item = This.FirstOrDefault(x => Name == TranslateName(x.Name));

        return Item;
    }

    public virtual string TranslateName(string Name) => Name;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
                                                                                             .Data.Add(Name);
}
