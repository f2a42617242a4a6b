/*
 * Closes the generic user API client lookup over ServiceContext, ServiceContext and long.
 */
using Intuit.Ipp.Core;
using UniversalMigrator.Agents.Lookups;

namespace UniversalMigrator.Common.Quickbooks.Agents;

public class UserApiClientLookup
  : UserApiClientLookup<ServiceContext, ServiceContext, long>;
