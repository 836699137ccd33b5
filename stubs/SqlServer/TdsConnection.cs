// A stand-in for Microsoft SQL Server (not the real product): one client connection speaking TDS 7.4.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;

namespace SqlServerStandIn
{
    /// <summary>Reads the requests of one client, hands them to its ISession and writes the replies.</summary>
    sealed class TdsConnection
    {
        /// <summary>
        /// Every reply is cut into 4096-byte packets whatever size the client asks for at login.
        /// Real SQL Server agrees a packet size with the client and announces it in an ENVCHANGE,
        /// which this stub never sends.
        /// </summary>
        const int PacketSize = 4096;
        const int DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttention = 0x20;
        const byte TokenDone = 0xFD, TokenDoneProc = 0xFE, TokenEnvChange = 0xE3, TokenError = 0xAA, TokenLoginAck = 0xAD, TokenColMetadata = 0x81,
            TokenRow = 0xD1, TokenReturnStatus = 0x79, TokenReturnValue = 0xAC;

        // VERSION 15.0.2000, ENCRYPTION NOT_SUP, INSTOPT 0, THREADID empty, MARS off.
        static readonly byte[] PreloginReply =
        {
            0x00, 0x00, 0x1A, 0x00, 0x06, 0x01, 0x00, 0x20, 0x00, 0x01, 0x02, 0x00, 0x21, 0x00, 0x01,
            0x03, 0x00, 0x22, 0x00, 0x00, 0x04, 0x00, 0x22, 0x00, 0x01, 0xFF,
            0x0F, 0x00, 0x07, 0xD0, 0x00, 0x00, 0x02, 0x00, 0x00
        };

        static readonly string[] ProcNames =
        {
            null, "sp_cursor", "sp_cursoropen", "sp_cursorprepare", "sp_cursorexecute", "sp_cursorprepexec", "sp_cursorunprepare",
            "sp_cursorfetch", "sp_cursoroption", "sp_cursorclose", "sp_executesql", "sp_prepare", "sp_execute", "sp_prepexec",
            "sp_prepexecrpc", "sp_unprepare"
        };

        readonly TdsServer server;
        readonly TcpClient client;
        readonly NetworkStream stream;
        readonly int spid;
        ISession session;
        long transaction, lastTransaction;
        byte packetId;

        public TdsConnection(TdsServer server, TcpClient client, int spid)
        {
            this.server = server;
            this.client = client;
            this.spid = spid;
            client.NoDelay = true;
            stream = client.GetStream();
        }

        public void Close()
        {
            try { client.Close(); } catch (Exception) { }
        }

