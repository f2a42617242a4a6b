/*
 * Collects the Entity Framework properties of a packet-shaped entity by their dotted path and
 * returns them in one fixed order. Add routes each context: a path with no parts left is matched
 * by name to one of the scalar slots, a path with parts left is forwarded to a nested builder
 * created on first use, and anything unmatched goes to the base class's unmapped handling.
 * GetOrderedProperties then lays out the slots, nested builders and unmapped keys in a set
 * sequence. The unmapped keys are split by whether their nested packet has an Id anywhere below
 * it. HasId and the key ordering both read the base's UnmappedGroupProperties, so they reflect
 * only what Add has seen so far.
 */
using Microsoft.EntityFrameworkCore.Metadata;

namespace UniversalMigrator.Storage;

public class PacketColumnOrderBuilder : ColumnOrderBuilder
{
    /// <summary>
    /// Scalar slots, each filled by Add when a path with no remaining parts equals the property's
    /// name. A later match for the same name overwrites the earlier value.
    /// </summary>
    public IMutableProperty? Status { get; set; }
    public IMutableProperty? Type { get; set; }
    public IMutableProperty? Id { get; set; }
    public IMutableProperty? Kind { get; set; }
    public IMutableProperty? Role { get; set; }
    public IMutableProperty? Stage { get; set; }
    public IMutableProperty? DisplayOrder { get; set; }
    public IMutableProperty? ReferenceCode { get; set; }
    public IMutableProperty? FullName { get; set; }
    public IMutableProperty? Subject { get; set; }
    public IMutableProperty? Description { get; set; }
    public IMutableProperty? Prefix { get; set; }
    public IMutableProperty? FirstName { get; set; }
    public IMutableProperty? MiddleName { get; set; }
    public IMutableProperty? LastName { get; set; }
    public IMutableProperty? Suffix { get; set; }
    public IMutableProperty? UserName { get; set; }
    public IMutableProperty? Password { get; set; }
    public IMutableProperty? Date { get; set; }
    public IMutableProperty? Action { get; set; }
    public IMutableProperty? IsPrimary { get; set; }
    public IMutableProperty? Location { get; set; }
    public IMutableProperty? CountryCode { get; set; }
    public IMutableProperty? PhoneNumber { get; set; }
    public IMutableProperty? Extension { get; set; }
    public IMutableProperty? Value { get; set; }
    public IMutableProperty? AttentionTo { get; set; }
    public IMutableProperty? Street1 { get; set; }
    public IMutableProperty? Street2 { get; set; }
    public IMutableProperty? Street3 { get; set; }
    public IMutableProperty? Street4 { get; set; }
    public IMutableProperty? Street5 { get; set; }
    public IMutableProperty? Street6 { get; set; }
    public IMutableProperty? City { get; set; }
    public IMutableProperty? Region { get; set; }
    public IMutableProperty? PostalCode { get; set; }
    public IMutableProperty? County { get; set; }
    public IMutableProperty? Country { get; set; }

    /// <summary>
    /// Nested builders for navigation paths. Each starts null, is created by Add on the first path
    /// whose leading part is its name, and is reused for every later path under that name.
    /// </summary>
    public PacketColumnOrderBuilder? Parent { get; set; }
    public PacketColumnOrderBuilder? Child { get; set; }
    public PacketColumnOrderBuilder? Container { get; set; }
    public PacketColumnOrderBuilder? RelatedTo { get; set; }
    public PacketColumnOrderBuilder? Participant { get; set; }
    public PacketColumnOrderBuilder? AssignedTo { get; set; }
    public ChildColumnOrderBuilder? Created { get; set; }
    public ChildColumnOrderBuilder? Updated { get; set; }
    public ChildColumnOrderBuilder? Deleted { get; set; }
    public FolderNameColumnOrderBuilder? Folder { get; set; }
    public FileNameColumnOrderBuilder? File { get; set; }
    public StreamMemberColumnOrderBuilder? Source { get; set; }
    public ChildColumnOrderBuilder? Meta { get; set; }

    /// <summary>
    /// True when this packet, or any packet builder nested in its unmapped groups, has an Id.
    /// GetUnmappedPropertyKeyOrder uses it to split keys.
    /// </summary>
    public bool HasId() => HasDirectId() || HasChildId();

    public bool HasDirectId() => Id is not null;

    /// <summary>
    /// Recurses through HasId, so an Id at any depth counts. Only group values that are
    /// PacketColumnOrderBuilder are inspected, and other builder types count as having no Id.
    /// </summary>
    public bool HasChildId() => UnmappedGroupProperties.Values.OfType<PacketColumnOrderBuilder>().Any(x => x.HasId());

