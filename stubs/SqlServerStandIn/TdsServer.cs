// Stand-in for SQL Server's network side (not the real server): a TDS 7.4 listener on 127.0.0.1
// that speaks enough of the public [MS-TDS] protocol for Microsoft.Data.SqlClient with Encrypt=False
// and hands every batch, RPC call and transaction request to an ISqlEngine session.
using System.Buffers.Binary;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>Listens on 127.0.0.1 and serves each TDS connection with its own engine session.</summary>
public sealed class TdsServer : IDisposable
{
    private readonly ISqlEngine _engine;
    private readonly TcpListener _listener;
    private readonly List<TcpClient> _clients = new List<TcpClient>();
    private int _lastSpid = 50;

    public TdsServer(ISqlEngine engine, int port = 0)
    {
        _engine = engine;
        _listener = new TcpListener(IPAddress.Loopback, port);
        _listener.Start();
        Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
    }

    /// <summary>The bound port.</summary>
    public int Port { get; }

    /// <summary>Accepts connections in the background, one task per connection.</summary>
    public void Start()
    {
        Task.Run(AcceptLoop);
    }

    public void Dispose()
    {
        _listener.Stop();
        lock (_clients)
        {
            foreach (var client in _clients)
            {
                client.Dispose();
            }
            _clients.Clear();
        }
    }

    private async Task AcceptLoop()
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = await _listener.AcceptTcpClientAsync();
            }
            catch (Exception)
            {
                return; // the listener was stopped
            }
            lock (_clients)
            {
                _clients.Add(client);
            }
            var connection = new TdsConnection(_engine, client.GetStream(), Interlocked.Increment(ref _lastSpid));
            _ = Task.Run(async () =>
            {
                try
                {
                    await connection.Run();
                }
                catch (Exception)
                {
                    // the client went away or sent something this stand-in cannot read
                }
                finally
                {
                    connection.Close();
                    lock (_clients)
                    {
                        _clients.Remove(client);
                    }
                    client.Dispose();
                }
            });
        }
    }
}

/// <summary>One client connection: reads TDS messages, answers them with token streams.</summary>
internal sealed class TdsConnection
{
    // Packet types
    private const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, TransactionManager = 0x0E, Login7 = 0x10, PreLogin = 0x12;
    // Tokens
    private const byte ColMetadata = 0x81, Row = 0xD1, Error = 0xAA, LoginAck = 0xAD, FeatureExtAck = 0xAE, EnvChange = 0xE3;
    private const byte ReturnStatusToken = 0x79, Done = 0xFD, DoneProc = 0xFE, DoneInProc = 0xFF;
    // DONE status bits and current-command values
    private const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
    private const ushort CmdSelect = 0xC1, CmdOther = 0xC3;
    // TYPE_INFO type bytes
    private const byte IntN = 0x26, BitN = 0x68, FltN = 0x6D, DecimalN = 0x6A, NumericN = 0x6C, DateTime2N = 0x2A, DateTimN = 0x6F, DateN = 0x28, GuidType = 0x24;
    private const byte NVarChar = 0xE7, NChar = 0xEF, BigVarChar = 0xA7, BigChar = 0xAF, BigVarBinary = 0xA5, BigBinary = 0xAD;
    private const byte NText = 0x63, Text = 0x23, Image = 0x22;

    // SQL_Latin1_General_CP1_CI_AS: LCID 0x0409, case/kana/width insensitive, sort id 52.
    private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
    private static readonly DateTime DateTimeEpoch = new DateTime(1900, 1, 1);

    private readonly ISqlEngine _engine;
    private readonly NetworkStream _stream;
    private readonly int _spid;
    private readonly MemoryStream _out = new MemoryStream();
    private ISqlSession _session;
    private int _packetSize = 4096;
    private byte _packetId;
    private long _lastTransactionId;
    private long _transactionId;

    public TdsConnection(ISqlEngine engine, NetworkStream stream, int spid)
    {
        _engine = engine;
        _stream = stream;
        _spid = spid;
    }

    public void Close()
    {
        _session?.Dispose();
        _session = null;
    }

