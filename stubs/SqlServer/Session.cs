// Part of the SQL Server stand-in (stubs/SqlServer) that EltaRia's System.Data.SqlClient calls talk
// to: one client connection. It logs the client in against PostgreSQL, then answers SQL batches,
// RPC calls (stored procedures as PostgreSQL functions, sp_executesql), transaction manager requests
// and bulk loads, and itself answers USE, CREATE/DROP DATABASE, BACKUP and RESTORE DATABASE.
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Npgsql;
using NpgsqlTypes;

namespace EltaRia.Stubs.SqlServer
{
    /// <summary>An error that is sent to the client as an ERROR token.</summary>
    internal sealed class SqlError : Exception
    {
        public readonly int Number;
        public readonly byte Severity;
        public SqlError(int number, string message, byte severity = 16) : base(message) { Number = number; Severity = severity; }
    }

    internal sealed class RpcParameter
    {
        public string Name;
        public bool Output;
        public TdsType Type;
        public object Value;
        public string Bare { get { return Name.TrimStart('@').ToLowerInvariant(); } }
    }

    internal sealed class ResultSet
    {
        public List<TdsColumn> Columns = new List<TdsColumn>();
        public List<string> PgTypes = new List<string>();
        public List<object[]> Rows = new List<object[]>();
        public List<string> Tables = new List<string>();
    }

    internal sealed class Session
    {
        private const string ServerName = "ELTARIA";
        private static long lastTransaction;
        private readonly TcpClient client;
        private readonly TdsStream tds;
        private readonly Settings settings;
        private string user, password, loginDatabase, database;
        private NpgsqlConnection pg;
        private NpgsqlTransaction tx;
        private long transactionId;
        private bool formatOnly, browse;
        private string bulkTable;
        private TokenWriter current;
        private int newPacketSize;

        public Session(TcpClient client, Settings settings)
        {
            this.client = client;
            this.settings = settings;
            tds = new TdsStream(client.GetStream());
        }