        /// <summary>Serves requests until the client disconnects or the server stops.</summary>
        public void Run()
        {
            try
            {
                for (;;)
                {
                    byte type, status;
                    byte[] message = ReadMessage(out type, out status);
                    if (message == null) break;
                    TdsWriter w = new TdsWriter();
                    Handle(type, status, message, w);
                    Send(w);
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException || e is InvalidDataException)
            {
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("SQL Server stand-in: connection " + spid + " ended: " + e);
            }
            finally
            {
                Close();
                if (session != null)
                    try { session.Dispose(); } catch (Exception) { }
                server.Forget(this);
            }
        }

        byte[] ReadMessage(out byte type, out byte status)
        {
            type = 0;
            status = 0;
            MemoryStream body = new MemoryStream();
            byte[] header = new byte[8];
            for (bool first = true; ; first = false)
            {
                if (!ReadFully(header, 8)) return null;
                int length = header[2] << 8 | header[3];
                if (length < 8) throw new InvalidDataException("Bad TDS packet length.");
                byte[] data = new byte[length - 8];
                if (!ReadFully(data, data.Length)) return null;
                if (first || header[0] == 0x06) { type = header[0]; status = header[1]; }
                if (header[0] == 0x06) return data;
                body.Write(data, 0, data.Length);
                if ((header[1] & 0x01) != 0) return body.ToArray();
            }
        }

        bool ReadFully(byte[] b, int count)
        {
            for (int done = 0; done < count; )
            {
                int n = stream.Read(b, done, count - done);
                if (n <= 0) return false;
                done += n;
            }
            return true;
        }

        /// <summary>Cuts a reply into packets of type 0x04, the last with status 0x01.</summary>
        void Send(TdsWriter w)
        {
            byte[] packet = new byte[PacketSize];
            int offset = 0;
            do
            {
                int n = Math.Min(PacketSize - 8, w.Length - offset);
                bool last = offset + n == w.Length;
                packet[0] = 0x04;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((n + 8) >> 8);
                packet[3] = (byte)(n + 8);
                packet[4] = (byte)(spid >> 8);
                packet[5] = (byte)spid;
                packet[6] = ++packetId;
                packet[7] = 0;
                Buffer.BlockCopy(w.Buffer, offset, packet, 8, n);
                stream.Write(packet, 0, n + 8);
                offset += n;
            } while (offset < w.Length);
        }

        void Handle(byte type, byte status, byte[] message, TdsWriter w)
        {
            if (type == 0x12) { w.Bytes(PreloginReply); return; }
            // An attention gets only an acknowledging DONE here, and nothing is cancelled because
            // each request runs to completion before the next message is read. Real SQL Server
            // stops the running request.
            if (type == 0x06) { Done(w, TokenDone, DoneAttention, 0, 0); return; }
            try
            {
                TdsReader r = new TdsReader(message);
                if (type == 0x10) { Login(r, w); return; }
                if (session == null) throw new InvalidOperationException("The client sent a request before logging in.");
                if ((status & 0x18) != 0)
                {
                    session.Reset();
                    transaction = 0;
                }
                switch (type)
                {
                    case 0x01: Batch(r, w); break;
                    case 0x03: Rpc(r, w); break;
                    case 0x0E: TransactionRequest(r, w); break;
                    default: throw new NotSupportedException("The SQL Server stand-in does not support TDS requests of type 0x" + type.ToString("X2") + ".");
                }
            }
            catch (Exception e)
            {
                SqlServerException error = e as SqlServerException ?? new SqlServerException(50000, "SQL Server stand-in: " + e.GetType().Name + ": " + e.Message);
                w.Length = 0;
                Error(w, error);
                Done(w, TokenDone, DoneError, 0, 0);
            }
        }

        void Login(TdsReader r, TdsWriter w)
        {
            string database = "master";
            // Only the database name is read from the login record, so user name and password are
            // never checked and every login succeeds, unlike real SQL Server, which rejects bad
            // credentials.
            if (r.Remaining >= 72)
            {
                r.Pos = 68;
                int offset = r.UShort(), chars = r.UShort();
                // Any database name is accepted and echoed back in the ENVCHANGE, while real SQL
                // Server refuses a login to a database it does not have.
                if (chars > 0 && offset + chars * 2 <= r.Pos + r.Remaining) { r.Pos = offset; database = r.Ucs2(chars); }
            }
            if (session == null)
                session = server.Engine.OpenSession();

            // ENVCHANGE 1 (database), ENVCHANGE 7 (collation), LOGINACK, DONE.
            w.Byte(TokenEnvChange);
            int start = w.Length;
            w.UShort(0);
            w.Byte(1);
            w.BVarChar(database);
            w.BVarChar("master");
            w.PatchUShort(start, w.Length - start - 2);

            w.Byte(TokenEnvChange);
            w.UShort(3 + TdsType.Collation.Length);
            w.Byte(7);
            w.Byte(TdsType.Collation.Length);
            w.Bytes(TdsType.Collation);
            w.Byte(0);

            const string program = "Microsoft SQL Server";
            w.Byte(TokenLoginAck);
            w.UShort(1 + 4 + 1 + program.Length * 2 + 4);
            w.Byte(1);
            w.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            w.BVarChar(program);
            w.Bytes(new byte[] { 0x0F, 0x00, 0x07, 0xD0 });

            Done(w, TokenDone, 0, 0, 0);
        }

        void Batch(TdsReader r, TdsWriter w)
        {
            r.SkipAllHeaders();
            string sql = r.Ucs2(r.Remaining / 2);
            BatchResult result = session.ExecuteBatch(sql);
            int lastDone = WriteResults(w, result);
            if (result.Error != null)
            {
                Error(w, result.Error);
                Done(w, TokenDone, DoneError, 0, 0);
            }
            else if (lastDone >= 0)
                w.Buffer[lastDone + 1] &= unchecked((byte)~DoneMore); // the last statement's DONE ends the reply
            else
                Done(w, TokenDone, 0, 0, 0);
        }

        sealed class RpcCall
        {
            public string Name;
            public List<Param> Params = new List<Param>();
            public List<TdsType> Types = new List<TdsType>();
        }

        void Rpc(TdsReader r, TdsWriter w)
        {
            r.SkipAllHeaders();
            List<RpcCall> calls = new List<RpcCall>();
            while (!r.AtEnd)
            {
                RpcCall call = new RpcCall();
                int nameLength = r.UShort();
                if (nameLength == 0xFFFF)
                {
                    int id = r.UShort();
                    call.Name = id < ProcNames.Length && ProcNames[id] != null ? ProcNames[id] : "sp_procid_" + id;
                }
                else
                {
                    call.Name = r.Ucs2(nameLength);
                    if (call.Name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase) || call.Name.Equals("sys.sp_executesql", StringComparison.OrdinalIgnoreCase))
                        call.Name = "sp_executesql";
                }
                r.UShort(); // option flags
                while (!r.AtEnd)
                {
                    byte next = r.Peek();
                    if (next == 0xFF || next == 0xFE || next == 0x80) { r.Byte(); break; }
                    Param p = new Param { Name = r.BVarChar() };
                    p.Output = (r.Byte() & 0x01) != 0;
                    TdsType t = TdsType.Read(r);
                    p.Type = t.SqlType;
                    p.Value = t.ReadValue(r);
                    call.Params.Add(p);
                    call.Types.Add(t);
                }
                calls.Add(call);
            }

            for (int c = 0; c < calls.Count; c++)
            {
                RpcCall call = calls[c];
                int more = c < calls.Count - 1 ? DoneMore : 0;
                BatchResult result = session.ExecuteRpc(call.Name, call.Params);
                WriteResults(w, result);
                if (result.Error != null)
                {
                    Error(w, result.Error);
                    Done(w, TokenDoneProc, DoneError | more, 0, 0);
                    continue;
                }
                w.Byte(TokenReturnStatus);
                // The return status is always 0 here, while real SQL Server sends the procedure's
                // own RETURN value.
                w.Int(0);
                for (int i = 0; i < call.Params.Count; i++)
                    if (call.Params[i].Output) ReturnValue(w, i, call.Params[i], call.Types[i].ForOutput());
                Done(w, TokenDoneProc, more, 0, 0);
            }
        }

