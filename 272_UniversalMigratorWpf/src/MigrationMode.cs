namespace UniversalMigrator.Wpf;

/// <summary>
/// What a run does: migrate (Default), undo an earlier run (Undo), or nothing while an undo is
/// requested but not confirmed (None).
/// </summary>
public enum MigrationMode
{
	Default,
	Undo,
	None,
}
