/*
 * Describes a change to an account as a set of Optional fields and turns it into a dynamic object
 * for the request body. GetNextContent overrides the RequestBase member and builds a new
 * ExpandoObject, passing each field through AddProperty or AddRef under its own C# property name.
 * IRequest<AccountJson> pairs this request with the AccountJson type.
 */
#nullable enable
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Quickbooks;

public record AccountRequest
      : RequestBase, IRequest<AccountJson>
{
    /// <summary>
    /// Every field starts as default(Optional&lt;T&gt;), so an object initializer sets only the
    /// fields it names and leaves the rest at that default.
    /// </summary>
    public Optional<string>                    SyncToken                  { get; init; } = default;
    public Optional<string>                    CurrencyId                 { get; init; } = default;
    public Optional<string>                    ParentAccountId            { get; init; } = default;
    public Optional<string>                    Name                       { get; init; } = default;
    public Optional<string>                    Description                { get; init; } = default;
    public Optional<AccountClassification>     Classification             { get; init; } = default;
    public Optional<AccountType1>              Type1                      { get; init; } = default;
    public Optional<AccountType2>              Type2                      { get; init; } = default;
    public Optional<string>                    Identifier_AccountNumber   { get; init; } = default;
    public Optional<bool>                      IsActive                   { get; init; } = default;

    /// <summary>
    /// Keys come from nameof, so renaming a property here also renames the key it is added under,
    /// for example Identifier_AccountNumber or Type1. CurrencyId and ParentAccountId go through
    /// AddRef, and every other field goes through AddProperty.
    /// </summary>
    protected override object? GetNextContent()
        => new ExpandoObject()
        .AddProperty(SyncToken,                nameof(SyncToken))
        .AddRef(    CurrencyId,                nameof(CurrencyId))
        .AddRef(    ParentAccountId,           nameof(ParentAccountId))
        .AddProperty(Name,                     nameof(Name))
        .AddProperty(Description,              nameof(Description))
        .AddProperty(Classification,           nameof(Classification))
        .AddProperty(Type1,                    nameof(Type1))
        .AddProperty(Type2,                    nameof(Type2))
        .AddProperty(Identifier_AccountNumber, nameof(Identifier_AccountNumber))
        .AddProperty(IsActive,                 nameof(IsActive));
}
