/*
 * Holds the package list of an update configuration as an immutable record, with factories that
 * build it from an array or any sequence of packages.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.DataExtensions;
using System.CollectionExtensions;
using System.Linq;
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UpdateFramework.Data
{
    public record ConfigurationJson : DisplayRecord
    {
        public ConfigurationJson()
        {
            // Starts empty so a configuration made with the default constructor never has a null
            // list.
            Packages = ImmutableList<PackageJson>.Empty;
        }

        public ImmutableList<PackageJson> Packages { get; init; }

        public static ConfigurationJson From(params PackageJson[] Packages)
        {
            // Forwards to the sequence overload, so both factories copy the input into a new
            // immutable list.
            return From(Packages.AsEnumerable());
        }

        public static ConfigurationJson From(IEnumerable<PackageJson> Packages)
        {
            return new()
            {
                Packages = Packages.ToImmutableList()
            };
        }
    }
}
