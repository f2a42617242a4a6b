/*
 * Gives payment method records the shared endpoint calls unchanged.
 */
using Serilog;
namespace UniversalMigrator.Connectivity.Quickbooks;

public class PaymentMethodEndpoint : Endpoint<PaymentMethodJson>;
