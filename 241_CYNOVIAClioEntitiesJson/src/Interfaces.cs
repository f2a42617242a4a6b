/*
 * Declares single-property interfaces that let code read one shared field from any JSON entity
 * that implements them, without knowing the concrete type. The field is mostly a nullable long id,
 * a flag or a timestamp. Each interface declares exactly one property, and all of them are
 * read-only except ISize.
 */
using System;
using System.Collections.Immutable;

namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
/// Implementing this also requires IETagIsNotReliable, so every type that exposes custom field
/// values carries that interface as well. The dictionary is keyed by a long.
/// </summary>
public interface IHasCustomFieldValues : IETagIsNotReliable
{
  public ImmutableDictionary<long, CustomFieldValueJson> Custom_Field_Values { get; }
}

public interface IHasExternalPropertyValues
{
  /// <summary>
  /// The nullable wrapper lets an absent list be null, separate from an empty array, and avoids a
  /// default ImmutableArray, whose members throw when used.
  /// </summary>
  public ImmutableArray<ExternalPropertyJson>? External_Properties { get; }
}

public interface ILocked
{
  public bool Locked { get; }
}

public interface IMatter_Id
{
  public long? Matter_Id { get; }
}

public interface IMatter_Note_Id
{
  public long? Matter_Note_Id { get; }
}

public interface IName
{
  public string Name { get; }
}

public interface IOriginal_Bank_Account_Id
{
  // The Clio field is called both "original_bank_account" and "source_bank_account".
  // To avoid confusion, we're going to settle on calling it the "source_bank_account_id" from
  // now on
  public long? Source_Bank_Account_Id { get; }
}

public interface IOriginal_Bill_Id
{
  public long? Original_Bill_Id { get; }
}

public interface IOriginating_Attorney_Id
{
  public long? Originating_Attorney_Id { get; }
}

/// <summary>
/// Under nullable analysis the notnull constraint makes the compiler warn when TKey is given a
/// nullable type, unlike the nullable long ids elsewhere in this file.
/// </summary>
public interface IParent_Id<TKey>
  where TKey : notnull
{
  public TKey Parent_Id { get; }
}

public interface IParent_Type
{
  public PolymorphicObjectType? Parent_Type { get; }
}

public interface IPractice_Area_Id
{
  public long? Practice_Area_Id { get; }
}

public interface IReceived_At
{
  public DateTimeOffset? Received_At { get; }
}

public interface IRedacted
{
  public bool Redacted { get; }
}

public interface IResponsible_Attorney_Id
{
  public long? Responsible_Attorney_Id { get; }
}

public interface ISize
{
  /// <summary>
  /// This is the only property in this file with a setter, so code that holds an ISize can change
  /// Size after the object is built.
  /// </summary>
  public long Size { get; set; }
}

public interface ISubject
{
  public string Subject { get; }
}

public interface ISubject_Id
{
  public long? Subject_Id { get; }
}

public interface ITask_Id
{
  public long? Task_Id { get; }
}

public interface IType<TValue>
{
  public TValue Type { get; }
}

public interface IUpdated_At
{
  public DateTimeOffset Updated_At { get; }
}

public interface IUser_Id
{
  public long? User_Id { get; }
}

public interface IUtbms_Activity_Id
{
  public long? Utbms_Activity_Id { get; }
}

public interface IUtbms_Expense_Id
{
  public long? Utbms_Expense_Id { get; }
}

public interface IUtbms_Task_Id
{
  public long? Utbms_Task_Id { get; }
}

public interface IVisible_To_Co_Counsel
{
  public bool Visible_To_Co_Counsel { get; }
}
