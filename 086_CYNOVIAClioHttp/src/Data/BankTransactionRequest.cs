/*
 * Describes a bank transaction and builds its body as an ExpandoObject. The bank account, client
 * and matter references go through AddIdProperty under the names bank_account, client and matter.
 * The remaining values, from date to transaction_type, go through AddProperty under their own
 * snake_case names.
 */
using System;
using System.Dynamic;
using System.Text.Json;

namespace CYNOVIA.Clio.Http.Data;

public class BankTransactionRequest : RequestBase
{
    public Optional<long?> Bank_Account_Id { get; set; } = new();
    public Optional<long?> Client_Id { get; set; } = new();
    public Optional<long?> Matter_Id { get; set; } = new();
    public Optional<DateTimeOffset?> Date { get; set; } = new();
    public Optional<decimal?> Amount { get; set; } = new();
    public Optional<string?> Currency { get; set; } = new();
    public Optional<decimal?> Exchange_Rate { get; set; } = new();
    public Optional<string?> Description { get; set; } = new();
    public Optional<string?> Source { get; set; } = new();
    public Optional<string?> Confirmation { get; set; } = new();
    /// <summary>
    /// Transaction_Type is a plain string here, not an enum, so this class passes its value on
    /// without checking it.
    /// </summary>
    public Optional<string?> Transaction_Type { get; set; } = new();

	protected override object GetNextContent() => new System.Dynamic.ExpandoObject()
        .AddIdProperty(Bank_Account_Id, "bank_account")
        .AddIdProperty(Client_Id, "client")
        .AddIdProperty(Matter_Id, "matter")
        .AddProperty(Date, "date")
        .AddProperty(Amount, "amount")
        .AddProperty(Currency, "currency")
        .AddProperty(Exchange_Rate, "exchange_rate")
        .AddProperty(Description, "description")
        .AddProperty(Source, "source")
        .AddProperty(Confirmation, "confirmation")
        .AddProperty(Transaction_Type, "transaction_type");
}