        public void Run()
        {
            try
            {
                TdsMessage m;
                while ((m = tds.Read()) != null)
                {
                    var tw = current = new TokenWriter();
                    bool close = false;
                    try
                    {
                        if ((m.Status & 0x18) != 0) Reset((m.Status & 0x08) != 0);
                        switch (m.Type)
                        {
                            case TdsStream.PreLogin: tds.Write(TdsStream.Reply, PreLoginReply()); continue;
                            case TdsStream.Login7: close = !Login(m.Data, tw); break;
                            case TdsStream.Batch: Batch(m.Data, tw); break;
                            case TdsStream.Rpc: Rpc(m.Data, tw); break;
                            case TdsStream.TransactionManager: TransactionManager(m.Data, tw); break;
                            case TdsStream.BulkLoad: BulkLoad(m.Data, tw); break;
                            case TdsStream.Attention: tw.Done(0xFD, TokenWriter.DoneAttention, 0, 0); break;
                            default: throw new SqlError(50000, "Unsupported TDS message type " + m.Type + ".");
                        }
                    }
                    catch (Exception e)
                    {
                        Error(tw, e);
                        tw.Done(0xFD, TokenWriter.DoneError, 0, 0);
                    }
                    tds.Write(TdsStream.Reply, tw.ToArray());
                    if (newPacketSize > 0) { tds.PacketSize = newPacketSize; newPacketSize = 0; }
                    if (close) break;
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
            finally
            {
                try { if (pg != null) pg.Dispose(); } catch { }
                client.Close();
            }
        }

        #region Login

        private static byte[] PreLoginReply()
        {
            // VERSION, ENCRYPTION (not supported), INSTOPT, MARS; then the terminator.
            byte[][] values = { new byte[] { 10, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0 } };
            byte[] tokens = { 0, 1, 2, 4 };
            var ms = new MemoryStream();
            int offset = tokens.Length * 5 + 1;
            for (int i = 0; i < tokens.Length; i++)
            {
                ms.WriteByte(tokens[i]);
                ms.WriteByte((byte)(offset >> 8)); ms.WriteByte((byte)offset);
                ms.WriteByte(0); ms.WriteByte((byte)values[i].Length);
                offset += values[i].Length;
            }
            ms.WriteByte(0xFF);
            foreach (var v in values) ms.Write(v, 0, v.Length);
            return ms.ToArray();
        }

        private bool Login(byte[] data, TokenWriter tw)
        {
            int packetSize = BitConverter.ToInt32(data, 8);
            byte optionFlags2 = data[25];
            Func<int, string> field = at =>
            {
                int offset = BitConverter.ToUInt16(data, at), length = BitConverter.ToUInt16(data, at + 2);
                return Encoding.Unicode.GetString(data, offset, length * 2);
            };
            user = field(40);
            int passwordOffset = BitConverter.ToUInt16(data, 44), passwordLength = BitConverter.ToUInt16(data, 46);
            var pw = new byte[passwordLength * 2];
            for (int i = 0; i < pw.Length; i++)
            {
                byte b = (byte)(data[passwordOffset + i] ^ 0xA5);
                pw[i] = (byte)((b << 4) | (b >> 4));
            }
            password = Encoding.Unicode.GetString(pw);
            loginDatabase = field(68);
            if (loginDatabase.Length == 0) loginDatabase = "master";
            try
            {
                // Integrated (Windows) authentication is always refused here. Only SQL logins are
                // passed on to PostgreSQL as its user and password.
                if ((optionFlags2 & 0x80) != 0)
                    throw new SqlError(18452, "Login failed. The login is from an untrusted domain and cannot be used with Integrated authentication.", 14);
                pg = Open(loginDatabase);
            }
            catch (Exception e)
            {
                var pe = e as PostgresException;
                if (pe != null && pe.SqlState == "3D000")
                    e = new SqlError(4060, "Cannot open database \"" + loginDatabase + "\" requested by the login. The login failed.", 11);
                else if (pe != null && pe.SqlState.StartsWith("28"))
                    e = new SqlError(18456, "Login failed for user '" + user + "'.", 14);
                Error(tw, e);
                tw.Done(0xFD, TokenWriter.DoneError, 0, 0);
                return false;
            }
            database = loginDatabase;
            tw.EnvChange(1, database, "master");
            tw.Message(false, 5701, 0, "Changed database context to '" + database + "'.", ServerName, "");
            tw.EnvChange(7, TdsType.DefaultCollation, new byte[0]);
            tw.EnvChange(2, "us_english", "");
            tw.LoginAck("Microsoft SQL Server");
            if (packetSize >= 512 && packetSize <= 32767)
            {
                tw.EnvChange(4, packetSize.ToString(), tds.PacketSize.ToString());
                newPacketSize = packetSize;
            }
            tw.Done(0xFD, 0, 0, 0);
            return true;
        }

        private static string PgDatabase(string name)
        {
            // A database's name as a login, USE or CREATE gives it (already without its brackets).
            name = (name ?? "").Trim().TrimStart('[').TrimEnd(']').ToLowerInvariant();
            // All four SQL Server system databases share the one PostgreSQL database "postgres".
            // Other names are lowercased, so "Sales" and "sales" are the same database.
            return name == "master" || name == "tempdb" || name == "model" || name == "msdb" ? "postgres" : name;
        }

        private NpgsqlConnection Open(string sqlDatabase)
        {
            var b = new NpgsqlConnectionStringBuilder
            {
                Host = settings.PgHost, Port = settings.PgPort, Username = user.ToLowerInvariant(), Password = password,
                Database = PgDatabase(sqlDatabase), Enlist = false, Timeout = 15, CommandTimeout = 0,
                // The client pools its sessions; a PostgreSQL connection lives as long as the session or USE that opened it.
                Pooling = false
            };
            var c = new NpgsqlConnection(b.ConnectionString);
            c.Notice += (s, e) => { var tw = current; if (tw != null) tw.Message(false, 0, 0, e.Notice.MessageText, ServerName, ""); };
            c.Open();
            return c;
        }

        /// <summary>
        /// A reset restores only the database, FMTONLY, NO_BROWSETABLE and a pending INSERT BULK.
        /// It does not clear other session state, such as temporary tables, as SQL Server's
        /// connection reset does.
        /// </summary>
        private void Reset(bool rollback)
        {
            if (rollback && tx != null) { tx.Rollback(); tx = null; }
            formatOnly = browse = false;
            bulkTable = null;
            if (!string.Equals(database, loginDatabase, StringComparison.OrdinalIgnoreCase) && tx == null) Use(loginDatabase, null);
        }

        private void Use(string name, TokenWriter tw)
        {
            if (tx != null) throw new SqlError(226, "USE statement not allowed within multi-statement transaction.");
            NpgsqlConnection c;
            try { c = Open(name); }
            catch (PostgresException e)
            {
                if (e.SqlState == "3D000") throw new SqlError(911, "Database '" + name + "' does not exist. Make sure that the name is entered correctly.");
                throw;
            }
            pg.Dispose();
            pg = c;
            string old = database;
            // The name reported back is PostgreSQL's, unlike SQL Server, which reports the name as
            // given. For example, USE master reports "postgres" and USE Sales reports "sales".
            database = name = c.Database;
            if (tw != null)
            {
                tw.EnvChange(1, name, old);
                tw.Message(false, 5701, 0, "Changed database context to '" + name + "'.", ServerName, "");
            }
        }

        #endregion

        #region Errors

        private void Error(TokenWriter tw, Exception e)
        {
            var se = e as SqlError;
            var pe = e as PostgresException;
            if (se != null) tw.Message(true, se.Number, se.Severity, se.Message, ServerName, "");
            else if (pe != null) tw.Message(true, ErrorNumber(pe.SqlState), 16, pe.MessageText, ServerName, "");
            else
            {
                Console.Error.WriteLine(e);
                tw.Message(true, 50000, 16, e.Message, ServerName, "");
            }
        }

        /// <summary>
        /// SQLSTATEs not listed here all become error 50000, and every PostgreSQL error goes out
        /// with severity 16, whatever SQL Server would have raised.
        /// </summary>
        private static int ErrorNumber(string state)
        {
            switch (state)
            {
                case "23503": return 547;
                case "23505": return 2627;
                case "23502": return 515;
                case "42P01": return 208;
                case "42703": return 207;
                case "42601": return 102;
                case "42883": return 4121;
                case "22P02": return 245;
                case "22001": return 8152;
                case "22012": return 8134;
                case "40001": case "40P01": return 1205;
                case "42P04": return 1801;
                case "3D000": return 911;
                default: return 50000;
            }
        }

        #endregion

        #region Running PostgreSQL commands

        /// <summary>
        /// Runs work in the client's transaction behind a savepoint, so that a failed statement is
        /// undone alone (as SQL Server does); with no client transaction, in one of its own when
        /// asked (a procedure call), else as it comes.
        /// </summary>
        private T Guarded<T>(bool ownTransaction, Func<T> work)
        {
            if (tx != null)
            {
                Exec("SAVEPOINT tds_statement");
                try
                {
                    T result = work();
                    Exec("RELEASE SAVEPOINT tds_statement");
                    return result;
                }
                catch
                {
                    try { Exec("ROLLBACK TO SAVEPOINT tds_statement"); } catch { }
                    throw;
                }
            }
            if (!ownTransaction) return work();
            using (var own = pg.BeginTransaction())
            {
                T result = work();
                own.Commit();
                return result;
            }
        }

        private void Exec(string sql)
        {
            using (var c = new NpgsqlCommand(sql, pg)) c.ExecuteNonQuery();
        }

        private NpgsqlCommand Command(string sql, IEnumerable<NpgsqlParameter> parameters = null)
        {
            var c = new NpgsqlCommand(sql, pg);
            if (parameters != null) foreach (var p in parameters) c.Parameters.Add(p);
            return c;
        }

        /// <summary>A parameter as PostgreSQL should take it; text goes as "unknown", so PostgreSQL converts it where it is used, as SQL Server does.</summary>
        private static NpgsqlParameter Parameter(string name, TdsType t, object value)
        {
            var p = new NpgsqlParameter { ParameterName = name, Value = value ?? DBNull.Value };
            switch (t.Type)
            {
                case TdsType.IntN: p.NpgsqlDbType = t.Length <= 2 ? NpgsqlDbType.Smallint : t.Length == 4 ? NpgsqlDbType.Integer : NpgsqlDbType.Bigint; break;
                case 0x30: case 0x34: p.NpgsqlDbType = NpgsqlDbType.Smallint; break;
                case 0x38: p.NpgsqlDbType = NpgsqlDbType.Integer; break;
                case 0x7F: p.NpgsqlDbType = NpgsqlDbType.Bigint; break;
                case TdsType.BitN: case 0x32: p.NpgsqlDbType = NpgsqlDbType.Boolean; break;
                case TdsType.DecimalN: case TdsType.NumericN: case TdsType.MoneyN: case 0x3C: case 0x7A: p.NpgsqlDbType = NpgsqlDbType.Numeric; break;
                case TdsType.FloatN: case 0x3E: case 0x3B: p.NpgsqlDbType = t.Length == 4 || t.Type == 0x3B ? NpgsqlDbType.Real : NpgsqlDbType.Double; break;
                case TdsType.DateTimeN: case 0x3D: case 0x3A: case TdsType.DateTime2: p.NpgsqlDbType = NpgsqlDbType.Timestamp; break;
                case TdsType.Date: p.NpgsqlDbType = NpgsqlDbType.Date; break;
                case TdsType.Time: p.NpgsqlDbType = NpgsqlDbType.Time; break;
                case TdsType.DateTimeOffset: p.NpgsqlDbType = NpgsqlDbType.TimestampTz; break;
                case TdsType.Guid: p.NpgsqlDbType = NpgsqlDbType.Uuid; break;
                default:
                    if (t.IsBinary) p.NpgsqlDbType = NpgsqlDbType.Bytea;
                    else p.NpgsqlDbType = NpgsqlDbType.Unknown;
                    break;
            }
            return p;
        }

        /// <summary>Reads all rows of the reader's current result into a result set with TDS column types.</summary>
        private ResultSet Buffer(NpgsqlDataReader reader)
        {
            var rs = new ResultSet();
            var schema = reader.GetColumnSchema();
            var tableOids = new List<uint>();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                rs.PgTypes.Add(reader.GetDataTypeName(i));
                var c = new TdsColumn { Name = reader.GetName(i) };
                uint oid = schema[i].TableOID;
                if (oid != 0)
                {
                    if (!tableOids.Contains(oid)) tableOids.Add(oid);
                    c.TableNumber = tableOids.IndexOf(oid) + 1;
                    c.ColumnNumber = schema[i].ColumnAttributeNumber ?? 0;
                }
                rs.Columns.Add(c);
            }
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                for (int i = 0; i < row.Length; i++)
                {
                    object v = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    // Time stamps with an offset go out as datetime in the server's local time,
                    // and the offset is lost.
                    if (v is DateTimeOffset) v = ((DateTimeOffset)v).LocalDateTime;
                    row[i] = v;
                }
                rs.Rows.Add(row);
            }
            for (int i = 0; i < rs.Columns.Count; i++)
                rs.Columns[i].Type = ColumnType(reader.GetFieldType(i), rs.Rows.Select(row => row[i]).Where(v => v != null).ToList(), schema[i]);
            foreach (var c in rs.Columns)
                if (!(c.Type.Type == TdsType.IntN || c.Type.Type == TdsType.BitN || c.Type.Type == TdsType.DecimalN || c.Type.Type == TdsType.FloatN ||
                      c.Type.Type == TdsType.DateTimeN || c.Type.Type == TdsType.Guid || c.Type.Type == TdsType.VarBinary))
                    foreach (var row in rs.Rows)
                    {
                        int i = rs.Columns.IndexOf(c);
                        if (row[i] != null && !(row[i] is string)) row[i] = Convert.ToString(row[i], System.Globalization.CultureInfo.InvariantCulture);
                    }
            if (browse && tableOids.Count > 0)
            {
                reader.Close();
                foreach (uint oid in tableOids)
                {
                    var keys = new List<int>();
                    using (var c = Command("SELECT relname::text, ARRAY(SELECT unnest(indkey)::int FROM pg_index WHERE indrelid = c.oid AND indisprimary) FROM pg_class c WHERE oid = @o",
                        new[] { new NpgsqlParameter("o", NpgsqlDbType.Oid) { Value = oid } }))
                    using (var r = c.ExecuteReader())
                        if (r.Read()) { rs.Tables.Add(r.GetString(0)); keys.AddRange((int[])r.GetValue(1)); }
                    foreach (var col in rs.Columns)
                        if (col.TableNumber == tableOids.IndexOf(oid) + 1) col.IsKey = keys.Contains(col.ColumnNumber);
                }
            }
            return rs;
        }

