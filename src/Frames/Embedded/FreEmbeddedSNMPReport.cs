/*
 * Runs an SNMP version 1 report against the entry's host. Connect gathers the command, community
 * and OIDs, either from the entry or from the options dialog, and passes them to RunReport, which
 * sends each request through Request and lists each answer. Request builds the BER-encoded message
 * by hand with Tlv, EncodeInteger and EncodeOid, and reads the reply with ReadTlv, DecodeOid and
 * DecodeValue. Every request waits for its reply on the same UDP socket before the next one is
 * sent, and all requests of the control share the requestId counter. The Refresh button runs
 * Connect again, so the options dialog reappears when the entry asks for it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.AddOn.Controls;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Forms;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Reads the entry's OIDs from its host with SNMP version 1 (a get of each OID, or a walk of
    /// the subtree under each) and lists the values. When the entry asks for it, the command,
    /// community and OIDs are first confirmed in the options dialog.
    /// </summary>
    public class FreEmbeddedSNMPReport : FreEmbeddedView
    {
        #region Constants

        /// <summary>
        /// Upper bound on requests per root OID, so a walk over a huge subtree still ends.
        /// </summary>
        private const int MaxWalk = 5000;
        private const int Port = 161;
        /// <summary>
        /// Receive timeout in milliseconds; an agent that stays silent makes Receive throw a
        /// SocketException, which RunReport reports.
        /// </summary>
        private const int Timeout = 3000;

        #endregion

        #region Fields

        private ListView lvValues;
        /// <summary>
        /// Starts between 0 and 32767 and is incremented before each request, which leaves ids far
        /// below int.MaxValue.
        /// </summary>
        private int requestId = Environment.TickCount & 0x7fff;
        private ToolStrip tsCommands;

        #endregion

        #region Constructors

        public FreEmbeddedSNMPReport(EmbededConnectionResult connectionResult)
            : base(connectionResult)
        {
        }

        #endregion

        #region Methods

        public override bool Connect()
        {
            if (this.Connection == null)
            {
                return false;
            }

            SNMPReportConnection settings = this.Connection.SNMPReport;
            SnmpCommand command = settings.Command;
            string community = settings.Community;
            string oids = settings.OIDs;
            // The dialog's values are used instead of the entry's, and cancelling ends without
            // sending anything.
            if (settings.PromptForOptions)
            {
                using (var frm = new FrmSNMPReportOptions(this.Connection))
                {
                    if (frm.ShowDialog(UIManager.OwnerForm) != DialogResult.OK)
                    {
                        return false;
                    }

                    command = frm.Command;
                    community = frm.Community;
                    oids = frm.OIDs;
                }
            }

            // Checked after the dialog, so a version 3 entry still shows the prompt before the
            // error.
            if (settings.Version == SnmpVersion.V3)
            {
                UIManager.ShowErrorMessage("SNMP version 3 is not supported by the report; use version 1.", false);
                return false;
            }

            // Returns true even when RunReport has shown a network error, because RunReport
            // reports those failures itself.
            this.RunReport(command, community, oids);
            return true;
        }

        /// <summary>
        /// The Refresh button reruns Connect and ignores its result.
        /// </summary>
        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.lvValues = new ListView { Dock = DockStyle.Fill, FullRowSelect = true, Name = "lvValues", View = View.Details };
            this.lvValues.Columns.Add("OID", 250);
            this.lvValues.Columns.Add("Type", 100);
            this.lvValues.Columns.Add("Value", 400);
            var butRefresh = new ToolStripButton { Name = "butRefresh", Text = "Refresh" };
            butRefresh.Click += (sender, e) => this.Connect();
            this.tsCommands = new ToolStrip { Name = "tsCommands" };
            this.tsCommands.Items.Add(butRefresh);
            this.Controls.Add(this.lvValues);
            this.Controls.Add(this.tsCommands);
            this.Name = "FreEmbeddedSNMPReport";
        }

        /// <summary>
        /// BER length: a value under 128 takes one byte; otherwise 0x80 plus the count of
        /// big-endian length bytes comes first, followed by those bytes, so 300 (0x012C) gives 82
        /// 01 2C.
        /// </summary>
        private static byte[] EncodeLength(int length)
        {
            if (length < 0x80)
            {
                return new[] { (byte)length };
            }

            var bytes = new List<byte>();
            for (int value = length; value > 0; value >>= 8)
            {
                bytes.Insert(0, (byte)value);
            }

            bytes.Insert(0, (byte)(0x80 | bytes.Count));
            return bytes.ToArray();
        }

        private static byte[] EncodeInteger(int value)
        {
            // BitConverter gives little-endian bytes on little-endian machines, and reversing them
            // puts the most significant byte first, as BER needs.
            var bytes = new List<byte>(Enumerable.Reverse(BitConverter.GetBytes(value)));
            // Leading 0x00 or 0xFF bytes are dropped while the next byte keeps the same sign bit,
            // which gives the shortest two's-complement form. For example, 200 (00 00 00 C8)
            // becomes 00 C8, since C8 alone would read as negative, and -1 becomes FF.
            while (bytes.Count > 1 && ((bytes[0] == 0 && (bytes[1] & 0x80) == 0) || (bytes[0] == 0xff && (bytes[1] & 0x80) != 0)))
            {
                bytes.RemoveAt(0);
            }

            return Tlv(0x02, bytes.ToArray());
        }

        private static byte[] EncodeOid(string oid)
        {
            // Surrounding spaces and a leading dot are ignored; a non-numeric arc makes uint.Parse
            // throw a FormatException, which RunReport reports.
            uint[] parts = oid.Trim().TrimStart('.').Split('.').Select(uint.Parse).ToArray();
            // The first two arcs share one byte as first*40+second, so 1.3 becomes 43 (0x2B); an
            // OID with one arc uses 0 for the second.
            var bytes = new List<byte> { (byte)((parts[0] * 40) + (parts.Length > 1 ? parts[1] : 0)) };
            foreach (uint part in parts.Skip(2))
            {
                // Each later arc is written in base 128, most significant group first, with the
                // high bit set on every byte but the last, so 300 becomes 82 2C.
                var encoded = new List<byte> { (byte)(part & 0x7f) };
                for (uint value = part >> 7; value > 0; value >>= 7)
                {
                    encoded.Insert(0, (byte)(0x80 | (value & 0x7f)));
                }

                bytes.AddRange(encoded);
            }

            return Tlv(0x06, bytes.ToArray());
        }

        private static string DecodeOid(byte[] bytes)
        {
            if (bytes.Length == 0)
            {
                return string.Empty;
            }

            // Undoes the first-byte packing, so 43 gives 1 and 3.
            var parts = new List<ulong> { (ulong)(bytes[0] / 40), (ulong)(bytes[0] % 40) };
            ulong value = 0;
            for (int i = 1; i < bytes.Length; i++)
            {
                // Seven bits are gathered per byte until a byte without the high bit closes the
                // arc, so 82 2C decodes to 300.
                value = (value << 7) | (ulong)(bytes[i] & 0x7f);
                if ((bytes[i] & 0x80) == 0)
                {
                    parts.Add(value);
                    value = 0;
                }
            }

            return string.Join(".", parts);
        }

        /// <summary>
        /// Maps BER and SNMP application tags to a type name for display and a text form of the
        /// value.
        /// </summary>
        private static string DecodeValue(byte type, byte[] bytes, out string typeName)
        {
            switch (type)
            {
                case 0x02:
                    typeName = "Integer";
                    // Seeding the fold with -1 when the first byte's top bit is set sign-extends
                    // the value, so FF 38 gives -200 while 00 C8 gives 200.
                    return bytes.Aggregate(bytes.Length > 0 && (bytes[0] & 0x80) != 0 ? -1L : 0L, (total, b) => (total << 8) + b).ToString();
                case 0x04:
                    typeName = "OctetString";
                    // Only bytes that are printable, tab, CR or LF are shown as UTF-8 text;
                    // anything else appears as hex pairs such as 00 1A 2B.
                    return bytes.All(b => b >= 32 || b == 9 || b == 10 || b == 13) ? Encoding.UTF8.GetString(bytes) : BitConverter.ToString(bytes).Replace('-', ' ');
                case 0x05:
                    typeName = "Null";
                    return string.Empty;
                case 0x06:
                    typeName = "ObjectIdentifier";
                    return DecodeOid(bytes);
                case 0x40:
                    typeName = "IpAddress";
                    // Each byte is printed in decimal, so C0 A8 00 01 shows as 192.168.0.1.
                    return string.Join(".", bytes);
                case 0x41:
                case 0x42:
                case 0x43:
                case 0x46:
                    typeName = type == 0x41 ? "Counter32" : type == 0x42 ? "Gauge32" : type == 0x43 ? "TimeTicks" : "Counter64";
                    ulong number = bytes.Aggregate(0UL, (total, b) => (total << 8) | b);
                    // TimeTicks count hundredths of a second, so 12345 shows as 12345
                    // (00:02:03.4500000).
                    return type == 0x43 ? string.Format("{0} ({1})", number, TimeSpan.FromMilliseconds(number * 10)) : number.ToString();
                case 0x80:
                    // The exception markers carry no data and show an empty value; RunReport ends
                    // a walk on EndOfMibView.
                    typeName = "NoSuchObject";
                    return string.Empty;
                case 0x81:
                    typeName = "NoSuchInstance";
                    return string.Empty;
                case 0x82:
                    typeName = "EndOfMibView";
                    return string.Empty;
                default:
                    typeName = string.Format("0x{0:X2}", type);
                    return BitConverter.ToString(bytes).Replace('-', ' ');
            }
        }

        private static byte[] ReadTlv(BinaryReader reader, out byte type)
        {
            type = reader.ReadByte();
            int length = reader.ReadByte();
            // A length byte with the high bit set gives, in its low seven bits, how many
            // big-endian length bytes follow, so 82 01 2C reads as 300. ReadByte throws
            // EndOfStreamException on a truncated reply, and RunReport reports it.
            if ((length & 0x80) != 0)
            {
                int count = length & 0x7f;
                length = 0;
                for (int i = 0; i < count; i++)
                {
                    length = (length << 8) | reader.ReadByte();
                }
            }

            return reader.ReadBytes(length);
        }

        private static byte[] Tlv(byte type, params byte[][] contents)
        {
            // The contents are joined in order, then prefixed with the tag and the BER length of
            // the total.
            byte[] body = contents.SelectMany(content => content).ToArray();
            return new[] { type }.Concat(EncodeLength(body.Length)).Concat(body).ToArray();
        }

        private void AddRow(string oid, string typeName, string value)
        {
            this.lvValues.Items.Add(new ListViewItem(new[] { oid, typeName, value }));
        }

        private static bool IsUnder(string oid, string root)
        {
            // The trailing dot keeps 1.3.6.1.2.1.10 from counting as under 1.3.6.1.2.1.1, and a
            // root is not under itself.
            return oid.StartsWith(root + ".", StringComparison.Ordinal);
        }

        /// <summary>
        /// Sends one get (or get-next) request and returns the OID, type and value of the answer.
        /// </summary>
        private bool Request(UdpClient udp, IPEndPoint endPoint, string community, string oid, bool next, out string answerOid, out byte type, out string typeName, out string value)
        {
            int id = ++this.requestId;
            // The binding pairs the OID with a NULL value (05 00), because a request carries no
            // value.
            byte[] varBind = Tlv(0x30, EncodeOid(oid), new byte[] { 0x05, 0x00 });
            // Tag 0xA0 is GetRequest and 0xA1 is GetNextRequest; the error status and index go out
            // as 0, and the single binding is wrapped in a list.
            byte[] pdu = Tlv((byte)(next ? 0xa1 : 0xa0), EncodeInteger(id), EncodeInteger(0), EncodeInteger(0), Tlv(0x30, varBind));
            // Version 0 marks SNMPv1, and the community is sent as ASCII, empty when null.
            byte[] message = Tlv(0x30, EncodeInteger(0), Tlv(0x04, Encoding.ASCII.GetBytes(community ?? string.Empty)), pdu);
            udp.Send(message, message.Length, endPoint);

            IPEndPoint remote = null;
            // Blocks until a datagram arrives or the receive timeout set in RunReport expires with
            // a SocketException.
            byte[] answer = udp.Receive(ref remote);
            using (var reader = new BinaryReader(new MemoryStream(answer)))
            {
                byte tag;
                // The reply is read in the same order it was built: skip the version and
                // community, open the response PDU, skip the request id, read the error status,
                // skip the error index, then open the first binding.
                var body = new BinaryReader(new MemoryStream(ReadTlv(reader, out tag)));
                ReadTlv(body, out tag);
                ReadTlv(body, out tag);
                var response = new BinaryReader(new MemoryStream(ReadTlv(body, out tag)));
                ReadTlv(response, out tag);
                int errorStatus = ReadTlv(response, out tag).Aggregate(0, (total, b) => (total << 8) | b);
                ReadTlv(response, out tag);
                var varBinds = new BinaryReader(new MemoryStream(ReadTlv(response, out tag)));
                var first = new BinaryReader(new MemoryStream(ReadTlv(varBinds, out tag)));
                answerOid = DecodeOid(ReadTlv(first, out tag));
                byte[] data = ReadTlv(first, out type);
                // The value is decoded before the status check so typeName is always set; on an
                // error the value is then replaced by a message.
                value = DecodeValue(type, data, out typeName);
                if (errorStatus != 0)
                {
                    // Status 2 is the SNMPv1 noSuchName error.
                    value = errorStatus == 2 ? "No such name" : string.Format("Error {0}", errorStatus);
                    return false;
                }

                return true;
            }
        }

        private void RunReport(SnmpCommand command, string community, string oids)
        {
            this.lvValues.Items.Clear();
            // The report's own host, after variable expansion, comes first; when it is empty the
            // entry's host is used.
            string host = VariableManager.ExpandVariables(this.Connection.SNMPReport.Host);
            if (string.IsNullOrEmpty(host))
            {
                host = this.Connection.Host;
            }

            try
            {
                using (new WaitCursor())
                using (var udp = new UdpClient())
                {
                    udp.Client.ReceiveTimeout = Timeout;
                    // Only an IPv4 address is used; when there is none, First throws
                    // InvalidOperationException, which is reported below.
                    IPAddress address = Dns.GetHostAddresses(host).First(a => a.AddressFamily == AddressFamily.InterNetwork);
                    var endPoint = new IPEndPoint(address, Port);
                    // OIDs are comma separated, blank items are skipped, and each one is trimmed
                    // and loses a leading dot, so " .1.3.6.1.2.1.1, 1.3.6.1.2.1.2" gives two
                    // roots.
                    foreach (string root in (oids ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(o => o.Trim().TrimStart('.')))
                    {
                        string oid = root;
                        // In walk mode each step sends get-next from the last OID answered; in get
                        // mode the loop makes one request.
                        bool walk = command == SnmpCommand.Walk;
                        for (int count = 0; count < MaxWalk; count++)
                        {
                            string answerOid;
                            byte type;
                            string typeName;
                            string value;
                            bool ok = this.Request(udp, endPoint, community, oid, walk, out answerOid, out type, out typeName, out value);
                            if (!ok)
                            {
                                // A failure is listed for a get or for the first step of a walk; a
                                // failure later in a walk only ends it, without a row.
                                if (!walk || count == 0)
                                {
                                    this.AddRow(oid, string.Empty, value);
                                }

                                break;
                            }

                            // A walk stops once the agent answers with an OID outside the root or
                            // with EndOfMibView, and that answer is not listed.
                            if (walk && (!IsUnder(answerOid, root) || type == 0x82))
                            {
                                break;
                            }

                            this.AddRow(answerOid, typeName, value);
                            if (!walk)
                            {
                                break;
                            }

                            oid = answerOid;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Socket, lookup, parse and short-reply failures become an error message and the
                // rows already listed stay; any other exception propagates.
                if (ex is SocketException || ex is InvalidOperationException || ex is FormatException || ex is EndOfStreamException)
                {
                    UIManager.ShowErrorMessage(ex.Message, false);
                    return;
                }

                throw;
            }
        }

        #endregion
    }
}
