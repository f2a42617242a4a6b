/*
 * Exposes bank accounts as a read-only resource, paged through the base endpoint or fetched singly
 * by id, and defines the record their JSON is read into.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Galnonix;

public class BankAccountEndpoint
        : Endpoint<BankAccountJson>
{
    protected override  IAsyncEnumerable<BankAccountJson>   ListInternalAsync(CancellationToken Token)
        =>  ListAsync<BankAccountJson>("/dynamic/API/V1/bankaccounts", Token);

    public Task<BankAccountJson>        GetAsync(string Id, CancellationToken Token = default)
        =>  GetJsonAsync<BankAccountJson>($"/dynamic/API/V1/bankaccounts/{Id}", Token);
}

public record   BankAccountJson
           :    JsonBase
{
    public string?  Name                { get; init; }
    public string?  BankName            { get; init; }
    public string?  Description         { get; init; }
    public string?  CurrencyCode        { get; init; }
    public long     Status              { get; init; }
    public string?  BankAccountKind     { get; init; }

    /// <summary>
    /// Keeps the base display data and appends the account name; a null Name interpolates to an
    /// empty entry.
    /// </summary>
    public override DisplayBuilder  GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        =>  base.GetDebuggerDisplayBuilder(Builder)
                    .Data
                        .Add($"{Name}");
}
