// Stand-in for the Rebex libraries (paid, not used): an SSH connection that terminal shells run
// on, handed on to SSH.NET through SshSession.
using System;
using Rebex.TerminalEmulation;

namespace Rebex.Net
{
    public class Ssh : IDisposable
    {
        private readonly SshSession session = new SshSession();

        public event SshAuthenticationRequestEventHandler AuthenticationRequest
        {
            add { this.session.AuthenticationRequest += value; }
            remove { this.session.AuthenticationRequest -= value; }
        }

        public SshFingerprint Fingerprint
        {
            get { return this.session.Fingerprint; }
        }

        public Proxy Proxy
        {
            get { return this.session.Proxy; }
            set { this.session.Proxy = value; }
        }

        public SshSession Session
        {
            get { return this.session; }
        }

        public int Timeout
        {
            get { return this.session.Timeout; }
            set { this.session.Timeout = value; }
        }

        public void Connect(string serverName, int serverPort)
        {
            this.session.Connect(serverName, serverPort);
        }

        public void Disconnect()
        {
            this.session.Close();
        }

        public void Dispose()
        {
            this.session.Dispose();
        }

        public void Login(string userName, string password)
        {
            this.session.Authenticate(userName, password);
        }

        public void Login(string userName, string password, SshPrivateKey privateKey)
        {
            this.session.Authenticate(userName, password, privateKey);
        }

        public void SetSocketFactory(ISocketFactory factory)
        {
            // A factory that is not an SshSocketFactory is stored as null, so it is silently
            // dropped, while Rebex accepts any ISocketFactory implementation.
            this.session.SocketFactory = factory as SshSocketFactory;
        }

        public Shell StartShell(ShellMode mode)
        {
            return new Shell(this.session.CreateShellStream(), mode);
        }
    }
}