        private static TdsType ColumnType(Type t, List<object> values, Npgsql.Schema.NpgsqlDbColumn schema)
        {
            if (t == typeof(short)) return TdsType.Int(2);
            if (t == typeof(int)) return TdsType.Int(4);
            if (t == typeof(long) || t == typeof(uint)) return TdsType.Int(8);
            if (t == typeof(bool)) return TdsType.Of(TdsType.BitN, 1);
            if (t == typeof(double)) return TdsType.Of(TdsType.FloatN, 8);
            if (t == typeof(float)) return TdsType.Of(TdsType.FloatN, 4);
            if (t == typeof(DateTime) || t == typeof(DateTimeOffset)) return TdsType.Of(TdsType.DateTimeN, 8);
            if (t == typeof(Guid)) return TdsType.Of(TdsType.Guid, 16);
            if (t == typeof(decimal))
            {
                int scale = schema.NumericScale ?? values.Select(v => (decimal.GetBits((decimal)v)[3] >> 16) & 0xFF).DefaultIfEmpty(0).Max();
                return TdsType.Decimal(38, (byte)Math.Min(scale, 38));
            }
            if (t == typeof(byte[]))
            {
                int max = values.Count == 0 ? (schema.ColumnSize ?? 0x10000) : values.Max(v => ((byte[])v).Length);
                return TdsType.Bytes(Math.Max(max, 8000));
            }
            // Reported sizes come from the longest value in this result, never less than 4000
            // characters or 8000 bytes. They are not the column's declared length, as SQL Server
            // reports.
            int chars = values.Count == 0 ? (schema.ColumnSize ?? 0x10000) : values.Max(v => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture).Length);
            return TdsType.String(Math.Max(chars > 4000 ? chars : 4000, 1));
        }

