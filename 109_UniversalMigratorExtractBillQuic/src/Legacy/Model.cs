/*
 * Declares status, data-type, field-name and table-name enums, plus an interface giving legacy
 * records an optional update date.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace UniversalMigrator.Extract.BillQuick.Legacy;

/// <summary>
/// Unknown is first in every enum here, so a default or unset value reads as Unknown.
/// </summary>
internal enum ClientStatus { Unknown, Active, Inactive };
internal enum FeeScheduleStatus { Unknown, Active };
internal enum UserStatus { Unknown, Active };

internal enum DataType { Unknown, Date, Currency, Decimal, Memo, MemoRTF, Numeric, String, Text };
internal enum FieldName { Unknown, Caption, CTime, Fax, Flag1, Flag2, Flag3, Numeric1, Numeric2, Other1, Other2, Other3, Other4, Other5, Other6, Other7, Phone, Tax1, Tax2, Tax3, Zip, ZipLabel };
internal enum TableName { Unknown, ActivityCode, Budget, Client, ClientContact, Company, Employee, Estimate, ExpenseCode, ExpenseLog, Invoice, Project, PurchaseOrder, TimeEntry, Vendor };

public enum MatterStatus { Unknown, Completed, Active, Inactive, Canceled };

internal interface ILegacyBase
{
    /// <summary>
    /// Init-only, so the date can be set only during object initialization.
    /// </summary>
    DateOnly? Updated_At { get; init; }
}
