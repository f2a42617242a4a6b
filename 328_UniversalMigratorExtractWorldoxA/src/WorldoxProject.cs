/*
 * Reads the list of document names from a Worldox project file in INI format. The extension
 * methods identify a project by the "wdx" file extension. For a tree, that test runs on its Last
 * entry. ParseSafe wraps Parse so that any failure yields an empty project rather than an
 * exception.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Worldox.Agents
{
	internal record WorldoxProject: DisplayRecord
	{
		public ImmutableList<String>	Documents { get; init; }	= ImmutableList.Create<String>();
	}

	internal static class WorldoxProjectExtensions
	{
		public static Boolean	IsWorldoxProject(this DocumentFileCsv This)
		{
			return This.Document_FileNameExtension.AsText().Equals("wdx");
		}
		
		public static Boolean	IsWorldoxProject(this DocumentFileCsvTree This)
		{
			return This.Last.IsWorldoxProject();
		}

	}

	internal static class WorldoxProjectParser
	{
		public static WorldoxProject	ParseSafe(String FileName)
		{
			var Out	= new WorldoxProject();

			try
			{
				Out	= Parse(FileName);
			}
			catch (Exception E)
			{
				// The exception is swallowed, so an unreadable or malformed file gives a project
				// whose Documents list is empty.
				E.Ignore();
			}

			return Out;
		}

		/// <summary>
		/// Repeated keys and sections are accepted, so a file with several FILES sections or
		/// repeated entries still parses.
		/// </summary>
		static IniParser.Parser.IniDataParser	DataParser { get; }	= new(new IniParser.Model.Configuration.IniParserConfiguration
		{
			AllowDuplicateKeys			= true,
			AllowDuplicateSections		= true,
		});

		public static WorldoxProject	Parse(String FileName)
		{
			var Raw		= File.ReadAllText(FileName);
			var Slash	= @"\";

			// Every backslash becomes "&" before parsing, so the returned names contain "&" where
			// the file had backslashes, e.g. a key "a\b.doc" comes back as "a&b.doc".
			Raw				= Raw.Replace(Slash, "&", StringComparison.InvariantCultureIgnoreCase);
			
			var Data		= DataParser.Parse(Raw);

			var Listed		= Data.Sections.Where(x=> x.SectionName.AsText().Equals("FILES"));
			// Only key names are collected, from every FILES section. The values are ignored.
			var Keys		= Listed.SelectMany(x=> x.Keys, (x,y)=> y.KeyName);

			// Distinct removes names repeated within or across sections.
			var Documents	= Keys.Distinct().ToImmutableList();

			var Out	= new WorldoxProject
			{
				Documents		= Documents
			};

			return	Out;
		}

	}
}