        private void WriteResult(TokenWriter tw, ResultSet rs, byte doneToken)
        {
            tw.ColumnMetadata(rs.Columns);
            if (browse && rs.Tables.Count > 0) tw.KeyInfo(rs.Tables, rs.Columns);
            int count = 0;
            if (!formatOnly) foreach (var row in rs.Rows) { tw.Row(rs.Columns, row); count++; }
            tw.Done(doneToken, TokenWriter.DoneMore | TokenWriter.DoneCount, 0xC1, count);
        }

        /// <summary>Runs one PostgreSQL statement and writes its results and its DONE token.</summary>
        private void RunSql(TokenWriter tw, string sql, List<NpgsqlParameter> parameters, byte doneToken)
        {
            // @@TRANCOUNT is only ever 0 or 1 here. SQL Server counts nested BEGIN TRANSACTIONs.
            sql = sql.Replace(TSql.TranCount, tx == null ? "0" : "1");
            var results = new List<ResultSet>();
            long affected = Guarded(false, () =>
            {
                using (var c = Command(sql, parameters))
                using (var r = c.ExecuteReader())
                {
                    do { if (r.FieldCount > 0) results.Add(Buffer(r)); } while (!r.IsClosed && r.NextResult());
                    r.Close();
                    return (long)r.RecordsAffected;
                }
            });
            foreach (var rs in results) WriteResult(tw, rs, doneToken);
            if (results.Count == 0)
                tw.Done(doneToken, (ushort)(TokenWriter.DoneMore | (affected >= 0 ? TokenWriter.DoneCount : 0)), 0, Math.Max(affected, 0));
        }

        #endregion

        #region Batches

        private void Batch(byte[] data, TokenWriter tw)
        {
            var r = new TdsReader(data);
            r.AllHeaders();
            string text = Encoding.Unicode.GetString(data, r.Pos, data.Length - r.Pos);
            bool ok = RunText(tw, text, new Dictionary<string, RpcParameter>(), 0xFD);
            tw.Done(0xFD, ok ? (ushort)0 : TokenWriter.DoneError, 0, 0);
        }

        /// <summary>Runs the statements of a T-SQL text; false after the first that fails (its error is written).</summary>
        private bool RunText(TokenWriter tw, string text, Dictionary<string, RpcParameter> parameters, byte doneToken)
        {
            foreach (var st in TSql.Split(text))
            {
                try
                {
                    Statement(tw, st, parameters, doneToken);
                }
                catch (Exception e)
                {
                    if (!(e is SqlError || e is PostgresException)) Console.Error.WriteLine(e);
                    Error(tw, e);
                    tw.Done(doneToken, TokenWriter.DoneError | TokenWriter.DoneMore, 0, 0);
                    return false;
                }
            }
            return true;
        }

        private void Statement(TokenWriter tw, Statement st, Dictionary<string, RpcParameter> parameters, byte doneToken)
        {
            string[] w = st.Words;
            string first = w.Length > 0 ? w[0] : "", second = w.Length > 1 ? w[1] : "";
            var tokens = st.Tokens.Where(t => t.Significant).ToList();
            // Only FMTONLY and NO_BROWSETABLE take effect. Every other listed SET option is
            // answered with DONE and ignored, unlike SQL Server.
            if (first == "SET" && tokens.Count >= 3 && TSql.SetOptions.Contains(tokens[1].Text) && (tokens.Last().Is("ON") || tokens.Last().Is("OFF")))
            {
                bool on = tokens.Last().Is("ON");
                foreach (var t in tokens.Skip(1).Take(tokens.Count - 2))
                {
                    if (t.Is("FMTONLY")) formatOnly = on;
                    if (t.Is("NO_BROWSETABLE")) browse = on;
                }
                tw.Done(doneToken, TokenWriter.DoneMore, 0, 0);
                return;
            }
            if (first == "USE" && tokens.Count == 2) { Use(tokens[1].Text, tw); tw.Done(doneToken, TokenWriter.DoneMore, 0, 0); return; }
            if ((first == "CREATE" || first == "DROP") && second == "DATABASE" && tokens.Count >= 3)
            {
                CreateOrDropDatabase(first == "CREATE", tokens[2].Text);
                tw.Done(doneToken, TokenWriter.DoneMore, 0, 0);
                return;
            }
            if ((first == "BACKUP" || first == "RESTORE") && (second == "DATABASE" || second == "FILELISTONLY"))
            {
                BackupOrRestore(tw, first == "BACKUP", second == "FILELISTONLY", tokens, parameters);
                tw.Done(doneToken, TokenWriter.DoneMore, 0, 0);
                return;
            }
            if (first == "INSERT" && second == "BULK")
            {
                var name = tokens.Skip(2).TakeWhile(t => !t.IsSymbol("(")).Where(t => t.Kind == TokenKind.Word || t.Kind == TokenKind.QuotedName).LastOrDefault();
                bulkTable = name == null ? null : name.Text.ToLowerInvariant();
                tw.Done(doneToken, TokenWriter.DoneMore, 0, 0);
                return;
            }
            if ((first == "EXEC" || first == "EXECUTE") && tokens.Count >= 2)
            {
                Exec(tw, tokens, parameters, doneToken);
                return;
            }
            var pgParameters = new List<NpgsqlParameter>();
            foreach (string p in st.Parameters)
            {
                RpcParameter rp;
                if (!parameters.TryGetValue(p, out rp)) throw new SqlError(137, "Must declare the scalar variable \"@" + p + "\".");
                pgParameters.Add(Parameter(p, rp.Type, rp.Value));
            }
            RunSql(tw, st.Sql, pgParameters, doneToken);
        }

