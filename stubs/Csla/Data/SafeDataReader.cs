// Stand-in for the Csla business-object library: a data reader wrapper whose getters give
// an empty value (empty text, zero, false, an empty SmartDate) for NULL, written from the calls in EltaRia.BusinessLayer.
using System;
using System.Data;

namespace Csla.Data
{
    /// <summary>
    /// Only the string, Int32, Decimal, Double, Boolean, SmartDate and byte getters take a column
    /// name in this stub. Csla's SafeDataReader also has a by-name overload for each of its other
    /// typed getters.
    /// </summary>
    public class SafeDataReader : IDataReader
    {
        private readonly IDataReader _reader;

        public SafeDataReader(IDataReader dataReader)
        {
            _reader = dataReader;
        }

        public string GetString(string name) { return GetString(_reader.GetOrdinal(name)); }
        public string GetString(int i) { return _reader.IsDBNull(i) ? string.Empty : _reader.GetString(i); }

        public int GetInt32(string name) { return GetInt32(_reader.GetOrdinal(name)); }
        public int GetInt32(int i) { return _reader.IsDBNull(i) ? 0 : _reader.GetInt32(i); }

        public short GetInt16(int i) { return _reader.IsDBNull(i) ? (short)0 : _reader.GetInt16(i); }

        public long GetInt64(int i) { return _reader.IsDBNull(i) ? 0 : _reader.GetInt64(i); }

        public decimal GetDecimal(string name) { return GetDecimal(_reader.GetOrdinal(name)); }
        public decimal GetDecimal(int i) { return _reader.IsDBNull(i) ? 0m : _reader.GetDecimal(i); }

        public double GetDouble(string name) { return GetDouble(_reader.GetOrdinal(name)); }
        public double GetDouble(int i) { return _reader.IsDBNull(i) ? 0d : _reader.GetDouble(i); }

        public float GetFloat(int i) { return _reader.IsDBNull(i) ? 0f : _reader.GetFloat(i); }

        public bool GetBoolean(string name) { return GetBoolean(_reader.GetOrdinal(name)); }
        public bool GetBoolean(int i) { return !_reader.IsDBNull(i) && _reader.GetBoolean(i); }

        public byte GetByte(int i) { return _reader.IsDBNull(i) ? (byte)0 : _reader.GetByte(i); }

        public char GetChar(int i) { return _reader.IsDBNull(i) ? char.MinValue : _reader.GetChar(i); }

        public Guid GetGuid(int i) { return _reader.IsDBNull(i) ? Guid.Empty : _reader.GetGuid(i); }

        public DateTime GetDateTime(int i) { return _reader.IsDBNull(i) ? DateTime.MinValue : _reader.GetDateTime(i); }

        public object GetValue(int i) { return _reader.IsDBNull(i) ? null : _reader.GetValue(i); }

        public SmartDate GetSmartDate(string name) { return GetSmartDate(_reader.GetOrdinal(name), true); }
        public SmartDate GetSmartDate(string name, bool minIsEmpty) { return GetSmartDate(_reader.GetOrdinal(name), minIsEmpty); }

        /// <summary>The column's date; NULL gives an empty SmartDate.</summary>
        public SmartDate GetSmartDate(int i, bool minIsEmpty)
        {
            return _reader.IsDBNull(i) ? new SmartDate(minIsEmpty) : new SmartDate(_reader.GetDateTime(i), minIsEmpty);
        }

        public long GetBytes(string name, long fieldOffset, byte[] buffer, int bufferOffset, int length)
        {
            return GetBytes(_reader.GetOrdinal(name), fieldOffset, buffer, bufferOffset, length);
        }

        /// <summary>Copies the column's bytes into the buffer; NULL copies none.</summary>
        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferOffset, int length)
        {
            return _reader.IsDBNull(i) ? 0 : _reader.GetBytes(i, fieldOffset, buffer, bufferOffset, length);
        }

        public long GetChars(int i, long fieldOffset, char[] buffer, int bufferOffset, int length)
        {
            return _reader.IsDBNull(i) ? 0 : _reader.GetChars(i, fieldOffset, buffer, bufferOffset, length);
        }

        public bool IsDBNull(int i) { return _reader.IsDBNull(i); }

        public bool Read() { return _reader.Read(); }
        public bool NextResult() { return _reader.NextResult(); }
        public void Close() { _reader.Close(); }
        public DataTable GetSchemaTable() { return _reader.GetSchemaTable(); }
        public int Depth { get { return _reader.Depth; } }
        public bool IsClosed { get { return _reader.IsClosed; } }
        public int RecordsAffected { get { return _reader.RecordsAffected; } }
        public int FieldCount { get { return _reader.FieldCount; } }
        public string GetName(int i) { return _reader.GetName(i); }
        public string GetDataTypeName(int i) { return _reader.GetDataTypeName(i); }
        public Type GetFieldType(int i) { return _reader.GetFieldType(i); }
        public int GetOrdinal(string name) { return _reader.GetOrdinal(name); }
        public int GetValues(object[] values) { return _reader.GetValues(values); }
        public IDataReader GetData(int i) { return _reader.GetData(i); }
        public object this[int i] { get { return GetValue(i); } }
        public object this[string name] { get { return GetValue(_reader.GetOrdinal(name)); } }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}
