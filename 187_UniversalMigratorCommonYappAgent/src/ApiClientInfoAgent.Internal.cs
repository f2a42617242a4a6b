using Microsoft.Playwright;
using System.CommandLine;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Yapp;

namespace UniversalMigrator.Common.Yapp.Agents
{
}
