/*
 * Declares ContactJsonMetaDataPostPermanent, an empty record deriving from JsonRecord with no
 * added members.
 */
#region using

using System.Text.Json;
using System.Text.Json.Serialization;
using Site.Mvc;
using Site.Mvc.Diagnostics;

#endregion

namespace UniversalMigrator.Connectivity.LollyLaw;

public record ContactJsonMetaDataPostPermanent : JsonRecord;
