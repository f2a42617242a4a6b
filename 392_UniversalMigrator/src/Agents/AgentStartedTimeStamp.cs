/*
 * Separate TimeStamp record type with no added members, labelled AgentStartedTimeStamp in the
 * debugger.
 */
using System;
using System.Diagnostics;

namespace UniversalMigrator.Agents;

[DebuggerDisplay(DebuggerDisplayString,Type = nameof(AgentStartedTimeStamp))]
public record AgentStartedTimeStamp : TimeStamp;
