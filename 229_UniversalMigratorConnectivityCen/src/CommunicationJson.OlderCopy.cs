/*
 * Empty abstract base record for communication JSON records like MsgCommunicationJson.
 */
using System.Text.Json;


namespace UniversalMigrator.Connectivity.CenterBase;


public abstract record CommunicationJson : JsonRecord {
}