        /// <summary>EXEC proc args: SQL Server's own sp_tablecollations (bulk copy asks it), else a procedure call with literal arguments.</summary>
        private void Exec(TokenWriter tw, List<Token> tokens, Dictionary<string, RpcParameter> parameters, byte doneToken)
        {
            int i = 1;
            var nameParts = new List<string>();
            while (i < tokens.Count && (tokens[i].IsSymbol(".") || tokens[i].Kind == TokenKind.Word || tokens[i].Kind == TokenKind.QuotedName) &&
                   (nameParts.Count == 0 || tokens[i].IsSymbol(".") || tokens[i - 1].IsSymbol(".")))
            {
                if (!tokens[i].IsSymbol(".")) nameParts.Add(tokens[i].Text);
                i++;
            }
            string name = nameParts.Count == 0 ? "" : nameParts.Last().ToLowerInvariant();
            var args = new List<RpcParameter>();
            for (; i < tokens.Count; i++)
            {
                if (tokens[i].IsSymbol(",")) continue;
                string argName = null;
                if (tokens[i].Kind == TokenKind.Parameter && i + 1 < tokens.Count && tokens[i + 1].IsSymbol("=")) { argName = tokens[i].Text; i += 2; }
                if (i >= tokens.Count) break;
                var t = tokens[i];
                object value = t.Kind == TokenKind.String ? TSql.Unquote(t) : t.Kind == TokenKind.Number ? (object)decimal.Parse(t.Text, System.Globalization.CultureInfo.InvariantCulture) : null;
                var type = t.Kind == TokenKind.Number ? TdsType.Decimal(38, 10) : TdsType.String(4000);
                if (t.Kind == TokenKind.Parameter)
                {
                    RpcParameter rp;
                    if (!parameters.TryGetValue(t.Text.Substring(1).ToLowerInvariant(), out rp)) throw new SqlError(137, "Must declare the scalar variable \"" + t.Text + "\".");
                    value = rp.Value; type = rp.Type;
                }
                bool output = i + 1 < tokens.Count && (tokens[i + 1].Is("OUTPUT") || tokens[i + 1].Is("OUT"));
                if (output) i++;
                args.Add(new RpcParameter { Name = argName ?? "", Type = type, Value = value, Output = output });
            }
            if (name.StartsWith("sp_tablecollations"))
            {
                var table = new NpgsqlParameter("t", NpgsqlDbType.Text) { Value = TSql.ObjectName(Convert.ToString(args.Count > 0 ? args[0].Value : "")) };
                // Collation columns are always NULL here, where SQL Server fills them for
                // character columns.
                RunSql(tw, "SELECT a.attnum::int AS colid, a.attname::varchar AS name, NULL::bytea AS tds_collation, NULL::varchar AS collation_name " +
                           "FROM pg_attribute a WHERE a.attrelid = to_regclass(@t) AND a.attnum > 0 AND NOT a.attisdropped ORDER BY a.attnum",
                    new List<NpgsqlParameter> { table }, doneToken);
                return;
            }
            // Arguments marked OUTPUT in a T-SQL EXEC are not written back to the caller's
            // variables, and no return status is sent.
            CallProcedure(tw, name, args, doneToken == 0xFD ? (byte)0xFD : (byte)0xFF, false);
        }

        #endregion

        #region Databases

        private NpgsqlConnection Maintenance() { return Open("master"); }

        private static string CheckedName(string name)
        {
            string pgName = PgDatabase(name);
            // SQL Server accepts far more characters in database names than this check lets
            // through.
            if (pgName.Length == 0 || !pgName.All(c => char.IsLetterOrDigit(c) || c == '_' || c == ' '))
                throw new SqlError(102, "Database names of this server are letters, digits, spaces and underscores: '" + name + "'.");
            return pgName;
        }

        private void CreateOrDropDatabase(bool create, string name)
        {
            string pgName = CheckedName(name);
            if (pgName == "postgres") throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
            // WITH (FORCE) ends other sessions on the database, whereas SQL Server refuses to drop
            // a database that is in use.
            if (!create && pg.Database == pgName) Use("master", null);
            using (var c = Maintenance())
            using (var cmd = new NpgsqlCommand(create ? "CREATE DATABASE \"" + pgName + "\"" : "DROP DATABASE \"" + pgName + "\" WITH (FORCE)", c))
            {
                try { cmd.ExecuteNonQuery(); }
                catch (PostgresException e)
                {
                    if (e.SqlState == "42P04") throw new SqlError(1801, "Database '" + name + "' already exists. Choose a different database name.");
                    if (e.SqlState == "3D000") throw new SqlError(3701, "Cannot drop the database '" + name + "', because it does not exist or you do not have permission.", 11);
                    throw;
                }
            }
        }

