/*
 * Marker records deriving from TimeStamp that give the migration start and the phase start their
 * own types.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

using CsvHelper.Configuration.Attributes;

using Microsoft.EntityFrameworkCore;


namespace UniversalMigrator.Agents;


public record MigrationStartedTimeStamp
	: TimeStamp
{
}



public record PhaseStartedTimeStamp
	: TimeStamp
{
}