    /// <summary>Answers messages until the client disconnects; a pooled connection's RESETCONNECTION bits reset the session.</summary>
    public async Task Run()
    {
        while (true)
        {
            var (type, status, data) = await ReadMessage(); // throws when the client goes away
            if ((status & 0x02) != 0)
            {
                continue; // the client asked to ignore this message
            }
            if ((status & 0x18) != 0)
            {
                _session?.Reset();
            }
            _out.SetLength(0);
            switch (type)
            {
                // The client's PRELOGIN options are never read, so every client gets this same
                // answer and no TLS handshake follows; the real server reads the client's
                // encryption option and can require encryption.
                case PreLogin: WritePreLogin(); break;
                case Login7: HandleLogin(data); break;
                case SqlBatch: HandleBatch(data); break;
                case Rpc: HandleRpc(data); break;
                case TransactionManager: HandleTransaction(data); break;
                case Attention: WriteDone(Done, DoneAttn, 0, 0); break;
                default:
                    // Any other packet type, such as bulk load (0x07), ends the connection once
                    // the exception leaves Run; the real server serves bulk load.
                    throw new InvalidDataException("TDS packet type " + type + " is not supported.");
            }
            await SendResponse();
        }
    }

    // ---- framing ----

    /// <summary>Reads one message, which may span several packets (the last has the EOM bit).</summary>
    private async Task<(byte Type, byte Status, byte[] Data)> ReadMessage()
    {
        var header = new byte[8];
        var body = new MemoryStream();
        byte status = 0;
        do
        {
            await _stream.ReadExactlyAsync(header);
            status |= header[1];
            var payload = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2)) - 8];
            await _stream.ReadExactlyAsync(payload);
            body.Write(payload);
        }
        while ((header[1] & 0x01) == 0);
        return (header[0], status, body.ToArray());
    }

    /// <summary>Sends the token stream written to _out as reply packets of the negotiated size.</summary>
    private async Task SendResponse()
    {
        var body = _out.GetBuffer();
        int length = (int)_out.Length, chunk = _packetSize - 8, offset = 0;
        var packets = new MemoryStream(length + (length / chunk + 1) * 8);
        do
        {
            int n = Math.Min(chunk, length - offset);
            packets.WriteByte(Reply);
            packets.WriteByte(offset + n == length ? (byte)0x01 : (byte)0x00);
            packets.WriteByte((byte)((n + 8) >> 8));
            packets.WriteByte((byte)(n + 8));
            packets.WriteByte((byte)(_spid >> 8));
            packets.WriteByte((byte)_spid);
            packets.WriteByte(++_packetId);
            packets.WriteByte(0);
            packets.Write(body, offset, n);
            offset += n;
        }
        while (offset < length);
        await _stream.WriteAsync(packets.GetBuffer().AsMemory(0, (int)packets.Length));
    }

    // ---- requests ----

    private void WritePreLogin()
    {
        // Options VERSION, ENCRYPTION (not supported: nothing is encrypted), INSTOPT, MARS (off).
        byte[][] options = { new byte[] { 16, 0, 0x03, 0xE8, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0x00 }, new byte[] { 0x00 } };
        byte[] tokens = { 0x00, 0x01, 0x02, 0x04 };
        int offset = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            W8(tokens[i]);
            W16BigEndian(offset);
            W16BigEndian(options[i].Length);
            offset += options[i].Length;
        }
        W8(0xFF);
        foreach (var option in options)
        {
            _out.Write(option);
        }
    }

    private void HandleLogin(byte[] data)
    {
        int requested = BinaryPrimitives.ReadInt32LittleEndian(data.AsSpan(8));
        bool hasExtension = (data[27] & 0x10) != 0;
        // Only the packet size, the extension flag and the database are read from LOGIN7. The user
        // name and password are ignored, so any login succeeds once the database opens, whereas
        // the real server authenticates the login.
        string database = LoginString(data, 68);
        if (database.Length == 0)
        {
            database = "master";
        }
        try
        {
            _session = _engine.Open(database);
        }
        catch (Exception ex)
        {
            WriteError(ex as SqlServerError ?? new SqlServerError(4060, ex.Message, 11));
            WriteDone(Done, DoneError, 0, 0);
            return;
        }
        int packetSize = requested == 0 ? 4096 : Math.Clamp(requested, 512, 32767);
        WriteEnvChange(1, _session.Database, "master");
        // Every database reports this one collation; the real server reports each database's own
        // collation here.
        WriteEnvChange(7, Collation, Array.Empty<byte>());
        WriteEnvChange(2, "us_english", "");
        // LOGINACK: interface T-SQL, TDS 7.4, program name and version 16.0.1000.
        W8(LoginAck);
        int mark = BeginLength();
        W8(1);
        // The TDS version is fixed at 7.4 whatever version the client's LOGIN7 asked for; the real
        // server answers with the version it negotiates.
        _out.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        WBVarChar("SqlServerStandIn");
        _out.Write(new byte[] { 16, 0, 0x03, 0xE8 });
        EndLength(mark);
        WriteEnvChange(4, packetSize.ToString(CultureInfo.InvariantCulture), "4096");
        if (hasExtension)
        {
            // No optional feature is acknowledged (no session recovery, UTF-8, column encryption ...).
            W8(FeatureExtAck);
            W8(0xFF);
        }
        WriteDone(Done, 0, 0, 0);
        _packetSize = packetSize;
    }

    private static string LoginString(byte[] data, int field)
    {
        int offset = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(field));
        int chars = BinaryPrimitives.ReadUInt16LittleEndian(data.AsSpan(field + 2));
        return Encoding.Unicode.GetString(data, offset, chars * 2);
    }

    private void HandleBatch(byte[] data)
    {
        var reader = new TdsReader(data);
        reader.SkipAllHeaders();
        string sql = Encoding.Unicode.GetString(data, reader.Position, data.Length - reader.Position);
        ushort status = WriteResults(() => _session.Execute(sql, Array.Empty<Parameter>()), Done);
        WriteDone(Done, status, 0, 0);
    }

    private void HandleRpc(byte[] data)
    {
        var reader = new TdsReader(data);
        reader.SkipAllHeaders();
        while (!reader.AtEnd)
        {
            string name;
            var parameters = new List<Parameter>();
            try
            {
                int nameLength = reader.U16();
                // A well-known procedure may come as a number: 10 is sp_executesql (sp_prepare and others are not served).
                int procId = nameLength == 0xFFFF ? reader.U16() : 0;
                name = procId == 10 ? "sp_executesql" : procId != 0 ? "procedure id " + procId : reader.Unicode(nameLength * 2);
                reader.U16(); // option flags
                while (!reader.AtEnd && reader.Peek() != 0xFF && reader.Peek() != 0x80)
                {
                    parameters.Add(ReadParameter(reader));
                }
                if (!reader.AtEnd)
                {
                    reader.U8(); // batch separator
                }
            }
            catch (Exception ex)
            {
                WriteError(ex as SqlServerError ?? new SqlServerError(8009, "The RPC request could not be read: " + ex.Message));
                WriteDone(DoneProc, DoneError, 0, 0);
                return;
            }
            Func<IEnumerable<BatchResult>> run;
            if (name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || name.Equals("sys.sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                // Positional: @stmt, @params (the declarations), then the statement's parameters.
                string sql = parameters.Count > 0 ? (string)parameters[0].Value : "";
                var statementParameters = parameters.Skip(Math.Min(2, parameters.Count)).ToList();
                run = () => _session.Execute(sql, statementParameters);
            }
            else
            {
                run = () => _session.ExecuteProcedure(name, parameters);
            }
            ushort status = WriteResults(run, DoneInProc);
            WriteDone(DoneProc, (ushort)(status | (reader.AtEnd ? 0 : DoneMore)), 0, 0);
        }
    }

    private void HandleTransaction(byte[] data)
    {
        var reader = new TdsReader(data);
        ushort status = 0;
        try
        {
            reader.SkipAllHeaders();
            int request = reader.U16();
            switch (request)
            {
                case 5: // TM_BEGIN_XACT: isolation level, name
                    // The isolation level and name that follow the request type are not read, so
                    // the requested isolation level is not applied here, unlike the real server.
                    _session.BeginTransaction();
                    WriteTransactionBegin();
                    break;
                case 7: // TM_COMMIT_XACT: name, flags (begin a new one)
                case 8: // TM_ROLLBACK_XACT
                    string name = reader.AtEnd ? "" : reader.Unicode(reader.U8()); // SqlClient sends a byte count
                    bool beginNew = !reader.AtEnd && (reader.U8() & 0x01) != 0;
                    if (request == 8 && name.Length > 0)
                    {
                        status = WriteResults(() => _session.Execute("ROLLBACK TRANSACTION " + QuoteName(name), Array.Empty<Parameter>()), Done);
                        break;
                    }
                    if (request == 7)
                    {
                        _session.Commit();
                    }
                    else
                    {
                        _session.Rollback();
                    }
                    WriteTransactionEnd(request == 7 ? (byte)9 : (byte)10);
                    if (beginNew)
                    {
                        _session.BeginTransaction();
                        WriteTransactionBegin();
                    }
                    break;
                case 9: // TM_SAVE_XACT: name
                    string savepoint = reader.Unicode(reader.U8());
                    status = WriteResults(() => _session.Execute("SAVE TRANSACTION " + QuoteName(savepoint), Array.Empty<Parameter>()), Done);
                    break;
                default:
                    throw new SqlServerError(8009, "Transaction manager request " + request + " is not supported.");
            }
        }
        catch (Exception ex)
        {
            WriteError(ex as SqlServerError ?? new SqlServerError(50000, ex.Message));
            status = DoneError;
        }
        WriteDone(Done, status, 0, 0);
    }

    private static string QuoteName(string name)
    {
        return "[" + name.Replace("]", "]]") + "]";
    }

    // ---- results ----

    /// <summary>Writes the engine's results as tokens; returns DONE_ERROR when an error was sent.</summary>
    private ushort WriteResults(Func<IEnumerable<BatchResult>> run, byte doneToken)
    {
        bool wasInTransaction = _session.InTransaction;
        ushort status = 0;
        long mark = _out.Length;
        try
        {
            foreach (var result in run())
            {
                mark = _out.Length;
                if (result is ResultSet set)
                {
                    WriteResultSet(set);
                    WriteDone(doneToken, DoneMore | DoneCount, CmdSelect, set.Rows.Count);
                }
                else if (result is RowCount count)
                {
                    WriteDone(doneToken, (ushort)(count.Count >= 0 ? DoneMore | DoneCount : DoneMore), CmdOther, Math.Max(0, count.Count));
                }
                else if (result is ReturnStatus returnStatus)
                {
                    W8(ReturnStatusToken);
                    W32(returnStatus.Value);
                }
                else if (result is ErrorResult error)
                {
                    WriteError(error.Error);
                    status = DoneError;
                    if (!error.Continue)
                    {
                        break;
                    }
                    WriteDone(doneToken, DoneMore | DoneError, CmdOther, 0);
                }
            }
        }
        catch (Exception ex)
        {
            // Drop a half-written result, then report the error (engine bugs become error 50000).
            _out.SetLength(mark);
            _out.Position = mark;
            WriteError(ex as SqlServerError ?? new SqlServerError(50000, ex.Message));
            status = DoneError;
        }
        if (!wasInTransaction && _session.InTransaction)
        {
            WriteTransactionBegin();
        }
        else if (wasInTransaction && !_session.InTransaction)
        {
            WriteTransactionEnd(status == 0 ? (byte)9 : (byte)10);
        }
        return status;
    }

    private void WriteResultSet(ResultSet set)
    {
        if (set.Columns.Count == 0)
        {
            return;
        }
        var columns = new ColumnInfo[set.Columns.Count];
        W8(ColMetadata);
        W16(columns.Length);
        for (int i = 0; i < columns.Length; i++)
        {
            var column = columns[i] = WireColumn(set.Columns[i], i, set.Rows);
            W32(0); // user type
            W16(column.Nullable ? 0x01 : 0x00);
            WriteTypeInfo(column);
            WBVarChar(column.Name);
        }
        foreach (var row in set.Rows)
        {
            W8(Row);
            for (int i = 0; i < columns.Length; i++)
            {
                WriteValue(columns[i], row[i]);
            }
        }
    }

    /// <summary>The column as sent: decimals get a precision and scale, long values a max (PLP) type.</summary>
    private static ColumnInfo WireColumn(ColumnInfo column, int index, IReadOnlyList<object[]> rows)
    {
        switch (column.Type)
        {
            case SqlType.Decimal when column.Precision == 0:
                int scale = rows.Where(row => row[index] != null && row[index] is not DBNull)
                    .Select(row => (decimal.GetBits(Convert.ToDecimal(row[index], CultureInfo.InvariantCulture))[3] >> 16) & 0xFF)
                    .DefaultIfEmpty().Max();
                // A decimal column with no precision goes out as precision 38 with the largest
                // scale found in its rows, so the values 1.5 and 2.25 give scale 2. The real
                // server sends the column's declared precision and scale.
                return column with { Precision = 38, Scale = (byte)scale };
            case SqlType.NVarChar:
            case SqlType.VarChar:
            case SqlType.VarBinary:
                int limit = column.Type == SqlType.NVarChar ? 4000 : 8000;
                // PLP only for a value that needs it: SqlClient 6.1 misreads a PLP length that a packet boundary splits.
                bool max = rows.Any(row => row[index] is string s && s.Length > limit || row[index] is byte[] b && b.Length > limit);
                return column with { MaxLength = max ? -1 : limit };
            default:
                return column;
        }
    }

    private void WriteTypeInfo(ColumnInfo column)
    {
        switch (column.Type)
        {
            case SqlType.Int: W8(IntN); W8(4); break;
            case SqlType.BigInt: W8(IntN); W8(8); break;
            case SqlType.SmallInt: W8(IntN); W8(2); break;
            case SqlType.TinyInt: W8(IntN); W8(1); break;
            case SqlType.Bit: W8(BitN); W8(1); break;
            case SqlType.Float: W8(FltN); W8(8); break;
            case SqlType.Real: W8(FltN); W8(4); break;
            case SqlType.Decimal: W8(DecimalN); W8(17); W8(column.Precision); W8(column.Scale); break;
            // Non-max string and binary columns always declare 8000 bytes here; the real server
            // sends each column's declared length.
            case SqlType.NVarChar: W8(NVarChar); W16(column.MaxLength < 0 ? 0xFFFF : 8000); _out.Write(Collation); break;
            case SqlType.VarChar: W8(BigVarChar); W16(column.MaxLength < 0 ? 0xFFFF : 8000); _out.Write(Collation); break;
            case SqlType.VarBinary: W8(BigVarBinary); W16(column.MaxLength < 0 ? 0xFFFF : 8000); break;
            // DateTime2 columns always declare scale 7, so each value takes 8 bytes: 5 bytes of
            // time in 100 ns units and 3 bytes of days. The real server uses the column's declared
            // scale.
            case SqlType.DateTime2: W8(DateTime2N); W8(7); break;
            case SqlType.DateTime: W8(DateTimN); W8(8); break;
            case SqlType.Date: W8(DateN); break;
            case SqlType.UniqueIdentifier: W8(GuidType); W8(16); break;
            default: throw new NotSupportedException("Column type " + column.Type + " is not supported.");
        }
    }

    private void WriteValue(ColumnInfo column, object value)
    {
        var inv = CultureInfo.InvariantCulture;
        bool isNull = value == null || value is DBNull;
        switch (column.Type)
        {
            case SqlType.NVarChar:
                WriteBytes(isNull ? null : Encoding.Unicode.GetBytes(Convert.ToString(value, inv)), column.MaxLength < 0);
                return;
            case SqlType.VarChar:
                WriteBytes(isNull ? null : Encoding.Latin1.GetBytes(Convert.ToString(value, inv)), column.MaxLength < 0);
                return;
            case SqlType.VarBinary:
                WriteBytes(isNull ? null : (byte[])value, column.MaxLength < 0);
                return;
        }
        if (isNull)
        {
            W8(0);
            return;
        }
        switch (column.Type)
        {
            case SqlType.Int: W8(4); W32(Convert.ToInt32(value, inv)); break;
            case SqlType.BigInt: W8(8); W64(Convert.ToInt64(value, inv)); break;
            case SqlType.SmallInt: W8(2); W16(Convert.ToInt16(value, inv)); break;
            case SqlType.TinyInt: W8(1); W8(Convert.ToByte(value, inv)); break;
            case SqlType.Bit: W8(1); W8(Convert.ToBoolean(value, inv) ? 1 : 0); break;
            case SqlType.Float: W8(8); W64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(value, inv))); break;
            case SqlType.Real: W8(4); W32(BitConverter.SingleToInt32Bits(Convert.ToSingle(value, inv))); break;
            case SqlType.Decimal: W8(17); WriteDecimal(Convert.ToDecimal(value, inv), column.Scale); break;
            case SqlType.UniqueIdentifier: W8(16); _out.Write(ToGuid(value).ToByteArray()); break;
            case SqlType.DateTime2:
                var dateTime2 = Convert.ToDateTime(value, inv);
                W8(8);
                WLittleEndian(dateTime2.TimeOfDay.Ticks, 5);
                WLittleEndian(dateTime2.Date.Ticks / TimeSpan.TicksPerDay, 3);
                break;
            case SqlType.DateTime:
                var dateTime = Convert.ToDateTime(value, inv);
                int days = (dateTime.Date - DateTimeEpoch).Days;
                long ticks = (long)Math.Round(dateTime.TimeOfDay.Ticks * 3 / 100000.0);
                if (ticks >= 300L * 86400)
                {
                    days++;
                    ticks = 0;
                }
                W8(8);
                W32(days);
                W32((int)ticks);
                break;
            case SqlType.Date:
                W8(3);
                WLittleEndian(Convert.ToDateTime(value, inv).Date.Ticks / TimeSpan.TicksPerDay, 3);
                break;
        }
    }

    private static Guid ToGuid(object value)
    {
        return value switch
        {
            Guid guid => guid,
            byte[] bytes => new Guid(bytes),
            _ => Guid.Parse(Convert.ToString(value, CultureInfo.InvariantCulture)),
        };
    }

    /// <summary>Sign byte, then the value times 10^scale as a 16-byte little-endian integer.</summary>
    private void WriteDecimal(decimal value, byte scale)
    {
        var rounded = Math.Round(value, Math.Min((int)scale, 28));
        int[] bits = decimal.GetBits(rounded);
        var mantissa = ((BigInteger)(uint)bits[2] << 64) | ((BigInteger)(uint)bits[1] << 32) | (uint)bits[0];
        mantissa *= BigInteger.Pow(10, scale - ((bits[3] >> 16) & 0xFF));
        var bytes = new byte[16];
        if (!mantissa.TryWriteBytes(bytes, out _, isUnsigned: true))
        {
            throw new SqlServerError(8115, "Arithmetic overflow error converting numeric to data type numeric.");
        }
        W8(rounded < 0 ? 0 : 1);
        _out.Write(bytes);
    }

    /// <summary>A variable-length value: USHORT length (0xFFFF for NULL), or PLP for max types.</summary>
    private void WriteBytes(byte[] data, bool plp)
    {
        if (!plp)
        {
            W16(data == null ? 0xFFFF : data.Length);
            if (data != null)
            {
                _out.Write(data);
            }
            return;
        }
        if (data == null)
        {
            W64(-1);
            return;
        }
        W64(data.Length);
        if (data.Length > 0)
        {
            W32(data.Length);
            _out.Write(data);
        }
        W32(0); // PLP terminator
    }

    private void WriteDone(byte token, ushort status, ushort command, long count)
    {
        W8(token);
        W16(status);
        W16(command);
        W64(count);
    }

    private void WriteError(SqlServerError error)
    {
        string message = error.Message.Length > 4000 ? error.Message.Substring(0, 4000) : error.Message;
        W8(Error);
        int mark = BeginLength();
        W32(error.Number);
        W8(error.State);
        W8(error.Severity);
        W16(message.Length);
        _out.Write(Encoding.Unicode.GetBytes(message));
        WBVarChar("STANDIN");
        WBVarChar("");
        W32(1); // line number
        EndLength(mark);
    }

    private void WriteTransactionBegin()
    {
        _transactionId = ++_lastTransactionId;
        WriteEnvChange(8, BitConverter.GetBytes(_transactionId), Array.Empty<byte>());
    }

    /// <summary>ENVCHANGE 9 (commit) or 10 (rollback) of the current transaction.</summary>
    private void WriteTransactionEnd(byte type)
    {
        WriteEnvChange(type, Array.Empty<byte>(), BitConverter.GetBytes(_transactionId));
        _transactionId = 0;
    }

    private void WriteEnvChange(byte type, string newValue, string oldValue)
    {
        W8(EnvChange);
        int mark = BeginLength();
        W8(type);
        WBVarChar(newValue);
        WBVarChar(oldValue);
        EndLength(mark);
    }

    private void WriteEnvChange(byte type, byte[] newValue, byte[] oldValue)
    {
        W8(EnvChange);
        int mark = BeginLength();
        W8(type);
        W8(newValue.Length);
        _out.Write(newValue);
        W8(oldValue.Length);
        _out.Write(oldValue);
        EndLength(mark);
    }

    // ---- RPC parameters ----

    private static Parameter ReadParameter(TdsReader reader)
    {
        string name = reader.BVarChar();
        // The output flag is passed on to the engine, but no RETURNVALUE token is ever written, so
        // the client gets no output values back. The real server returns a RETURNVALUE token for
        // each output parameter.
        bool output = (reader.U8() & 0x01) != 0;
        byte type = reader.U8();
        switch (type)
        {
            case IntN:
            {
                var sqlType = reader.U8() switch { 1 => SqlType.TinyInt, 2 => SqlType.SmallInt, 4 => SqlType.Int, _ => SqlType.BigInt };
                object value = reader.U8() switch { 0 => null, 1 => reader.U8(), 2 => (short)reader.U16(), 4 => (int)reader.U32(), _ => (long)reader.U64() };
                return new Parameter(name, sqlType, value, output);
            }
            case BitN:
                reader.U8();
                return new Parameter(name, SqlType.Bit, reader.U8() == 0 ? null : reader.U8() != 0, output);
            case FltN:
            {
                var sqlType = reader.U8() == 4 ? SqlType.Real : SqlType.Float;
                object value = reader.U8() switch
                {
                    0 => null,
                    4 => BitConverter.Int32BitsToSingle((int)reader.U32()),
                    _ => BitConverter.Int64BitsToDouble((long)reader.U64()),
                };
                return new Parameter(name, sqlType, value, output);
            }
            case DecimalN:
            case NumericN:
            {
                reader.Bytes(2); // max length, precision
                byte scale = reader.U8();
                int length = reader.U8();
                if (length == 0)
                {
                    return new Parameter(name, SqlType.Decimal, null, output);
                }
                bool negative = reader.U8() == 0;
                var magnitude = new byte[16];
                reader.Bytes(length - 1).CopyTo(magnitude, 0);
                var value = new decimal(BitConverter.ToInt32(magnitude, 0), BitConverter.ToInt32(magnitude, 4), BitConverter.ToInt32(magnitude, 8), negative, scale);
                return new Parameter(name, SqlType.Decimal, value, output);
            }
            case NVarChar:
            case NChar:
            case NText: // SqlClient sends a long sp_executesql statement as ntext
            case BigVarChar:
            case BigChar:
            case Text:
            case BigVarBinary:
            case BigBinary:
            case Image:
            {
                bool isLong = type is NText or Text or Image;
                var sqlType = type is NVarChar or NChar or NText ? SqlType.NVarChar : type is BigVarChar or BigChar or Text ? SqlType.VarChar : SqlType.VarBinary;
                bool plp = (isLong ? reader.U32() : reader.U16()) == 0xFFFF; // max length; 0xFFFF: a max type, sent as PLP
                if (sqlType != SqlType.VarBinary)
                {
                    reader.Bytes(5); // collation
                }
                byte[] bytes = isLong ? reader.LongBytes() : plp ? reader.Plp() : reader.VarBytes16();
                object value = bytes == null || sqlType == SqlType.VarBinary ? bytes
                    : sqlType == SqlType.NVarChar ? Encoding.Unicode.GetString(bytes) : Encoding.Latin1.GetString(bytes);
                return new Parameter(name, sqlType, value, output);
            }
            case DateTime2N:
            {
                int scale = reader.U8();
                int length = reader.U8();
                object value = length == 0 ? null
                    : new DateTime(reader.LittleEndian(length - 3) * (long)Math.Pow(10, 7 - scale) + reader.LittleEndian(3) * TimeSpan.TicksPerDay);
                return new Parameter(name, SqlType.DateTime2, value, output);
            }
            case DateTimN:
            {
                reader.U8();
                int length = reader.U8();
                object value = length == 0 ? null
                    : length == 4 ? DateTimeEpoch.AddDays(reader.U16()).AddMinutes(reader.U16())
                    : DateTimeEpoch.AddDays((int)reader.U32()).AddMilliseconds(Math.Round(reader.U32() * 10 / 3.0));
                return new Parameter(name, SqlType.DateTime, value, output);
            }
            case DateN:
                return new Parameter(name, SqlType.Date, reader.U8() == 0 ? null : new DateTime(reader.LittleEndian(3) * TimeSpan.TicksPerDay), output);
            case GuidType:
                reader.U8();
                return new Parameter(name, SqlType.UniqueIdentifier, reader.U8() == 0 ? null : new Guid(reader.Bytes(16)), output);
            // Parameter types outside this list, such as money, time, datetimeoffset and xml, are
            // refused with error 8009, while the real server accepts them.
            default:
                throw new SqlServerError(8009, "Parameter " + name + ": data type 0x" + type.ToString("X2") + " is not supported by this stand-in.");
        }
    }

    // ---- token writing helpers (little-endian) ----

    private void W8(int value) => _out.WriteByte((byte)value);

    private void W16(int value) => WLittleEndian(value, 2);

    private void W32(int value) => WLittleEndian(value, 4);

    private void W64(long value) => WLittleEndian(value, 8);

    private void WLittleEndian(long value, int bytes)
    {
        for (int i = 0; i < bytes; i++)
        {
            _out.WriteByte((byte)(value >> (8 * i)));
        }
    }

    private void W16BigEndian(int value)
    {
        _out.WriteByte((byte)(value >> 8));
        _out.WriteByte((byte)value);
    }

    private void WBVarChar(string value)
    {
        W8(value.Length);
        _out.Write(Encoding.Unicode.GetBytes(value));
    }

    /// <summary>Leaves room for a USHORT token length; EndLength fills it in.</summary>
    private int BeginLength()
    {
        W16(0);
        return (int)_out.Length;
    }

    private void EndLength(int mark)
    {
        int length = (int)_out.Length - mark;
        var buffer = _out.GetBuffer();
        buffer[mark - 2] = (byte)length;
        buffer[mark - 1] = (byte)(length >> 8);
    }
}

