/*
 * Holds one read-only row describing an applied schema script: its id, its major, minor and point
 * version strings, its script name and the date it was applied. The internal constructor fills
 * every field from the reader's current row, so callers must advance the reader before calling it.
 * The row's id serves as the object's identity.
 */
using System;
using Csla;
using Csla.Data;

namespace EltaRia.BusinessLayer {
	[Serializable]
	public class SchemaVersionInfo : ReadOnlyBase<SchemaVersionInfo> {
		private int _id;
		public int Id {
			get { return _id; }
		}
		
		private string _majorVersion;
		public string MajorVersion {
			get { return _majorVersion; }
		}
		
		private string _minorVersion;
		public string MinorVersion {
			get { return _minorVersion; }
		}
		
		private string _pointVersion;
		public string PointVersion {
			get { return _pointVersion; }
		}
		
		private string _scriptName;
		public string ScriptName {
			get { return _scriptName; }
		}
		
		private SmartDate _dateApplied;
		public SmartDate DateApplied {
			get { return _dateApplied; }
		}
		
		protected override object GetIdValue() {
			return _id;
		}

		/// <summary>
		/// Makes the object display as its script name in bound lists and text.
		/// </summary>
		public override string ToString() {
			return _scriptName;
		}

		private SchemaVersionInfo() { }

		internal SchemaVersionInfo(SafeDataReader dr) {	
			_id = dr.GetInt32("SchemaVersionID");
			
			_majorVersion = dr.GetString("MajorVersion");
			
			_minorVersion = dr.GetString("MinorVersion");
			
			_pointVersion = dr.GetString("PointVersion");
			
			_scriptName = dr.GetString("ScriptName");
			
			_dateApplied = dr.GetSmartDate("DateApplied");
		}
	}
}
