/*
 * Turns a payment-method name into a PaymentMethodType by upper-casing it with the invariant
 * culture and matching it against fixed spellings, so letter case is ignored but spacing and
 * punctuation are not.
 */
using System;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

static class PaymentMethodTypes
{
    /// <summary>
    /// For example "visa" matches as Visa, but "Master Card" and the empty string both fall through
    /// to Unknown; a null Input throws from ToUpperInvariant before any match is tried.
    /// </summary>
    public static PaymentMethodType Parse(string Input)
         => Input.ToUpperInvariant() switch
         {
             "CHECK" => PaymentMethodType.Check,
             "VISA" => PaymentMethodType.Visa,
             "MASTERCARD" => PaymentMethodType.MasterCard,
             "AMERICANEXPRESS" => PaymentMethodType.AmericanExpress,
             "DISCOVER" => PaymentMethodType.Discover,
             "CASH" => PaymentMethodType.Cash,
             "ECHECK" => PaymentMethodType.ECheck,
             "DEBITCARD" => PaymentMethodType.DebitCard,
             "OTHERCREDITCARD" => PaymentMethodType.OtherCreditCard,
             "GIFTCARD" => PaymentMethodType.GiftCard,
             "OTHER" => PaymentMethodType.Other,
             _ => PaymentMethodType.Unknown,
         };
}