/// <summary>Reads little-endian TDS fields from a request message.</summary>
internal sealed class TdsReader
{
    private readonly byte[] _data;

    public TdsReader(byte[] data)
    {
        _data = data;
    }

    public int Position { get; private set; }

    public bool AtEnd => Position >= _data.Length;

    public byte Peek() => _data[Position];
    public byte U8() => _data[Position++];
    public ushort U16() => (ushort)LittleEndian(2);
    public uint U32() => (uint)LittleEndian(4);
    public ulong U64() => (ulong)LittleEndian(8);

    public long LittleEndian(int bytes)
    {
        if (Position + bytes > _data.Length)
        {
            throw new InvalidDataException("The request ends too early.");
        }
        long value = 0;
        for (int i = 0; i < bytes; i++)
        {
            value |= (long)_data[Position + i] << (8 * i);
        }
        Position += bytes;
        return value;
    }

    public byte[] Bytes(int count)
    {
        var bytes = _data.AsSpan(Position, count).ToArray();
        Position += count;
        return bytes;
    }

    public string Unicode(int byteCount) => Encoding.Unicode.GetString(Bytes(byteCount));

    public string BVarChar() => Unicode(U8() * 2);

    /// <summary>USHORT length then bytes; 0xFFFF is NULL.</summary>
    public byte[] VarBytes16()
    {
        int length = U16();
        return length == 0xFFFF ? null : Bytes(length);
    }

    /// <summary>LONG length then bytes (text, ntext, image); -1 is NULL.</summary>
    public byte[] LongBytes()
    {
        int length = (int)U32();
        return length == -1 ? null : Bytes(length);
    }

    /// <summary>A partially length-prefixed value: ULONGLONG total (all ones for NULL), chunks, zero terminator.</summary>
    public byte[] Plp()
    {
        if (U64() == ulong.MaxValue)
        {
            return null;
        }
        var value = new MemoryStream();
        for (int chunk = (int)U32(); chunk != 0; chunk = (int)U32())
        {
            value.Write(Bytes(chunk));
        }
        return value.ToArray();
    }

    /// <summary>ALL_HEADERS: a total length that counts itself (the transaction descriptor is ignored).</summary>
    public void SkipAllHeaders()
    {
        int total = (int)U32();
        Position += total - 4;
    }
}
