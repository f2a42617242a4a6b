/*
 * Reads the request adapter that a Graph request builder holds in a non-public property. The
 * property is located once by reflection, matching both its name and its type.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Reflection;
using Microsoft.Graph;
using Microsoft.Graph.Core;
using Microsoft.Graph.Core.Requests;
using Microsoft.Graph.Drives.Item.Items.Item;
using Microsoft.Graph.Models;
using Microsoft.Kiota.Abstractions;
using Microsoft.Kiota.Abstractions.Authentication;

namespace UniversalMigrator.Connectivity.Graph;

public static class BaseRequestBuilderExtensions
{
    /// <summary>
    /// First throws during type initialization if no such property exists, so every later use of
    /// this class fails.
    /// </summary>
    private static PropertyInfo RequestAdapterProperty { get; } =
        typeof(BaseRequestBuilder).GetProperties(BindingFlags.Instance | BindingFlags.NonPublic)
        .Where(x => x.Name.AsText().Equals("RequestAdapter"))
        .Where(x => x.PropertyType == typeof(IRequestAdapter))
        .First();

    /// <summary>
    /// Returns null if the stored value is not an IRequestAdapter.
    /// </summary>
    public static IRequestAdapter? GetRequestAdapter(this BaseRequestBuilder This) =>
        RequestAdapterProperty.GetValue(This) as IRequestAdapter;
}
