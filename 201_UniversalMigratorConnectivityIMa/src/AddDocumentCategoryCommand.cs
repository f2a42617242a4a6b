/*
 * Builds the body of a command that adds a document category by extending the base content with
 * seven optional fields, each keyed by its lowercased property name.
 */
using System;
using System.Dynamic;
using System.Runtime.CompilerServices;
using System.Text.Json;
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Connectivity.IManageWork;
public record AddDocumentCategoryCommand : CommandBase
{
    public Optional<string> Id { get; init; } = new Optional<string>();
    public Optional<string> Description { get; init; } = new Optional<string>();
    public Optional<bool> Hipaa { get; init; } = new Optional<bool>();
    public Optional<bool> Indexable { get; init; } = new Optional<bool>();
    public Optional<bool> Shadow { get; init; } = new Optional<bool>();
    public Optional<bool> Sub_Class_Required { get; init; } = new Optional<bool>();
    /// <summary>
    /// Retain is the only long field among the string and bool ones, and it is added last under the
    /// key "retain".
    /// </summary>
    public Optional<long> Retain { get; init; } = new Optional<long>();
    /// <summary>
    /// AddProperty is chained onto the base result in declaration order, and ToLower keeps
    /// underscores, so Sub_Class_Required becomes the key "sub_class_required".
    /// </summary>
    protected override ExpandoObject GetNextContent()
    {
        return base.GetNextContent().AddProperty(Id, nameof(Id).ToLower())
                                    .AddProperty(Description, nameof(Description).ToLower())
                                    .AddProperty(Hipaa, nameof(Hipaa).ToLower())
                                    .AddProperty(Indexable, nameof(Indexable).ToLower())
                                    .AddProperty(Shadow, nameof(Shadow).ToLower())
                                    .AddProperty(Sub_Class_Required, nameof(Sub_Class_Required).ToLower())
                                    .AddProperty(Retain, nameof(Retain).ToLower());
    }
}