    /// <summary>
    /// Splits the base's unmapped keys into two lists: those whose group holds an Id somewhere, and
    /// the rest. Each list is sorted case-insensitively.
    /// </summary>
    protected void GetUnmappedPropertyKeyOrder(out List<string> WithIds, out List<string> Other)
    {
        // Keys with no PacketColumnOrderBuilder group entry count as having no Id. For keys 'b',
        // 'A', 'c' where only c's group holds an Id, the sort gives WithIds [c] and Other [A, b].
        // Both sorts are stable, so the base order survives only between keys that are equal after
        // upper-casing, such as 'a' and 'A'.
        var unmappedPropertyKeyOrder = base.GetUnmappedPropertyKeyOrder()
            .Select(x => new
            {
                x,
                HasId = UnmappedGroupProperties.TryGetValue(x, out var y) && y is PacketColumnOrderBuilder z && z.HasId(),
            })
            .OrderByDescending(a => a.HasId)
            .ThenBy(a => a.x.ToUpperInvariant())
            .Select(a => new { a.HasId, a.x })
            .ToList();

        // Each Where pass keeps the sorted order within its own list.
        WithIds = unmappedPropertyKeyOrder.Where(x => x.HasId).Select(x => x.x).ToList();
        Other = unmappedPropertyKeyOrder.Where(x => !x.HasId).Select(x => x.x).ToList();
    }

    /// <summary>
    /// Returns the same keys as the base, but with every Id-bearing key ahead of the rest.
    /// </summary>
    protected override List<string> GetUnmappedPropertyKeyOrder()
    {
        GetUnmappedPropertyKeyOrder(out List<string> withIds, out List<string> other);

        var results = new List<string>();
        results.Add(withIds);
        results.Add(other);

        return results;
    }

    /// <summary>
    /// Builders produced through this factory are packet builders. That is what lets HasChildId and
    /// the key split look for Ids inside unmapped groups.
    /// </summary>
    protected override ColumnOrderBuilder CreateChildColumnOrderBuilder() => new PacketColumnOrderBuilder();

