/*
 * Exposes the MeJson from MeApiQuery as an AsyncValue in its FirstOrDefault form.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Google;

namespace UniversalMigrator.Common.Google.Agents;

public class MeApiCache :
	AsyncValue<MeJson>.FirstOrDefault<MeApiQuery>
{ }