        /// <summary>BACKUP DATABASE name TO DISK = 'file', RESTORE DATABASE name FROM DISK = 'file', RESTORE FILELISTONLY FROM DISK = 'file'.</summary>
        private void BackupOrRestore(TokenWriter tw, bool backup, bool fileList, List<Token> tokens, Dictionary<string, RpcParameter> parameters)
        {
            int disk = tokens.FindIndex(t => t.Is("DISK"));
            if (disk < 0 || disk + 2 >= tokens.Count || (tokens[disk + 2].Kind != TokenKind.String && tokens[disk + 2].Kind != TokenKind.Parameter))
                throw new SqlError(102, "Incorrect syntax: expected DISK = 'file'.");
            RpcParameter rp = null;
            if (tokens[disk + 2].Kind == TokenKind.Parameter && !parameters.TryGetValue(tokens[disk + 2].Text.Substring(1).ToLowerInvariant(), out rp))
                throw new SqlError(137, "Must declare the scalar variable \"" + tokens[disk + 2].Text + "\".");
            string file = rp != null ? Convert.ToString(rp.Value) : TSql.Unquote(tokens[disk + 2]);
            if (!Path.IsPathRooted(file)) file = Path.Combine(settings.BackupDir, file);
            var watch = Stopwatch.StartNew();
            if (fileList)
            {
                if (!File.Exists(file)) throw new SqlError(3201, "Cannot open backup device '" + file + "'. Operating system error 2(The system cannot find the file specified.).");
                // Only three columns are returned, where SQL Server's RESTORE FILELISTONLY returns
                // many more. The names come from the dump's dbname.
                var match = System.Text.RegularExpressions.Regex.Match(Tool("pg_restore", "-l \"" + file + "\"", null), @"dbname:\s*(\S+)");
                string original = match.Success ? match.Groups[1].Value : "";
                var rs = new ResultSet();
                rs.Columns.Add(new TdsColumn { Name = "LogicalName", Type = TdsType.String(128) });
                rs.Columns.Add(new TdsColumn { Name = "PhysicalName", Type = TdsType.String(260) });
                rs.Columns.Add(new TdsColumn { Name = "Type", Type = TdsType.String(1) });
                rs.Rows.Add(new object[] { original, original + ".mdf", "D" });
                rs.Rows.Add(new object[] { original + "_log", original + "_log.ldf", "L" });
                WriteResult(tw, rs, 0xFF);
                return;
            }
            string name = tokens[2].Text, pgName = CheckedName(name);
            if (backup)
            {
                // The file is a pg_dump custom-format archive, not a SQL Server backup. Pages are
                // the file size in 8 KB units plus one: a 20000-byte file gives 3.
                Tool("pg_dump", "-Fc -f \"" + file + "\" \"" + pgName + "\"", null);
                long pages = new FileInfo(file).Length / 8192 + 1;
                tw.Message(false, 3014, 0, string.Format("BACKUP DATABASE successfully processed {0} pages in {1:0.000} seconds.", pages, watch.Elapsed.TotalSeconds), ServerName, "");
                return;
            }
            if (!File.Exists(file)) throw new SqlError(3201, "Cannot open backup device '" + file + "'. Operating system error 2(The system cannot find the file specified.).");
            if (tx != null) throw new SqlError(3021, "Cannot perform a backup or restore operation within a transaction.");
            bool wasCurrent = pg.Database == pgName;
            if (wasCurrent) Use("master", null);
            using (var c = Maintenance())
            {
                // Any existing database of that name is dropped first, ending its connections, and
                // then restored into a new empty one.
                new NpgsqlCommand("DROP DATABASE IF EXISTS \"" + pgName + "\" WITH (FORCE)", c).ExecuteNonQuery();
                new NpgsqlCommand("CREATE DATABASE \"" + pgName + "\"", c).ExecuteNonQuery();
            }
            Tool("pg_restore", "--no-owner --exit-on-error -d \"" + pgName + "\" \"" + file + "\"", null);
            if (wasCurrent) Use(name, null);
            long restored = new FileInfo(file).Length / 8192 + 1;
            tw.Message(false, 3014, 0, string.Format("RESTORE DATABASE successfully processed {0} pages in {1:0.000} seconds.", restored, watch.Elapsed.TotalSeconds), ServerName, "");
        }

        /// <summary>Runs one of PostgreSQL's programs against this login's server; its error output becomes the error.</summary>
        private string Tool(string program, string arguments, string input)
        {
            var psi = new ProcessStartInfo(Path.Combine(settings.PgBin, program),
                string.Format("-h {0} -p {1} -U \"{2}\" ", settings.PgHost, settings.PgPort, user.ToLowerInvariant()) + arguments)
            {
                UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true
            };
            psi.EnvironmentVariables["PGPASSWORD"] = password;
            using (var p = Process.Start(psi))
            {
                var error = p.StandardError.ReadToEndAsync();
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                if (p.ExitCode != 0) throw new SqlError(3013, program + " failed: " + error.Result.Trim());
                return output;
            }
        }

        #endregion

        #region RPC

