/*
 * Immutable snapshot of one import job: its status, source, importer and file types, progress
 * counters, error details, state flags and optional column mappings. Each property is init-only
 * over a private field, so values are fixed once the object is built. The debugger display shows
 * the status as a prefix, the importer type as the type and the original filename as data.
 */
using System;
using System.Collections.Immutable;

namespace CYNOVIA.Clio.Entities.Json
{
	public record ImportDetailJson : JsonBase<Int64, ImportDetailJson>
	{
		/// <summary>
		/// Nullable, so a missing status is kept distinct from every ImportDetailStatus value.
		/// </summary>
		public ImportDetailStatus? Status
		{
			get => ru;
			init => ru = value;
		}
		ImportDetailStatus? ru;

		public ImportDetailSource Source
		{
			get => rv;
			init => rv = value;
		}
		ImportDetailSource rv;

		public ImportDetailImporterType Importer_Type
		{
			get => rw;
			init => rw = value;
		}
		ImportDetailImporterType rw;

		public ImportDetailFileType File_Type
		{
			get => rx;
			init => rx = value;
		}
		ImportDetailFileType rx;

		public Boolean Has_Mappings
		{
			get => ry;
			init => ry = value;
		}
		Boolean ry;

		/// <summary>
		/// Byte_Offset and File_Size are plain counts, and the record does not check that the
		/// offset stays within the size.
		/// </summary>
		public Int64 Byte_Offset
		{
			get => rz;
			init => rz = value;
		}
		Int64 rz;

		public Int64 File_Size
		{
			get => sa;
			init => sa = value;
		}
		Int64 sa;

		public Boolean Error_File_Available
		{
			get => sb;
			init => sb = value;
		}
		Boolean sb;

		/// <summary>
		/// The record does not relate Record_Count to Updated_Record_Count or Error_Count.
		/// </summary>
		public Int64 Record_Count
		{
			get => sc;
			init => sc = value;
		}
		Int64 sc;

		public Int64 Updated_Record_Count
		{
			get => sd;
			init => sd = value;
		}
		Int64 sd;

		public Int64 Error_Count
		{
			get => se;
			init => se = value;
		}
		Int64 se;

		public String Fatal_Error_Message
		{
			get => sf;
			init => sf = value;
		}
		String sf;

		public Boolean Undone
		{
			get => sg;
			init => sg = value;
		}
		Boolean sg;

		public Boolean Stopped
		{
			get => sh;
			init => sh = value;
		}
		Boolean sh;

		public String Original_Filename
		{
			get => si;
			init => si = value;
		}
		String si;

		public Boolean Expired
		{
			get => sj;
			init => sj = value;
		}
		Boolean sj;

		/// <summary>
		/// Null when no mappings were supplied, as opposed to an empty array.
		/// </summary>
		public ImmutableArray<ImportMappingJson>? Import_Mappings
		{
			get => sk;
			init => sk = value;
		}
		ImmutableArray<ImportMappingJson>? sk;

		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		{
			return base.GetDebuggerDisplayBuilder(Builder).Prefix.Add(Status).Type.Add(Importer_Type).Data.Add(Original_Filename);
		}
	}
}