        void TransactionRequest(TdsReader r, TdsWriter w)
        {
            r.SkipAllHeaders();
            int request = r.UShort();
            if (request == 5)
            {
                Begin(w);
            }
            else if (request == 7 || request == 8)
            {
                string name = r.AtEnd ? "" : r.BVarChar();
                int flags = r.AtEnd ? 0 : r.Byte();
                if (name.Length > 0 && request == 8) throw new NotSupportedException("The SQL Server stand-in does not support savepoints.");
                if (request == 7) session.Commit();
                else session.Rollback();
                w.Byte(TokenEnvChange);
                w.UShort(11);
                w.Byte(request == 7 ? 9 : 10);
                w.Byte(0);
                w.Byte(8);
                w.Long(transaction);
                transaction = 0;
                if ((flags & 0x01) != 0) Begin(w);
            }
            else
            {
                throw new NotSupportedException("The SQL Server stand-in does not support transaction manager request " + request + ".");
            }
            Done(w, TokenDone, 0, 0, 0);
        }

        void Begin(TdsWriter w)
        {
            session.BeginTransaction();
            transaction = ++lastTransaction;
            w.Byte(TokenEnvChange);
            w.UShort(11);
            w.Byte(8);
            w.Byte(8);
            w.Long(transaction);
            w.Byte(0);
        }

        /// <summary>Writes each statement's rows or count, every DONE with MORE; returns the position of the last DONE, or -1.</summary>
        int WriteResults(TdsWriter w, BatchResult result)
        {
            int lastDone = -1;
            foreach (StatementResult s in result.Results)
            {
                if (s.Result != null && s.Result.Columns.Count > 0)
                {
                    WriteResultSet(w, s.Result);
                    lastDone = w.Length;
                    Done(w, TokenDone, DoneMore | DoneCount, s.CurCmd == 0 ? 0xC1 : s.CurCmd, s.Result.Rows.Count);
                }
                else if (s.RowsAffected >= 0)
                {
                    lastDone = w.Length;
                    Done(w, TokenDone, DoneMore | DoneCount, s.CurCmd, s.RowsAffected);
                }
            }
            return lastDone;
        }

        static void WriteResultSet(TdsWriter w, ResultSet rs)
        {
            TdsType[] types = new TdsType[rs.Columns.Count];
            w.Byte(TokenColMetadata);
            w.UShort(types.Length);
            for (int i = 0; i < types.Length; i++)
            {
                types[i] = TdsType.ForColumn(rs.Columns[i], rs.Rows, i);
                w.Int(0);       // UserType
                w.UShort(0x01); // Flags: nullable
                types[i].WriteInfo(w);
                w.BVarChar(rs.Columns[i].Name ?? "");
            }
            foreach (object[] row in rs.Rows)
            {
                w.Byte(TokenRow);
                for (int i = 0; i < types.Length; i++) types[i].WriteValue(w, i < row.Length ? row[i] : null);
            }
        }

        static void ReturnValue(TdsWriter w, int ordinal, Param p, TdsType type)
        {
            w.Byte(TokenReturnValue);
            w.UShort(ordinal);
            w.BVarChar(p.Name ?? "");
            w.Byte(0x01);   // output parameter
            w.Int(0);       // UserType
            w.UShort(0x01); // Flags: nullable
            type.WriteInfo(w);
            type.WriteValue(w, p.Value);
        }

        static void Done(TdsWriter w, byte token, int status, int curCmd, long count)
        {
            w.Byte(token);
            w.UShort(status);
            w.UShort(curCmd);
            w.Long(count);
        }

        static void Error(TdsWriter w, SqlServerException e)
        {
            string message = e.Message ?? "";
            if (message.Length > 4000) message = message.Substring(0, 4000);
            const string serverName = "SqlServerStandIn";
            w.Byte(TokenError);
            w.UShort(4 + 1 + 1 + 2 + message.Length * 2 + 1 + serverName.Length * 2 + 1 + 4);
            w.Int(e.Number);
            // State and LineNumber are fixed at 1 and ProcName is empty, where real SQL Server
            // reports the error's actual state, procedure and line.
            w.Byte(1);       // State
            w.Byte(e.Class);
            w.UsVarChar(message);
            w.BVarChar(serverName);
            w.BVarChar("");  // ProcName
            w.Int(1);        // LineNumber
        }
    }
}