        private void Rpc(byte[] data, TokenWriter tw)
        {
            var r = new TdsReader(data);
            r.AllHeaders();
            while (r.More)
            {
                ushort nameLength = r.U16();
                string name = null;
                int procId = 0;
                // Of the procedures SQL Server knows by id, only 10 (sp_executesql) is answered
                // here. Any other id, such as those for prepared statements or cursors, fails with
                // 2812.
                if (nameLength == 0xFFFF) procId = r.U16(); else name = r.Ucs2(nameLength);
                r.U16();
                var parameters = new List<RpcParameter>();
                while (r.More && r.Data[r.Pos] != 0x80 && r.Data[r.Pos] != 0xFF && r.Data[r.Pos] != 0xFE)
                {
                    var p = new RpcParameter { Name = r.BVarChar() };
                    p.Output = (r.U8() & 1) != 0;
                    p.Type = TdsType.Read(r, false);
                    p.Value = p.Type.ReadValue(r, false);
                    parameters.Add(p);
                }
                if (r.More) r.U8();
                bool last = !r.More;
                try
                {
                    if (procId == 10 || (name != null && TSql.ObjectName(name) == "sp_executesql")) ExecuteSql(tw, parameters, last);
                    else if (procId != 0) throw new SqlError(2812, "Could not find stored procedure with id " + procId + ".");
                    else CallProcedure(tw, TSql.ObjectName(name), parameters, 0xFF, true, last);
                }
                catch (Exception e)
                {
                    if (!(e is SqlError || e is PostgresException)) Console.Error.WriteLine(e);
                    Error(tw, e);
                    tw.Done(0xFE, (ushort)(TokenWriter.DoneError | (last ? 0 : TokenWriter.DoneMore)), 0, 0);
                }
            }
        }

        private void ExecuteSql(TokenWriter tw, List<RpcParameter> parameters, bool last)
        {
            string text = Convert.ToString(parameters[0].Value);
            var named = parameters.Skip(2).ToDictionary(p => p.Bare);
            bool ok = RunText(tw, text, named, 0xFF);
            tw.ReturnStatus(ok ? 0 : -6);
            for (int i = 2; i < parameters.Count; i++)
                if (parameters[i].Output) tw.ReturnValue(i, parameters[i].Name, parameters[i].Type, parameters[i].Value);
            tw.Done(0xFE, (ushort)((ok ? 0 : TokenWriter.DoneError) | (last ? 0 : TokenWriter.DoneMore)), 0, 0);
        }

        private sealed class Function
        {
            public string Name, ReturnType;
            public bool ReturnsSet;
            public int Defaults;
            public string[] Modes, ArgNames, ArgTypes;
        }

        private Function FindFunction(string name)
        {
            const string sql =
                "SELECT p.proname::text, p.proretset, format_type(p.prorettype, NULL), " +
                "COALESCE(p.proargmodes::text[], array_fill('i'::text, ARRAY[p.pronargs::int])), COALESCE(p.proargnames, ARRAY[]::text[]), " +
                "ARRAY(SELECT format_type(t, NULL) FROM unnest(COALESCE(p.proallargtypes, p.proargtypes::oid[])) WITH ORDINALITY u(t, n) ORDER BY n), p.pronargdefaults::int " +
                "FROM pg_proc p WHERE p.proname = @n AND p.prokind = 'f' AND pg_function_is_visible(p.oid) ORDER BY p.oid LIMIT 1";
            using (var c = Command(sql, new[] { new NpgsqlParameter("n", NpgsqlDbType.Text) { Value = name } }))
            using (var r = c.ExecuteReader())
            {
                if (!r.Read()) return null;
                var f = new Function { Name = r.GetString(0), ReturnsSet = r.GetBoolean(1), ReturnType = r.GetString(2), Modes = (string[])r.GetValue(3), ArgTypes = (string[])r.GetValue(5), Defaults = r.GetInt32(6) };
                var names = (string[])r.GetValue(4);
                f.ArgNames = Enumerable.Range(0, f.Modes.Length).Select(i => i < names.Length ? names[i] : "").ToArray();
                return f;
            }
        }

        private static string Quote(string name) { return "\"" + name.Replace("\"", "\"\"") + "\""; }

