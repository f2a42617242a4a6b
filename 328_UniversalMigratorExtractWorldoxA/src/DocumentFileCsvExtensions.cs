/*
 * Looks up one of the seven custom version values on a parsed row by its number.
 */
using System;
using UniversalMigrator.Extract.Csv;

namespace UniversalMigrator.Extract.Worldox.Agents
{
    internal static class DocumentFileCsvExtensions
    {
        /// <summary>
        /// Index runs from 1 to 7, and 1 maps to Version_Custom1. Any other value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string Version_Custom(this DocumentFileCsv This, long Index)
        {
            return Index switch
            {
                1 => This.Version_Custom1,
                2 => This.Version_Custom2,
                3 => This.Version_Custom3,
                4 => This.Version_Custom4,
                5 => This.Version_Custom5,
                6 => This.Version_Custom6,
                7 => This.Version_Custom7,
                _ => throw new ArgumentOutOfRangeException(nameof(Index))
            };
        }
    }
}
