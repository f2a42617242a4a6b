/*
 * Tracks a set of external properties as two immutable lists. One is the snapshot loaded from JSON
 * and the other is the current list that Add and Remove replace. DeltaOperations compares them by
 * Id and returns the delete, update and add requests that turn the snapshot into the current list.
 * Items without an Id are new and become adds. Applying requests through Add and reading the
 * deltas afterwards is the expected order, since the snapshot never changes after construction.
 */
using CYNOVIA.Clio.Entities;
using CYNOVIA.Clio.Entities.Json;

using System.Collections;
using System.Collections.Immutable;

namespace CYNOVIA.Clio.Http.Data.ExternalProperties;

public class ExternalPropertyState : IEnumerable<ExternalPropertyStateItem>
{
    /// <summary>
    /// Assigned only in the constructor, so it stays the baseline for DeltaOperations.
    /// </summary>
    private readonly ImmutableList<ExternalPropertyStateItem> __InitialState = ImmutableList.Create<ExternalPropertyStateItem>();

    public ImmutableList<ExternalPropertyStateItem> InitialState => __InitialState;

    /// <summary>
    /// Each change swaps in a new list rather than mutating this one.
    /// </summary>
    private ImmutableList<ExternalPropertyStateItem> __CurrentState = ImmutableList.Create<ExternalPropertyStateItem>();

    public ImmutableList<ExternalPropertyStateItem> CurrentState => __CurrentState;

    public ExternalPropertyState()
    {
    }

    public ExternalPropertyState(IEnumerable<ExternalPropertyJson> Properties)
    {
        foreach (ExternalPropertyJson Item in Properties)
        {
            ExternalPropertyStateItem e = new ExternalPropertyStateItem()
            {
                Id = Item.Id,
                Name = Item.Name,
                Value = Item.Value
            };
            __InitialState = __InitialState.Add(e);
        }
        // Both fields start as the same immutable instance, and later changes to the current list
        // leave the snapshot untouched.
        __CurrentState = __InitialState;
    }

    /// <summary>
    /// Searches only the current list, so removed items are not found, and the first match wins if
    /// names repeat.
    /// </summary>
    public ExternalPropertyStateItem? this[string Name] => CurrentState.Where(x => x.Name.AsText().Equals(Name)).FirstOrDefault();

    /// <summary>
    /// Items without an Id never match, because a null long? never equals a long.
    /// </summary>
    public ExternalPropertyStateItem? this[long ID] => CurrentState.Where(x => x.Id == ID).FirstOrDefault();

    public List<ExternalPropertyRequest> DeltaOperations()
    {
        // Snapshot items whose Id no longer appears in the current list become deletes, and those
        // with a null Id are dropped. For example, snapshot Ids {1, 2} and current Ids {1} give
        // one delete for Id 2.
        List<DeleteExternalPropertyRequest?> Deletes = InitialState.Where(x => CurrentState.Any(y => y.Id == x.Id) is false)
                                                                    .Select(x => new
                                                                    {
                                                                        x,
                                                                        V = null == x.Id ? null as DeleteExternalPropertyRequest : new DeleteExternalPropertyRequest()
                                                                        {
                                                                            Id = (long)x.Id
                                                                        }
                                                                    })
                                                                    .Where(x => null != x.V)
                                                                    .Select(x => x.V)
                                                                    .ToList();

        // Each snapshot item is paired with the current item that has the same Id. An update
        // carrying the current name and value is emitted only when either one differs. For
        // example, snapshot (1, "a", "x") and current (1, "a", "y") give an update for Id 1 with
        // value "y".
        List<UpdateExternalPropertyRequest?> Updates = InitialState.Select(x => new
                                                                    {
                                                                        x,
                                                                        Existing = CurrentState.FirstOrDefault(y => y.Id == x.Id)
                                                                    })
                                                                    .Where(x => null != x.Existing
                                                                                && null != x.Existing.Id
                                                                                && (x.x.Name.AsText().Equals(x.Existing.Name) is false || x.x.Value != x.Existing.Value))
                                                                    .Select(x => new
                                                                    {
                                                                        x,
                                                                        V = new UpdateExternalPropertyRequest()
                                                                        {
                                                                            Id = (long)x.Existing.Id,
                                                                            Name = x.Existing.Name,
                                                                            Value = x.Existing.Value
                                                                        }
                                                                    })
                                                                    .Select(x => x.V)
                                                                    .ToList();

        // Only items added without an Id become adds, so they are reported once per delta
        // computation.
        List<AddExternalPropertyRequest> Adds = CurrentState.Where(x => x.Id is null)
                                                            .Select(x => new
                                                            {
                                                                x,
                                                                V = new AddExternalPropertyRequest()
                                                                {
                                                                    Name = x.Name,
                                                                    Value = x.Value
                                                                }
                                                            })
                                                            .Select(x => x.V)
                                                            .ToList();

        List<ExternalPropertyRequest> Result = new List<ExternalPropertyRequest>();
        // Requests are gathered as deletes first, then updates, then adds.
        Result.Add(Deletes);
        Result.Add(Updates);
        Result.Add(Adds);

        return Result;
    }

    /// <summary>
    /// ImmutableList.Remove uses record value equality, so it drops the first item equal in Id,
    /// Name and Value.
    /// </summary>
    public void Remove(ExternalPropertyStateItem Item) => __CurrentState = __CurrentState.Remove(Item);

    /// <summary>
    /// Requests are applied one by one in the given order.
    /// </summary>
    public void Add(IEnumerable<ExternalPropertyRequest> Operation)
    {
        foreach (ExternalPropertyRequest I in Operation)
        {
            this.Add(I);
        }
    }

    /// <summary>
    /// Dispatches on the runtime type, and any other request type is ignored.
    /// </summary>
    public void Add(ExternalPropertyRequest Operation)
    {
        if (Operation is AddExternalPropertyRequest add)
        {
            Add(add);
            return;
        }

        if (Operation is UpdateExternalPropertyRequest update)
        {
            Add(update);
            return;
        }

        if (Operation is DeleteExternalPropertyRequest delete)
        {
            Add(delete);
            return;
        }
    }

    /// <summary>
    /// The new item has no Id, which makes DeltaOperations report it as an add.
    /// </summary>
    private void Add(AddExternalPropertyRequest Item) => __CurrentState = __CurrentState.Add(new ExternalPropertyStateItem()
    {
        Name = Item.Name,
        Value = Item.Value
    });

    private void Add(UpdateExternalPropertyRequest Item)
    {
        // Every item with this Id is replaced by a single item appended at the end. If none had
        // the Id, nothing is added, so an update cannot create an item.
        List<ExternalPropertyStateItem> ToRemove = __CurrentState.Where(x => x.Id == Item.Id).ToList();
        __CurrentState = __CurrentState.RemoveRange(ToRemove);

        if (ToRemove.Count > 0)
        {
            __CurrentState = __CurrentState.Add(new ExternalPropertyStateItem()
            {
                Id = Item.Id,
                Name = Item.Name,
                Value = Item.Value
            });
        }
    }

    private void Add(DeleteExternalPropertyRequest Item)
    {
        // Removes every item with this Id, and an Id with no match changes nothing.
        List<ExternalPropertyStateItem> ToRemove = __CurrentState.Where(x => x.Id == Item.Id).ToList();
        __CurrentState = __CurrentState.RemoveRange(ToRemove);
    }

    /// <summary>
    /// Enumeration and LINQ over this object walk the current list, not the snapshot.
    /// </summary>
    public IEnumerator<ExternalPropertyStateItem> GetEnumerator() => CurrentState.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => this.GetEnumerator();
}
