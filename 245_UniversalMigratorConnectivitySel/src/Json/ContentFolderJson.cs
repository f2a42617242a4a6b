/*
 * Seltalio folder record built on the shared document record, adding no fields.
 */
using System.Text.Json.Serialization;

using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.Seltalio.Json;

public record ContentFolderJson : ContentDocumentJsonBase;