    /// <summary>
    /// When no parts are left, the whole CurrentPath is compared to the scalar names. When parts
    /// are left, only the leading CurrentPathPart is compared to the navigation names. A match
    /// returns at once, while a name that matches nothing in its branch falls through to base.Add.
    /// </summary>
    public override void Add(ColumnOrderBuilderContext Context)
    {
        if (Context.NextPathParts.IsEmpty)
        {
            // Add class properties

            if (Context.CurrentPath == nameof(Status))
            {
                Status = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Type))
            {
                Type = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Id))
            {
                // Setting Id makes HasDirectId true. If this builder is an unmapped group of
                // another packet builder, that also moves its key into the other builder's
                // Id-bearing list.
                Id = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Kind))
            {
                Kind = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Role))
            {
                Role = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Stage))
            {
                Stage = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(DisplayOrder))
            {
                DisplayOrder = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(ReferenceCode))
            {
                ReferenceCode = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Date))
            {
                Date = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(FullName))
            {
                FullName = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Subject))
            {
                Subject = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Description))
            {
                Description = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Prefix))
            {
                Prefix = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(FirstName))
            {
                FirstName = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(MiddleName))
            {
                MiddleName = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(LastName))
            {
                LastName = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Suffix))
            {
                Suffix = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(UserName))
            {
                UserName = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Password))
            {
                Password = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Action))
            {
                Action = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(IsPrimary))
            {
                IsPrimary = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Location))
            {
                Location = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(CountryCode))
            {
                CountryCode = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(PhoneNumber))
            {
                PhoneNumber = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Extension))
            {
                Extension = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Value))
            {
                Value = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(AttentionTo))
            {
                AttentionTo = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Street1))
            {
                Street1 = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Street2))
            {
                Street2 = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Street3))
            {
                Street3 = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Street4))
            {
                Street4 = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Street5))
            {
                Street5 = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Street6))
            {
                Street6 = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(City))
            {
                City = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Region))
            {
                Region = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(PostalCode))
            {
                PostalCode = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(County))
            {
                County = Context.Value;
                return;
            }

            if (Context.CurrentPath == nameof(Country))
            {
                Country = Context.Value;
                return;
            }
        }
        else
        {
            // Add child object graph objects

            if (Context.CurrentPathPart == nameof(Parent))
            {
                // For a path such as Parent.Id, the first call creates the Parent builder and
                // later Parent paths reuse it. The same context is handed to it through AddChild.
                if (Parent is null)
                {
                    Parent = new();
                }

                Parent.AddChild(Context);
                return;
            }

            if (Context.CurrentPathPart == nameof(Child))
            {
                if (Child is null)
                {
                    Child = new();
                }

                Child.AddChild(Context);
                return;
            }

            if (Context.CurrentPathPart == nameof(Container))
            {
                if (Container is null)
                {
                    Container = new();
                }

                Container.AddChild(Context);
                return;
            }

            if (Context.CurrentPathPart == nameof(AssignedTo))
            {
                if (AssignedTo is null)
                {
                    AssignedTo = new();
                }

                AssignedTo.AddChild(Context);
                return;
            }

            if (Context.CurrentPathPart == nameof(RelatedTo))
            {
                if (RelatedTo is null)
                {
                    RelatedTo = new();
                }

                RelatedTo.AddChild(Context);
                return;
            }

            if (Context.CurrentPathPart == nameof(Participant))
            {
                if (Participant is null)
                {
                    Participant = new();
                }

                Participant.AddChild(Context);
                return;
            }

            // Folder, File and Source use their own builder types, so paths under them are matched
            // by those classes rather than by the packet slots.
            if (Context.CurrentPathPart == nameof(Folder))
            {
                if (Folder is null)
                {
                    Folder = new FolderNameColumnOrderBuilder();
                }

                Folder.AddChild(Context);

                return;
            }

            if (Context.CurrentPathPart == nameof(File))
            {
                if (File is null)
                {
                    File = new FileNameColumnOrderBuilder();
                }

                File.AddChild(Context);

                return;
            }

            if (Context.CurrentPathPart == nameof(Source))
            {
                if (Source is null)
                {
                    Source = new StreamMemberColumnOrderBuilder();
                }

                Source.AddChild(Context);

                return;
            }

            // Created, Updated, Deleted and Meta are ChildColumnOrderBuilder instances rather than
            // packet builders, so they have no HasId of their own.
            if (Context.CurrentPathPart == nameof(Created))
            {
                if (Created is null)
                {
                    Created = new();
                }

                Created.AddChild(Context);
                return;
            }

            if (Context.CurrentPathPart == nameof(Updated))
            {
                if (Updated is null)
                {
                    Updated = new();
                }

                Updated.AddChild(Context);
                return;
            }

            if (Context.CurrentPathPart == nameof(Deleted))
            {
                if (Deleted is null)
                {
                    Deleted = new();
                }

                Deleted.AddChild(Context);
                return;
            }

            if (Context.CurrentPathPart == nameof(Meta))
            {
                if (Meta is null)
                {
                    Meta = new();
                }

                Meta.AddChild(Context);
                return;
            }
        }

        // Add unmapped properties

        base.Add(Context);
    }

    /// <summary>
    /// Emits a fixed sequence. It starts with status and identity, then naming and person fields,
    /// then Source, Folder and File, then contact and address fields. Next come unmapped keys
    /// without Ids, then Parent, Child and Container, then unmapped keys with Ids. The assignment
    /// and participant links follow, then the audit builders, with Meta last. The list position is
    /// the returned order, so moving a line reorders the result. Location and Date are emitted
    /// after Description rather than in their declaration order.
    /// </summary>
    public override IEnumerable<IMutableProperty> GetOrderedProperties()
    {
        // Called once so that both unmapped slices come from the same sort.
        GetUnmappedPropertyKeyOrder(out List<string> withIds, out List<string> other);

        var results = new List<IMutableProperty>();

        results.Add(Status);
        results.Add(Type);
        results.Add(Id);
        results.Add(Kind);
        results.Add(Role);
        results.Add(Stage);
        results.Add(DisplayOrder);
        results.Add(ReferenceCode);
        results.Add(FullName);
        results.Add(Subject);
        results.Add(Description);
        results.Add(Location);
        results.Add(Date);
        results.Add(Prefix);
        results.Add(FirstName);
        results.Add(MiddleName);
        results.Add(LastName);
        results.Add(Suffix);
        results.Add(UserName);
        results.Add(Password);
        results.Add(Source);
        results.Add(Folder);
        results.Add(File);
        results.Add(Action);
        results.Add(IsPrimary);
        results.Add(CountryCode);
        results.Add(PhoneNumber);
        results.Add(Extension);
        results.Add(Value);
        results.Add(AttentionTo);
        results.Add(Street1);
        results.Add(Street2);
        results.Add(Street3);
        results.Add(Street4);
        results.Add(Street5);
        results.Add(Street6);
        results.Add(City);
        results.Add(Region);
        results.Add(PostalCode);
        results.Add(County);
        results.Add(Country);
        // Unmapped keys with no Id below them sit between the address fields and the hierarchy
        // links.
        results.Add(GetUnmappedProperties(other));
        results.Add(Parent);
        results.Add(Child);
        results.Add(Container);
        // Unmapped keys that lead to an Id follow Container, so they are placed next to the other
        // hierarchy links.
        results.Add(GetUnmappedProperties(withIds));
        results.Add(AssignedTo);
        results.Add(RelatedTo);
        results.Add(Participant);
        results.Add(Created);
        results.Add(Updated);
        results.Add(Deleted);
        results.Add(Meta);

        return results;
    }
}
