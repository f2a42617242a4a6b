/*
 * Bundles a bill, a line item and an activity into one record.
 */
using CYNOVIA.Clio.Entities.Json;
using UniversalMigrator.Common.Clio;

namespace UniversalMigrator.Extract.Clio.Agents;

internal record BilledLineItemContext( BillJson Bill, LineItemJson LineItem, ActivityJson Activity ) :  DisplayRecord;