        private void CallProcedure(TokenWriter tw, string name, List<RpcParameter> parameters, byte doneToken, bool rpc, bool last = true)
        {
            var results = new List<ResultSet>();
            var outputs = new Dictionary<string, object>();
            Guarded(true, () =>
            {
                var f = FindFunction(name);
                if (f == null) throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
                var args = new List<string>();
                var pgParameters = new List<NpgsqlParameter>();
                int positional = 0;
                foreach (var p in parameters)
                {
                    int index = p.Name.Length == 0
                        ? Enumerable.Range(0, f.Modes.Length).Where(i => f.Modes[i] == "i" || f.Modes[i] == "b" || f.Modes[i] == "v").Skip(positional++).DefaultIfEmpty(-1).First()
                        : Array.FindIndex(f.ArgNames, a => string.Equals(a, p.Bare, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(a));
                    if (index < 0 || f.Modes[index] == "t")
                        throw new SqlError(8145, p.Name + " is not a parameter for procedure " + name + ".");
                    if (f.Modes[index] == "o") continue;
                    string pn = "p" + pgParameters.Count;
                    args.Add(Quote(f.ArgNames[index]) + " => @" + pn + "::" + f.ArgTypes[index]);
                    pgParameters.Add(Parameter(pn, p.Type, p.Value));
                }
                var inputs = Enumerable.Range(0, f.Modes.Length).Where(i => f.Modes[i] == "i" || f.Modes[i] == "b" || f.Modes[i] == "v").ToList();
                foreach (int i in inputs.Take(inputs.Count - f.Defaults))
                    if (!args.Any(a => a.StartsWith(Quote(f.ArgNames[i]) + " =>")))
                        throw new SqlError(201, "Procedure or function '" + name + "' expects parameter '@" + f.ArgNames[i] + "', which was not supplied.");
                var cursors = new List<string>();
                ResultSet rs;
                using (var c = Command("SELECT * FROM " + Quote(f.Name) + "(" + string.Join(", ", args) + ")", pgParameters))
                using (var r = c.ExecuteReader())
                    rs = Buffer(r);
                bool hasOut = f.Modes.Any(m => m == "o" || m == "b");
                if (f.ReturnsSet || f.Modes.Contains("t")) results.Add(rs);
                else if (hasOut || f.ReturnType == "refcursor")
                {
                    for (int i = 0; i < rs.Columns.Count && rs.Rows.Count > 0; i++)
                    {
                        if (rs.PgTypes[i] == "refcursor") { if (rs.Rows[0][i] != null) cursors.Add((string)rs.Rows[0][i]); }
                        else outputs[rs.Columns[i].Name.ToLowerInvariant()] = rs.Rows[0][i];
                    }
                }
                else if (f.ReturnType != "void") results.Add(rs);
                foreach (string cursor in cursors)
                    using (var c = Command("FETCH ALL FROM " + Quote(cursor)))
                    using (var r = c.ExecuteReader())
                        results.Add(Buffer(r));
                return 0;
            });
            foreach (var rs in results) WriteResult(tw, rs, 0xFF);
            if (!rpc)
            {
                tw.Done(doneToken, TokenWriter.DoneMore, 0, 0);
                return;
            }
            // The return status is always 0, not the procedure's own return value as in SQL
            // Server.
            tw.ReturnStatus(0);
            for (int i = 0; i < parameters.Count; i++)
            {
                var p = parameters[i];
                if (!p.Output) continue;
                object value;
                if (!outputs.TryGetValue(p.Bare, out value)) value = p.Value;
                if (p.Type.Type == TdsType.Binary && value is byte[] && ((byte[])value).Length != p.Type.Length) p.Type.Length = ((byte[])value).Length;
                tw.ReturnValue(i, p.Name, p.Type, value);
            }
            tw.Done(0xFE, last ? (ushort)0 : TokenWriter.DoneMore, 0xE0, 0);
        }

        #endregion

        #region Transactions

        private void TransactionManager(byte[] data, TokenWriter tw)
        {
            var r = new TdsReader(data);
            r.AllHeaders();
            ushort request = r.U16();
            switch (request)
            {
                case 5: // begin
                    byte isolation = r.U8();
                    Begin(isolation, tw);
                    break;
                case 7: // commit
                case 8: // rollback
                    string name = r.More ? r.BVarChar() : "";
                    bool beginAgain = r.More && (r.U8() & 1) != 0;
                    if (tx == null) throw new SqlError(3902, "The " + (request == 7 ? "COMMIT" : "ROLLBACK") + " TRANSACTION request has no corresponding BEGIN TRANSACTION.");
                    if (request == 8 && name.Length > 0)
                    {
                        Exec("ROLLBACK TO SAVEPOINT " + Quote(name));
                        break;
                    }
                    var old = BitConverter.GetBytes(transactionId);
                    if (request == 7) tx.Commit(); else tx.Rollback();
                    tx = null;
                    tw.EnvChange(request == 7 ? (byte)9 : (byte)10, new byte[0], old);
                    if (beginAgain) Begin(r.More ? r.U8() : (byte)0, tw);
                    break;
                case 9: // save
                    if (tx == null) throw new SqlError(628, "Cannot issue SAVE TRANSACTION when there is no active transaction.");
                    Exec("SAVEPOINT " + Quote(r.BVarChar()));
                    break;
                default:
                    throw new SqlError(8501, "Distributed transactions are not supported by this server.");
            }
            tw.Done(0xFD, 0, 0, 0);
        }

        private void Begin(byte isolation, TokenWriter tw)
        {
            // TDS levels 0 (no change) and 1 (read uncommitted) both start read committed.
            // Snapshot (5) uses PostgreSQL's repeatable read.
            IsolationLevel level = isolation == 3 || isolation == 5 ? IsolationLevel.RepeatableRead : isolation == 4 ? IsolationLevel.Serializable : IsolationLevel.ReadCommitted;
            tx = pg.BeginTransaction(level);
            transactionId = Interlocked.Increment(ref lastTransaction);
            tw.EnvChange(8, BitConverter.GetBytes(transactionId), new byte[0]);
        }

        #endregion

        #region Bulk load

        private void BulkLoad(byte[] data, TokenWriter tw)
        {
            var r = new TdsReader(data);
            if (bulkTable == null) throw new SqlError(4819, "Cannot bulk load: no INSERT BULK statement came first.");
            if (r.U8() != 0x81) throw new SqlError(4819, "Cannot bulk load: the column metadata is missing.");
            int count = r.U16();
            var columns = new List<TdsColumn>();
            for (int i = 0; i < count; i++)
            {
                r.U32(); r.U16();
                var type = TdsType.Read(r, true);
                columns.Add(new TdsColumn { Type = type, Name = r.BVarChar() });
            }
            var rows = new List<object[]>();
            while (r.More)
            {
                byte token = r.U8();
                if (token != 0xD1) break;
                rows.Add(columns.Select(c => c.Type.ReadValue(r, true)).ToArray());
            }
            string table = bulkTable;
            bulkTable = null;
            string sql = "INSERT INTO " + table + " (" + string.Join(", ", columns.Select(c => Quote(c.Name.ToLowerInvariant()))) + ") VALUES (" +
                         string.Join(", ", columns.Select((c, i) => "@p" + i)) + ")";
            Guarded(true, () =>
            {
                foreach (var row in rows)
                    using (var c = Command(sql, columns.Select((col, i) => Parameter("p" + i, col.Type, row[i]))))
                        c.ExecuteNonQuery();
                return 0;
            });
            tw.Done(0xFD, TokenWriter.DoneCount, 0, rows.Count);
        }

        #endregion
    }
}
