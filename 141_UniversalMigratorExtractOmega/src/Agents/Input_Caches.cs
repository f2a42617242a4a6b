/*
 * Declares one named, empty subclass of LegacyDatabaseDictionary per legacy record type. Each
 * subclass fixes the database type, the key type and the record type, so the caches can be
 * requested and told apart as distinct types.
 */
using UniversalMigrator.Extract.Omega.Legacy;

namespace UniversalMigrator.Extract.Omega.Agents;

internal class MatterLookupCache : LegacyDatabaseDictionary<LegacyDatabase, string, MatterLookup>;
internal class AddressPhoneTypeCache : LegacyDatabaseDictionary<LegacyDatabase, long, ContactAddressPhoneType>;
internal class ContactClientCache : LegacyDatabaseDictionary<LegacyDatabase, long, ContactClient>;
internal class ContactCache : LegacyDatabaseDictionary<LegacyDatabase, long, Contact>;
internal class MatterRelationshipTypeCache : LegacyDatabaseDictionary<LegacyDatabase, long, MatterRelationshipType>;
internal class TaskPriorityOptionsCache : LegacyDatabaseDictionary<LegacyDatabase, long, TasksPriorityOptions>;
internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, string, User>;
internal class ArCostCache : LegacyDatabaseDictionary<LegacyDatabase, string, ArCost>;
internal class ArFeeCache : LegacyDatabaseDictionary<LegacyDatabase, string, ArFee>;
internal class ArInterestCache : LegacyDatabaseDictionary<LegacyDatabase, string, ArInterest>;
/// <summary>
/// Keyed by the pair of master invoice id and time activity id, so one time activity can have a
/// separate entry for each invoice it relates to.
/// </summary>
internal class InvoiceRelatedTimeActivityCache : LegacyDatabaseDictionary<LegacyDatabase, (long MasterInvoice_Id, long Time_Activity_Id), InvoiceRelatedTimeActivity>;
internal class InvoiceRelatedExpenseActivityCache : LegacyDatabaseDictionary<LegacyDatabase, (long MasterInvoice_Id, long Expense_Activity_Id), InvoiceRelatedExpenseActivity>;
