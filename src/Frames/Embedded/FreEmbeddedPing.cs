/*
 * Runs a ping, a port check or a trace route against a host on a background thread, and writes
 * each time-stamped result into a list box. Connect starts the worker. Disconnecting, NotifyClose
 * and Dispose each set the volatile stopped flag, which the worker checks between tries and
 * between hops, so it ends at its next check rather than at once. Lines reach the UI thread
 * through BeginInvoke and are dropped while the handle is missing or the view is disposed. Without
 * the continuous flag the loop makes four tries, and a whole trace route counts as one run.
 */
using System;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Managers;

namespace Daldevel.RemoteDesktopManager.Frames.Embedded
{
    /// <summary>
    /// Pings a host, checks one of its ports or traces the route to it, and lists the replies.
    /// A continuous ping repeats until the view closes, waiting the option's interval between
    /// tries.
    /// </summary>
    public class FreEmbeddedPing : FreEmbeddedView
    {
        #region Constants

        /// <summary>
        /// A trace route gives up after 30 hops if the host has not answered.
        /// </summary>
        private const int MaxHops = 30;
        /// <summary>
        /// Number of tries when not in continuous mode.
        /// </summary>
        private const int PacketCount = 4;

        #endregion

        #region Fields

        private readonly bool continuous;
        private readonly string host;
        private readonly PingMode pingMode;
        private readonly int port;
        private readonly int timeout;
        private ListBox lstReplies;
        /// <summary>
        /// Volatile so that the worker thread sees the flag as soon as the UI thread sets it.
        /// </summary>
        private volatile bool stopped;
        private Thread worker;

        #endregion

        #region Constructors

        public FreEmbeddedPing(string host, int port, int timeout, bool continuous, PingMode pingMode, Connection connection)
        {
            this.host = host;
            this.port = port;
            // A timeout of zero or less becomes 1000 ms.
            this.timeout = timeout > 0 ? timeout : 1000;
            this.continuous = continuous;
            this.pingMode = pingMode;
            // Example: port scan mode on host "srv" with no connection gives the title "PortScan -
            // srv".
            this.Text = string.Format("{0} - {1}", pingMode, connection != null ? connection.Name : host);
        }

        #endregion

        #region Methods

        public override bool Connect()
        {
            this.stopped = false;
            // A background thread does not keep the process alive when the application exits.
            this.worker = new Thread(this.Run) { IsBackground = true, Name = "FreEmbeddedPing" };
            this.worker.Start();
            return true;
        }

        public override void Disconnecting()
        {
            this.stopped = true;
            base.Disconnecting();
        }

        public override void NotifyClose()
        {
            this.stopped = true;
            base.NotifyClose();
        }

        protected override void Dispose(bool disposing)
        {
            this.stopped = true;
            base.Dispose(disposing);
        }

        protected override void DoInitializeComponent()
        {
            base.DoInitializeComponent();
            this.lstReplies = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false, Name = "lstReplies" };
            this.Controls.Add(this.lstReplies);
            this.Name = "FreEmbeddedPing";
        }

        private void AddLine(string format, params object[] args)
        {
            // The line is prefixed with the current time in the long time format.
            string line = string.Format("{0:T}  {1}", DateTime.Now, string.Format(format, args));
            // Lines produced before the handle exists, or after disposal, are dropped rather than
            // queued.
            if (this.IsDisposed || !this.IsHandleCreated)
            {
                return;
            }

            this.BeginInvoke(new MethodInvoker(() =>
            {
                this.lstReplies.Items.Add(line);
                // Scrolls the list so the newest line stays visible.
                this.lstReplies.TopIndex = this.lstReplies.Items.Count - 1;
            }));
        }

        private void PingOnce(Ping ping)
        {
            try
            {
                PingReply reply = ping.Send(this.host, this.timeout);
                if (reply.Status == IPStatus.Success)
                {
                    // A reply without options shows TTL 0.
                    this.AddLine("Reply from {0}: time={1}ms TTL={2}", reply.Address, reply.RoundtripTime, reply.Options == null ? 0 : reply.Options.Ttl);
                }
                else
                {
                    this.AddLine("{0}: {1}", this.host, reply.Status);
                }
            }
            catch (PingException ex)
            {
                // The inner exception's message is shown when there is one, because it carries the
                // underlying error.
                this.AddLine("{0}: {1}", this.host, ex.InnerException != null ? ex.InnerException.Message : ex.Message);
            }
        }

        private void PortScanOnce()
        {
            // The port check takes whole seconds. Examples: 1000 ms gives 1, 2500 ms gives 2, and
            // 500 ms gives 0, which is raised to 1.
            bool open = PingManager.ExecutePortScan(this.host, this.port, Math.Max(1, this.timeout / 1000));
            this.AddLine("{0}:{1} {2}", this.host, this.port, open ? "open" : "closed");
        }

        private void Run()
        {
            // Waits for the tab to be shown, so the first lines are not lost.
            while (!this.stopped && !this.IsHandleCreated)
            {
                // The 50 ms poll also ends if the view is stopped before its handle exists.
                Thread.Sleep(50);
            }

            // One Ping instance serves every try and is disposed when the loop ends.
            using (Ping ping = new Ping())
            {
                int count = 0;
                while (!this.stopped && (this.continuous || count < PacketCount))
                {
                    switch (this.pingMode)
                    {
                        case PingMode.PortScan:
                            this.PortScanOnce();
                            break;
                        case PingMode.TraceRoute:
                            this.TraceRoute(ping);
                            // Combined with the increment below, this ends the loop after one
                            // trace; in continuous mode the whole trace is repeated instead.
                            count = PacketCount;
                            break;
                        default:
                            this.PingOnce(ping);
                            break;
                    }

                    count++;
                    // No wait follows the last try, and the wait is at least 100 ms even when the
                    // option is set lower.
                    if (!this.stopped && (this.continuous || count < PacketCount))
                    {
                        Thread.Sleep(Math.Max(100, OptionManager.Options.PingContinuousWaitTime));
                    }
                }
            }
        }

        private void TraceRoute(Ping ping)
        {
            // Fixed 32-byte payload for every hop.
            byte[] buffer = new byte[32];
            for (int ttl = 1; ttl <= MaxHops && !this.stopped; ttl++)
            {
                try
                {
                    // Each try allows one more hop before the packet expires, with fragmentation
                    // turned off. A router at that hop answers TtlExpired.
                    PingReply reply = ping.Send(this.host, this.timeout, buffer, new PingOptions(ttl, true));
                    if (reply.Status == IPStatus.TtlExpired || reply.Status == IPStatus.Success)
                    {
                        // The hop number is right-aligned to two characters; hop 3 prints as " 3".
                        this.AddLine("{0,2}  {1}  {2}ms", ttl, reply.Address, reply.RoundtripTime);
                    }
                    else
                    {
                        this.AddLine("{0,2}  *  {1}", ttl, reply.Status);
                    }

                    if (reply.Status == IPStatus.Success)
                    {
                        // Success means the target itself answered, so the trace stops here.
                        return;
                    }
                }
                catch (PingException ex)
                {
                    this.AddLine("{0,2}  {1}", ttl, ex.InnerException != null ? ex.InnerException.Message : ex.Message);
                    // An exception ends the trace at this hop.
                    return;
                }
            }
        }

        #endregion
    }
}
