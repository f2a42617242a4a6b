using System;
using System.Text.Json;
using UniversalMigrator.Common.Json;
using UniversalMigrator.Common.Json.ContentBuilders;

namespace UniversalMigrator.Connectivity.Lawmatics;

/// <summary>v1 Contact Type</summary>
public record CustomContactTypeJson : JsonBase<CustomContactTypeJsonAttributes, CustomContactTypeJsonLinks>;
