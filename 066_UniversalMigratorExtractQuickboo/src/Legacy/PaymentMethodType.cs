/*
 * Payment method kinds; the zero default is Unknown, distinct from Other at 1.
 */
namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

internal enum PaymentMethodType { Unknown = 0, Other, Discover, ECheck, AmericanExpress, Cash, MasterCard, Visa, Check, DebitCard, GiftCard, OtherCreditCard }
