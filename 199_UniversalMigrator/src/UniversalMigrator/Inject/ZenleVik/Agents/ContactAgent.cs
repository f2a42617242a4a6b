/*
 * Writes one contact frame to the target API as either a person or a company, then fills that
 * record's phone, email, postal address and website fields from the contact's child address
 * frames. InjectItemAsync picks the branch by contact kind. Each branch upserts the record (or
 * reuses the stored target id), blanks the field groups that are switched on, and then runs
 * AttachItemsAsync once per enabled group. AttachItemsAsync loads the child frames tied to the
 * contact, sorts them, and offers them to a list of named field mappings in two passes: first by
 * each mapping's preferred filters, then with a filter that accepts any frame. Each field is
 * written by its own update call, built by one of the With_ helpers, and every child frame's
 * outcome is stored on that frame and saved together at the end.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Frozen;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Framework.Storage;
using Microsoft.EntityFrameworkCore;
using System.Reflection;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZenleVik;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.ZenleVik.Agents;

/// <summary>
/// Agent over contact frames; the value returned for each frame is the person or company JSON from
/// the upsert, or null when Include_Contact is switched off.
/// </summary>
class ContactAgent : Agent<ContactPacket, Include_Any, JsonBase<long>>
{
    /// <summary>
    /// Switches checked with IsEnabled: Include_Contact controls the upsert of the record itself,
    /// and the other four control whether the matching field group is cleared and then attached.
    /// </summary>
    public required Include_Contact Include_Contact { protected get; init; }
    public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
    public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
    public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
    public required Include_ContactWebAddress Include_ContactWebAddress { protected get; init; }
    /// <summary>
    /// Maps child address rows to their parent contact; AttachItemsAsync reads Value_To_Rows with
    /// the contact frame id to find the rows of one kind that belong to this contact.
    /// </summary>
    public required Map_Id_To_PolymorphicParentId<PostalAddressPacket, ContactPacket> ContactPostalAddresses { protected get; init; }
    public required Map_Id_To_PolymorphicParentId<EmailAddressPacket, ContactPacket> ContactEmailAddresses { protected get; init; }
    public required Map_Id_To_PolymorphicParentId<PhoneAddressPacket, ContactPacket> ContactPhoneAddresses { protected get; init; }
    public required Map_Id_To_PolymorphicParentId<WebAddressPacket, ContactPacket> ContactWebAddresses { protected get; init; }
    /// <summary>
    /// Passed to WithMeta when the person or company command is built.
    /// </summary>
    public required Map_Id_To_Result<UserPacket, long> Users { protected get; init; }

    /// <summary>
    /// Runs all work for one contact inside Concurrent_Http_Requests.InvokeAsync and returns
    /// whatever the chosen branch assigned to ret inside that callback.
    /// </summary>
    protected override async Task<JsonBase<long>> InjectItemAsync(Frame<ContactPacket> Input, ConcurrentInjectorAgent9Context Context, ApiClient ApiClient, UserJson User)
    {
        JsonBase<long>? ret = default;

        await Concurrent_Http_Requests.InvokeAsync(async Task () =>
        {
            // Only Person and Company are handled; any other kind reaches the throw below.
            if (Input.Final.Kind == ContactPacketKind.Person)
            {
                ret = await InjectPersonAsync(Input, ApiClient, Context);
            }
            else if (Input.Final.Kind == ContactPacketKind.Company)
            {
                ret = await InjectCompanyAsync(Input, ApiClient, Context);
            }
            else
            {
                // The exception carries the frame, the offending kind and the two allowed values,
                // and nothing is upserted for this contact.
                throw StorageAccess.InvalidEnum(Input, Input.Final.Kind, x => x.Final.Kind, [ContactPacketKind.Person, ContactPacketKind.Company]);
            }
        });

        // ret is written inside the lambda, so it is read only after the awaited InvokeAsync has
        // completed.
        return ret;
    }
    /// <summary>
    /// Each With_ helper builds a command with just one field or field group set. It serves as a
    /// mapping's Modifier, and its result is sent as a separate update, so attaching one frame
    /// writes only that field. With_Website, With_Email and With_Address return ContactCommand and
    /// are used for persons and companies alike.
    /// </summary>
    private ContactCommand With_Website(WebAddressPacket Value)
    {
        return new ContactCommand
        {
            Website = Value.Value,
        };
    }
    private ContactCommand With_Email(EmailAddressPacket Value)
    {
        return new ContactCommand
        {
            Email = Value.Value,
        };
    }
    /// <summary>
    /// Copies the six postal parts one to one, with Region going to State and PostalCode to
    /// Zip_Code.
    /// </summary>
    private ContactCommand With_Address(PostalAddressPacket Value)
    {
        return new ContactCommand
        {
            Address = new AddressCommand
            {
                Address1 = Value.Street1,
                Address2 = Value.Street2,
                City = Value.City,
                State = Value.Region,
                Country = Value.Country,
                Zip_Code = Value.PostalCode,
            },
        };
    }
    /// <summary>
    /// The four Attach...Async wrappers differ only in packet type; each passes the matching Order
    /// overload and the matching child-row map to AttachItemsAsync.
    /// </summary>
    private async Task AttachEmailAddressesAsync(string ParentId,
        long? Target_Id,
        ConcurrentInjectorAgent9Context Context,
        List<AddressMapping<EmailAddressPacket>> Mappings,
        Func<long, object, Task> UpdateAsync)
    {
        await AttachItemsAsync(ParentId,
            Target_Id,
            Context,
            Mappings,
            UpdateAsync,
            Order,
            ContactEmailAddresses);
    }
    /// <summary>
    /// Sorts by Location, then by DisplayOrder within a location; ToList returns a new list in that
    /// order.
    /// </summary>
    private List<Frame<EmailAddressPacket>> Order(List<Frame<EmailAddressPacket>> Values)
    {
        return Values
            .OrderBy(x => x.Final.Location)
            .ThenBy(x => x.Final.DisplayOrder)
            .ToList();
    }
    private async Task AttachPostalAddressesAsync(string ParentId,
        long? Target_Id,
        ConcurrentInjectorAgent9Context Context,
        List<AddressMapping<PostalAddressPacket>> Mappings,
        Func<long, object, Task> UpdateAsync)
    {
        await AttachItemsAsync(ParentId,
            Target_Id,
            Context,
            Mappings,
            UpdateAsync,
            Order,
            ContactPostalAddresses);
    }
    private List<Frame<PostalAddressPacket>> Order(List<Frame<PostalAddressPacket>> Values)
    {
        return Values
            .OrderBy(x => x.Final.Location)
            .ThenBy(x => x.Final.DisplayOrder)
            .ToList();
    }
    private async Task AttachWebAddressesAsync(string ParentId,
        long? Target_Id,
        ConcurrentInjectorAgent9Context Context,
        List<AddressMapping<WebAddressPacket>> Mappings,
        Func<long, object, Task> UpdateAsync)
    {
        await AttachItemsAsync(ParentId,
            Target_Id,
            Context,
            Mappings,
            UpdateAsync,
            Order,
            ContactWebAddresses);
    }
    private List<Frame<WebAddressPacket>> Order(List<Frame<WebAddressPacket>> Values)
    {
        return Values
            .OrderBy(x => x.Final.Location)
            .ThenBy(x => x.Final.DisplayOrder)
            .ToList();
    }
    private async Task AttachPhoneAddressesAsync(string ParentId,
        long? Target_Id,
        ConcurrentInjectorAgent9Context Context,
        List<AddressMapping<PhoneAddressPacket>> Mappings,
        Func<long, object, Task> UpdateAsync)
    {
        await AttachItemsAsync(ParentId,
            Target_Id,
            Context,
            Mappings,
            UpdateAsync,
            Order,
            ContactPhoneAddresses);
    }
    /// <summary>
    /// Sorts non-fax frames before fax frames, because false orders before true, and then by
    /// Location and DisplayOrder. Example: a Work fax with DisplayOrder 1 and a Home phone with
    /// DisplayOrder 2 come out with the Home phone first, whatever order the locations have.
    /// </summary>
    private List<Frame<PhoneAddressPacket>> Order(List<Frame<PhoneAddressPacket>> Values)
    {
        return Values
            .Select(x => new
            {
                x,
                IsFax = x.Final.Kind == PhoneAddressPacketKind.Fax
            })
            .OrderBy(x => x.IsFax)
            .ThenBy(x => x.x.Final.Location)
            .ThenBy(x => x.x.Final.DisplayOrder)
            .Select(x => x.x)
            .ToList();
    }

    /// <summary>
    /// Does nothing unless the target record id is known and the contact has at least one child row
    /// of this kind. The frames are loaded and tracked in one context. Both passes and the final
    /// NotFound step change them, and one save at the end writes all of those changes.
    /// </summary>
    private async Task AttachItemsAsync<TPacket>(string ParentId,
        long? Target_Id,
        ConcurrentInjectorAgent9Context Context,
        List<AddressMapping<TPacket>> Mappings,
        Func<long, object, Task> UpdateAsync,
        Func<List<Frame<TPacket>>, List<Frame<TPacket>>> Order,
        Map_Id_To_PolymorphicParentId<TPacket, ContactPacket> RowsToParent
        ) where TPacket : PolymorphicPacket, new()
    {
        if (Target_Id is not null)
        {
            long Target_Id2 = Target_Id.Value;
            // Rows are looked up by the contact frame id, which is passed in as ParentId.
            List<long>? RowIds = RowsToParent.Value_To_Rows[ParentId].ToList();

            if (RowIds is not null && RowIds.Any())
            {
                // The context lives until the end of this block, so the save below must run before
                // it is disposed.
                using var db = ContextFactory.Invoke();

                // Loads only this contact's rows that have an available status, then puts them in
                // the order the caller's Order function gives.
                List<Frame<TPacket>> Frames = Order(db.Set<Frame<TPacket>>().WhereRowIn(RowIds).WhereStatusIsAvailable().ToList());
                foreach (var x in Frames)
                {
                    // Every Result.Id is blanked first so that the loop at the end can find the
                    // frames that neither pass gave a result to.
                    x.Result.Id = "";
                }
                // Unused is a separate list in the same sorted order. Every AttachItemAsync call
                // below shares it, so what one call leaves in it is all that later mappings and
                // the second pass can draw from. Frames stays whole for the NotFound check.
                List<Frame<TPacket>> Unused = Frames.ToList();

                Context.Logger.Information("Attaching {Type} items by Kind", typeof(TPacket));
                Context.Logger.Information("Attaching {Type} items by Preferred Mapping");
                Context.Logger.Information("Attaching {Type} items by Missing Mapping");
                Context.Logger.Information("Attaching {Type} items by Any Mapping");
                // First pass: mappings run in list order, each with its own preference filters, so
                // an earlier mapping gets first choice of the frames that match its filters.
                foreach (var x in Mappings)
                {
                    await AttachItemAsync(ParentId, Target_Id2, Context, x, UpdateAsync, Unused, x.Preferences);
                }

                Context.Logger.Information("Attached {Type} items by Kind");
                Context.Logger.Information("Attached {Type} items by Preferred Mapping");

                // Second pass: the same mappings with a filter that accepts any frame.
                // AttachItemAsync skips mappings filled in the first pass, so only those still
                // empty take from the remaining frames. Example for a company with a Home phone
                // and a fax: PrimaryPhone matches nothing in pass one while FaxPhone can take the
                // fax; in pass two PrimaryPhone is offered the rest, where Order placed the Home
                // phone ahead of any fax.
                foreach (var x in Mappings)
                {
                    await AttachItemAsync(ParentId, Target_Id2, Context, x, UpdateAsync, Unused,
                    [
                        x => true,
                    ]);
                }

                Context.Logger.Information("Attached {Type} items by Any Mapping");

                // Any frame whose Result.Id is still blank here gets a NotFound aggregate id keyed
                // by the contact and "ContactAdditional".
                foreach (var x in Frames)
                {
                    if (string.IsNullOrWhiteSpace(x.Result.Id))
                    {
                        Context.Logger.Information("Tooling did not match a {Type} frame: {FrameId}", typeof(TPacket), x.Id);
                        string AggregateId = Frame.AggregateId(ParentId, "ContactAdditional", "NotFound");
                        SetResultValues(x.Result, AggregateId);
                    }
                }
                // Persists the results, action groups and statuses that both passes and the
                // NotFound step set on the tracked frames.
                await db.SaveChangesFastAsync();
            }
        }
        return;
    }
    /// <summary>
    /// Fills one mapping with at most one frame. Filters are tried in order, and under each filter
    /// the candidates come from Unused through GetConsumingEnumerableFirst. The first frame whose
    /// command builds and whose update call succeeds fills the mapping and ends both loops.
    /// </summary>
    private async Task AttachItemAsync<TPacket>(string ParentId,
        long Target_Id,
        ConcurrentInjectorAgent9Context Context,
        AddressMapping<TPacket> Mapping,
        Func<long, object, Task> UpdateAsync,
        List<Frame<TPacket>> UnusedItems,
        ImmutableArray<Func<Frame<TPacket>, bool>> ItemFilters)
        where TPacket : Packet, new()
    {
        // A non-null Value marks a mapping already filled by an earlier call, so the second pass
        // leaves it alone.
        if (Mapping.Value is null)
        {
            Context.Logger.Information("Attaching {Value} to {Type}", Mapping.Name, typeof(TPacket));

            bool Success = false;

            // Filters run in sequence, so a frame accepted by an earlier filter is tried before
            // any frame that only a later filter accepts.
            foreach (Func<Frame<TPacket>, bool> Filter in ItemFilters)
            {
                foreach (Frame<TPacket> Value in UnusedItems.GetConsumingEnumerableFirst(Filter))
                {
                    try
                    {
                        // Modifier and the update both run inside the try, so an exception from
                        // either one marks this frame Failed and the loop moves on to the next
                        // candidate.
                        object? Command = Mapping.Modifier(Value.Final);

                        await UpdateAsync(Target_Id!, Command);

                        Context.Logger.Information("Attached {Type} frame {FrameId} to {Mapping}",
                            typeof(TPacket), Value.Id, Mapping.Name);

                        string AggregateId = Frame.AggregateId(
                            ParentId,
                            Mapping.Name,
                            "Success"
                            );
                        // The aggregate id combines the contact id, the mapping name and
                        // "Success", so each filled field is recorded per contact.
                        SetResultValues(Value.Result, AggregateId);
                        Value.Action.Group = Context.Action_Group_Success;
                        // Setting Value is what marks the mapping filled for later calls, and it
                        // happens only after the update call has returned.
                        Mapping.Value = Command;
                        Success = true;
                    }
                    catch (Exception ex)
                    {
                        // A failed frame keeps its Failed result and exception status; the mapping
                        // stays unfilled, so the next candidate, or the next filter, is still
                        // tried.
                        Context.Logger.Error(ex, "Error when attaching {Type} frame {FrameId} to {Mapping}",
                            typeof(TPacket), Value.Id, Mapping.Name);
                        
                        string AggregateId = Frame.AggregateId(ParentId, Mapping.Name, "Failed");
                        SetResultValues(Value.Result, AggregateId);
                        Value.Action.Group = Context.Action_Group_Failure;
                        Value.WithStatus(ex);
                    }
                    if (Success)
                    {
                        break;
                    }
                }
                if (Success)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Company branch. Returns the upsert result, or null when Include_Contact is off; in that case
    /// the target id comes from the frame's stored result id instead.
    /// </summary>
    private async Task<JsonBase<long>> InjectCompanyAsync(Frame<ContactPacket> Input, ApiClient ApiClient, ConcurrentInjectorAgent9Context Context)
    {
        CompanyJson? ret = null;

        long? TargetId = default;
        
        if (Include_Contact.IsEnabled())
        {
            Context.Logger.Information("Injecting company");

            // The company name is the contact's computed full name in last, first, middle order.
            var Json = new CompanyCommand
            {
                Name = Input.Final.FullName_Computed(null, PersonNameFields.Last_First_Middle),
            }.WithMeta(Context.Logger, Input.Final, Users);

            // Upserts using the frame's stored target id; the returned Id becomes TargetId for
            // every later step.
            ret = await ApiClient.Company.UpsertAsync(Input.Result.Id, Json);
            TargetId = ret?.Id;
        }
        else
        {
            // When the upsert is off and the stored id does not parse as a long, TargetId stays
            // null. The clearing step is then skipped, and every attach call returns at once.
            TargetId = Input.Result.Id.Parse().AsLong().TryGetValue();
            Context.Logger.Information("Found Target Company Id: {TargetId}", TargetId);
        }

        // Builds one update that blanks every field group whose switch is on, so a field with no
        // matching child frame ends up empty rather than keeping what the target already had. The
        // attach steps below then write the fields one at a time.
        if (TargetId.HasValue)
        {
            long Id = TargetId.Value;

            CompanyCommand JsonUpdate = new();
            bool HasUpdates = false;

            if (Include_ContactPhoneNumber.IsEnabled())
            {
                HasUpdates = true;
                JsonUpdate = JsonUpdate with
                {
                    Fax_Phone_Number = "",
                    Main_Phone_Number = "",
                };
            }
            if (Include_ContactEmailAddress.IsEnabled())
            {
                HasUpdates = true;
                JsonUpdate = JsonUpdate with
                {
                    Email = "",
                };
            }
            if (Include_ContactPostalAddress.IsEnabled())
            {
                HasUpdates = true;
                JsonUpdate = JsonUpdate with
                {
                    Address = new AddressCommand
                    {
                        Address1 = "",
                        Address2 = "",
                        City = "",
                        State = "",
                        Zip_Code = "",
                        Country = "",
                    },
                };
            }
            if (Include_ContactWebAddress.IsEnabled())
            {
                HasUpdates = true;
                JsonUpdate = JsonUpdate with
                {
                    Website = "",
                };
            }

            if (HasUpdates)
            {
                Context.Logger.Information("Clearing person data for import modification");
                // A failed clearing call is logged and ignored, and attaching still goes ahead.
                try
                {
                    await ApiClient.Company.UpdateAsync(Id, JsonUpdate);
                }
                catch (Exception ex)
                {
                    ex.Ignore();
                    Context.Logger.Error(ex);
                }
            }
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Two phone fields: PrimaryPhone prefers a Work phone of Phone kind and FaxPhone
            // prefers any fax. PrimaryPhone comes first in the list, so it chooses first in each
            // pass.
            var Mappings = new List<AddressMapping<PhoneAddressPacket>>
            {
                new()
                {
                    Name = "PrimaryPhone",
                    Modifier = With_Phone_Main,
                    Preferences =
                    [
                        x => x.Final.Location == AddressPacketLocation.Work && x.Final.Kind == PhoneAddressPacketKind.Phone,
                        x => x.Final.Location == AddressPacketLocation.Work && x.Final.Kind == PhoneAddressPacketKind.Phone,
                    ],
                },
                new()
                {
                    Name = "FaxPhone",
                    Modifier = With_Phone_Fax,
                    Preferences =
                    [
                        x => x.Final.Kind == PhoneAddressPacketKind.Fax,
                    ],
                },
            };

            // Each field group has its own try, so an error in one group is logged and the later
            // groups are still attached.
            try
            {
                // Input.Id is the contact frame id used for the child-row lookup and the aggregate
                // ids; the lambda sends each single-field command to the company endpoint.
                await AttachPhoneAddressesAsync(Input.Id, TargetId, Context, Mappings, (Id, Value) =>
                {
                    return ApiClient.Company.UpdateAsync(Id, Value);
                });
            }
            catch (Exception ex)
            {
                ex.Ignore();
                Context.Logger.Error(ex);
            }
        }

        // One email field, preferring a Work email; if none succeeds, the second pass offers it
        // the remaining emails in Order's order.
        if (Include_ContactEmailAddress.IsEnabled())
        {
            var Mappings = new List<AddressMapping<EmailAddressPacket>>
            {
                new()
                {
                    Name = "Email",
                    Modifier = With_Email,
                    Preferences =
                    [
                        x => x.Final.Location == AddressPacketLocation.Work,
                        x => x.Final.Location == AddressPacketLocation.Work,
                    ],
                },
            };

            try
            {
                await AttachEmailAddressesAsync(Input.Id, TargetId, Context, Mappings, (Id, Value) =>
                {
                    return ApiClient.Company.UpdateAsync(Id, Value);
                });
            }
            catch (Exception ex)
            {
                ex.Ignore();
                Context.Logger.Error(ex);
            }
        }

        // The postal and website blocks follow the same pattern, each with one mapping named Main
        // that prefers the Work location.
        if (Include_ContactPostalAddress.IsEnabled())
        {
            var Mappings = new List<AddressMapping<PostalAddressPacket>>
            {
                new()
                {
                    Name = "Main",
                    Modifier = With_Address,
                    Preferences =
                    [
                        x => x.Final.Location == AddressPacketLocation.Work,
                        x => x.Final.Location == AddressPacketLocation.Work,
                    ],
                },
            };

            try
            {

                await AttachPostalAddressesAsync(Input.Id, TargetId, Context, Mappings, (Id, Value) =>
                {
                    return ApiClient.Company.UpdateAsync(Id, Value);
                });
            }
            catch (Exception ex)
            {
                ex.Ignore();
                Context.Logger.Error(ex);
            }
        }

        if (Include_ContactWebAddress.IsEnabled())
        {
            var Mappings = new List<AddressMapping<WebAddressPacket>>
            {
                new()
                {
                    Name = "Main",
                    Modifier = With_Website,
                    Preferences =
                    [
                        x => x.Final.Location == AddressPacketLocation.Work,
                        x => x.Final.Location == AddressPacketLocation.Work,
                    ],
                },
            };

            try
            {
                await AttachWebAddressesAsync(Input.Id, TargetId, Context, Mappings, (Id, Value) =>
                {
                    return ApiClient.Company.UpdateAsync(Id, Value);
                });
            }
            catch (Exception ex)
            {
                ex.Ignore();
                Context.Logger.Error(ex);
            }
        }

        return ret;
    }
    /// <summary>
    /// The phone helpers pass the packet through ContactAgentHelpers.Custom_PhoneOrThrow.
    /// With_Phone_Home, With_Phone_Cell and With_Phone_Work set person fields, With_Phone_Main sets
    /// the company main number, and With_Phone_Fax returns a ContactCommand that both branches use.
    /// </summary>
    private PersonCommand With_Phone_Home(PhoneAddressPacket Value)
    {
        return new PersonCommand
        {
            Home_Phone_Number = ContactAgentHelpers.Custom_PhoneOrThrow(Value),
        };
    }
    private PersonCommand With_Phone_Cell(PhoneAddressPacket Value)
    {
        return new PersonCommand
        {
            Cell_Phone_Number = ContactAgentHelpers.Custom_PhoneOrThrow(Value),
        };
    }
    private PersonCommand With_Phone_Work(PhoneAddressPacket Value)
    {
        return new PersonCommand
        {
            Work_Phone_Number = ContactAgentHelpers.Custom_PhoneOrThrow(Value),
        };
    }
    private CompanyCommand With_Phone_Main(PhoneAddressPacket Value)
    {
        return new CompanyCommand
        {
            Main_Phone_Number = ContactAgentHelpers.Custom_PhoneOrThrow(Value),
        };
    }
    private ContactCommand With_Phone_Fax(PhoneAddressPacket Value)
    {
        return new ContactCommand
        {
            Fax_Phone_Number = ContactAgentHelpers.Custom_PhoneOrThrow(Value),
        };
    }

    /// <summary>
    /// Person branch: the same steps as the company branch, using person fields and the Person
    /// endpoint.
    /// </summary>
    private async Task<JsonBase<long>> InjectPersonAsync(Frame<ContactPacket> Input, ApiClient ApiClient, ConcurrentInjectorAgent9Context Context)
    {
        PersonJson? ret = null;

        long? TargetId = default;

        if (Include_Contact.IsEnabled())
        {
            Context.Logger.Information("Injecting person");

            // First and last names come from the computed helpers, and the middle name goes
            // through ToOptional and BlankIsMissing before being set.
            var Json = new PersonCommand
            {
                First_Name = Input.Final.FirstName_Computed(),
                Middle_Name = Input.Final.MiddleName.ToOptional().BlankIsMissing(),
                Last_Name = Input.Final.LastName_Computed(),
            }.WithMeta(Context.Logger, Input.Final, Users);

            // Same upsert-then-TargetId pattern as the company branch, against the Person
            // endpoint.
            ret = await ApiClient.Person.UpsertAsync(Input.Result.Id, Json);
            TargetId = ret?.Id;
        }
        else
        {
            TargetId = Input.Result.Id.Parse().AsLong().TryGetValue();
            Context.Logger.Information("Found Target Person Id: {TargetId}", TargetId);
        }

        // Person clearing blanks four phone fields rather than two, plus email, address and
        // website, each only when its switch is on.
        if (TargetId.HasValue)
        {
            long Id = TargetId.Value;

            PersonCommand JsonUpdate = new();
            bool HasUpdates = false;

            if (Include_ContactPhoneNumber.IsEnabled())
            {
                HasUpdates = true;
                JsonUpdate = JsonUpdate with
                {
                    Work_Phone_Number = "",
                    Cell_Phone_Number = "",
                    Home_Phone_Number = "",
                    Fax_Phone_Number = "",
                };
            }
            if (Include_ContactEmailAddress.IsEnabled())
            {
                HasUpdates = true;
                JsonUpdate = JsonUpdate with
                {
                    Email = "",
                };
            }
            if (Include_ContactPostalAddress.IsEnabled())
            {
                HasUpdates = true;
                JsonUpdate = JsonUpdate with
                {
                    Address = new AddressCommand
                    {
                        Address1 = "",
                        Address2 = "",
                        City = "",
                        State = "",
                        Zip_Code = "",
                        Country = "",
                    },
                };

            }
            if (Include_ContactWebAddress.IsEnabled())
            {
                HasUpdates = true;
                JsonUpdate = JsonUpdate with
                {
                    Website = "",
                };
            }

            if (HasUpdates)
            {
                Context.Logger.Information("Clearing person data for import modification");
                try
                {
                    await ApiClient.Person.UpdateAsync(Id, JsonUpdate);
                }
                catch (Exception ex)
                {
                    ex.Ignore();
                    Context.Logger.Error(ex);
                }
            }
        }

        if (Include_ContactPhoneNumber.IsEnabled())
        {
            // Four phone fields tried in the order Home, Cell, Work, Fax. Each of the first three
            // prefers a Phone kind at one location, and FaxPhone prefers any fax. Example: with a
            // Mobile phone and a Work phone, pass one can give CellPhone the Mobile number and
            // WorkPhone the Work number, while HomePhone stays empty until the second pass offers
            // it what is left.
            var Mappings = new List<AddressMapping<PhoneAddressPacket>>
            {
                new()
                {
                    Name = "HomePhone",
                    Modifier = With_Phone_Home,
                    Preferences =
                    [
                        x => x.Final.Location == AddressPacketLocation.Home && x.Final.Kind == PhoneAddressPacketKind.Phone,
                    ],
                },
                new()
                {
                    Name = "CellPhone",
                    Modifier = With_Phone_Cell,
                    Preferences =
                    [
                        x => x.Final.Location == AddressPacketLocation.Mobile && x.Final.Kind == PhoneAddressPacketKind.Phone,
                    ],
                },
                new()
                {
                    Name = "WorkPhone",
                    Modifier = With_Phone_Work,
                    Preferences =
                    [
                        x => x.Final.Location == AddressPacketLocation.Work && x.Final.Kind == PhoneAddressPacketKind.Phone,
                    ],
                },
                new()
                {
                    Name = "FaxPhone",
                    Modifier = With_Phone_Fax,
                    Preferences =
                    [
                        x => x.Final.Kind == PhoneAddressPacketKind.Fax,
                    ],
                },
            };

            // As in the company branch, a failure here is logged and the email, postal and web
            // groups still run.
            try
            {
                await AttachPhoneAddressesAsync(Input.Id, TargetId, Context, Mappings, (Id, Value) =>
                {
                    return ApiClient.Person.UpdateAsync(Id, Value);
                });
            }
            catch (Exception ex)
            {
                ex.Ignore();
                Context.Logger.Error(ex);
            }
        }

        // The email, postal and web blocks mirror the company ones but update through the Person
        // endpoint.
        if (Include_ContactEmailAddress.IsEnabled())
        {
            var Mappings = new List<AddressMapping<EmailAddressPacket>>
            {
                new()
                {
                    Name = "Email",
                    Modifier = With_Email,
                    Preferences =
                    [
                        x => x.Final.Location == AddressPacketLocation.Work,
                        x => x.Final.Location == AddressPacketLocation.Work,
                    ],
                },
            };

            try
            {
                await AttachEmailAddressesAsync(Input.Id, TargetId, Context, Mappings, (Id, Value) =>
                {
                    return ApiClient.Person.UpdateAsync(Id, Value);
                });
            }
            catch (Exception ex)
            {
                ex.Ignore();
                Context.Logger.Error(ex);
            }
        }

        if (Include_ContactPostalAddress.IsEnabled())
        {
            var Mappings = new List<AddressMapping<PostalAddressPacket>>
            {
                new()
                {
                    Name = "Main",
                    Modifier = With_Address,
                    Preferences =
                    [
                        x => x.Final.Location == AddressPacketLocation.Work,
                        x => x.Final.Location == AddressPacketLocation.Work,
                    ],
                },
            };

            try
            {
                await AttachPostalAddressesAsync(Input.Id, TargetId, Context, Mappings, (Id, Value) =>
                {
                    return ApiClient.Person.UpdateAsync(Id, Value);
                });
            }
            catch (Exception ex)
            {
                ex.Ignore();
                Context.Logger.Error(ex);
            }
        }

        if (Include_ContactWebAddress.IsEnabled())
        {
            var Mappings = new List<AddressMapping<WebAddressPacket>>
            {
                new()
                {
                    Name = "Main",
                    Modifier = With_Website,
                    Preferences =
                    [
                        x => x.Final.Location == AddressPacketLocation.Work,
                        x => x.Final.Location == AddressPacketLocation.Work,
                    ],
                },
            };

            try
            {
                await AttachWebAddressesAsync(Input.Id, TargetId, Context, Mappings, (Id, Value) =>
                {
                    return ApiClient.Person.UpdateAsync(Id, Value);
                });
            }
            catch (Exception ex)
            {
                ex.Ignore();
                Context.Logger.Error(ex);
            }
        }

        // Null when Include_Contact is off, even if fields were attached to an existing record.
        return ret;
    }
}
