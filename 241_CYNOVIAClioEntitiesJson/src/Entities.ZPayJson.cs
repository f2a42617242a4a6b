/*
 * Records for payment participants and credit cards, mapped to tables by their Table attributes.
 * ParticipantJson deserializes into user, contact, card, client account, trust account or null
 * types chosen by a type discriminator, and also carries its own Type value. CreditCardJson links
 * to a user, a contact and an account through id references.
 */
namespace CYNOVIA.Clio.Entities.Json;

using Attributes;
using System.Text.Json.Serialization;

[Table(Name = "PARTICIPANTS", IgnoreMissingTable = true)]
[JsonDerivedType(typeof(JsonNull), TypeDiscriminator.Null)]
[JsonDerivedType(typeof(UserJson), TypeDiscriminator.User)]
[JsonDerivedType(typeof(ContactJson), TypeDiscriminator.Contact)]
[JsonDerivedType(typeof(CreditCardJson), TypeDiscriminator.Account_Card)]
[JsonDerivedType(typeof(UserAccountJson), TypeDiscriminator.Client_Account)]
[JsonDerivedType(typeof(TrustAccountJson), TypeDiscriminator.Client_Trust_Account)]
public record ParticipantJson : JsonRecord<long>
{
    public ParticipantType Type { get; init; }

    public string? Identifier { get; init; }

    public string? Secondary_Identifier { get; init; }

    public bool? Enabled { get; init; }

    public string? Name { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Type)
            .Data.Add(Name)
            .Status.IsEnabled(Enabled ?? true);
    }
}

[Table(Schema = "ZPAY", Name = "CREDIT_CARDS")]
public record CreditCardJson : JsonBase<long, CreditCardJson>
{
    public string? Number { get; init; }

    /// <summary>
    /// Expiry parts are kept as strings, so a month such as "03" keeps its leading zero.
    /// </summary>
    public string? Expiry_Month { get; init; }

    public string? Expiry_Year { get; init; }

    public CreditCardType Card_Type { get; init; }

    public IdReferenceJson<long, UserJson>? User { get; init; }

    public IdReferenceJson<long, ContactJson>? Contact { get; init; }

    public IdReferenceJson<long, UserAccountJson>? Account { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(Card_Type)
            .Data.Add(Number)
            .Postfix.Add($"{Expiry_Month}/{Expiry_Year}");
    }
}
