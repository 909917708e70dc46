// Stand-in for SQL Server (stubs/sqlserver): a proxy that forwards the MariaDB protocol between the ODBC driver and MariaDB
// and rewrites the T-SQL in COM_QUERY and COM_STMT_PREPARE packets into MariaDB's SQL (see TSql). Every answer comes from MariaDB.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerProxy
{
    public static class Program
    {
        private const byte ComQuery = 0x03;
        private const byte ComStmtPrepare = 0x16;
        private const byte ClientFoundRows = 0x02;
        private const int ClientCompress = 0x0020;
        private const int ClientSsl = 0x0800;
        private const int MaxPacket = 0xFFFFFF;
        private const byte ProtocolVersion = 10;

        private static readonly Encoding Utf8 = new UTF8Encoding(false, true);

        /// <summary>
        /// Usage: SqlServerProxy &lt;listen host&gt; &lt;listen port&gt; &lt;MariaDB port&gt;
        /// </summary>
        public static void Main(string[] args)
        {
            var listener = new TcpListener(IPAddress.Parse(args[0]), int.Parse(args[1]));
            int mariaDbPort = int.Parse(args[2]);
            listener.Start();
            Console.WriteLine($"Listening on {args[0]}:{args[1]}, forwarding to 127.0.0.1:{mariaDbPort}");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => Serve(client, mariaDbPort)) { IsBackground = true }.Start();
            }
        }

        private static void Serve(TcpClient client, int mariaDbPort)
        {
            using (client)
            using (var server = new TcpClient())
            {
                try
                {
                    client.NoDelay = true;
                    server.NoDelay = true;
                    server.Connect(IPAddress.Loopback, mariaDbPort);
                    var fromServer = server.GetStream();
                    var toClient = client.GetStream();

                    // The greeting: neither compression nor SSL is offered, so every packet stays readable.
                    var greeting = ReadPacket(fromServer);
                    if (greeting[4] != ProtocolVersion)
                    {
                        toClient.Write(greeting);
                        return;
                    }
                    int flags = Array.IndexOf(greeting, (byte)0, 5) + 1 + 4 + 8 + 1;
                    greeting[flags] &= unchecked((byte)~(ClientCompress | ClientSsl));
                    greeting[flags + 1] &= unchecked((byte)~((ClientCompress | ClientSsl) >> 8));
                    toClient.Write(greeting);

                    // The login: SQL Server counts the rows an UPDATE matches, MariaDB by default only those it changes.
                    var fromClient = client.GetStream();
                    var toServer = server.GetStream();
                    var login = ReadPacket(fromClient);
                    if (login == null) return;
                    login[4] |= ClientFoundRows;
                    toServer.Write(login);

                    var back = new Thread(() => Copy(fromServer, toClient, client, server)) { IsBackground = true };
                    back.Start();
                    while (true)
                    {
                        var packet = ReadPacket(fromClient);
                        if (packet == null) break;
                        toServer.Write(Rewrite(packet));
                    }
                    back.Join();
                }
                catch (Exception e) when (e is System.IO.IOException || e is SocketException || e is ObjectDisposedException)
                {
                }
            }
        }

        private static void Copy(NetworkStream from, NetworkStream to, TcpClient client, TcpClient server)
        {
            try
            {
                from.CopyTo(to);
            }
            catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException)
            {
            }
            client.Close();
            server.Close();
        }

        /// <summary>
        /// Reads one packet, its 4-byte header (3-byte length, sequence id) included; null at the end of the stream.
        /// </summary>
        private static byte[] ReadPacket(NetworkStream stream)
        {
            var header = new byte[4];
            if (stream.ReadAtLeast(header, 4, false) < 4) return null;
            int length = header[0] | header[1] << 8 | header[2] << 16;
            var packet = new byte[4 + length];
            header.CopyTo(packet, 0);
            stream.ReadExactly(packet, 4, length);
            return packet;
        }

        /// <summary>
        /// Rewrites the SQL text of a COM_QUERY or COM_STMT_PREPARE packet (a command starts with sequence id 0); any other packet passes as it is.
        /// </summary>
        private static byte[] Rewrite(byte[] packet)
        {
            int length = packet.Length - 4;
            if (packet[3] != 0 || length < 2 || length >= MaxPacket || (packet[4] != ComQuery && packet[4] != ComStmtPrepare)) return packet;
            string sql;
            try
            {
                sql = Utf8.GetString(packet, 5, length - 1);
            }
            catch (DecoderFallbackException)
            {
                return packet;
            }
            string rewritten = TSql.ToMariaDb(sql);
            if (rewritten == sql) return packet;
            Console.WriteLine($"-- {sql}{Environment.NewLine}=> {rewritten}");

            var text = Utf8.GetBytes(rewritten);
            length = 1 + text.Length;
            var result = new byte[4 + length];
            result[0] = (byte)length;
            result[1] = (byte)(length >> 8);
            result[2] = (byte)(length >> 16);
            result[3] = 0;
            result[4] = packet[4];
            text.CopyTo(result, 5);
            return result;
        }
    }
}
