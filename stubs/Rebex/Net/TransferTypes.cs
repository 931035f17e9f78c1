// Stand-in for the Rebex libraries (paid, not used): the states, options, errors and event
// arguments of the FTP and SFTP clients.
using System;

namespace Rebex.Net
{
    public enum SftpState
    {
        Disconnected,
        Connecting,
        Ready,
        Sending,
        Reading
    }

    public enum SftpTransferType
    {
        Binary,
        Ascii
    }

    [Flags]
    public enum SftpOptions
    {
        None = 0,
        UseLargeBuffers = 1
    }

    public enum SftpTransferState
    {
        None,
        Downloading,
        Uploading
    }

    public enum FtpTransferState
    {
        None,
        Downloading,
        Uploading
    }

    public enum SftpBatchTransferProblemType
    {
        FileAlreadyExists,
        Other
    }

    public enum FtpBatchTransferProblemType
    {
        FileAlreadyExists,
        Other
    }

    public enum SftpBatchTransferAction
    {
        Cancel,
        SkipQuiet,
        Retry,
        Rename,
        Overwrite,
        OverwriteIfSourceIsNewer,
        OverwriteIfSizeDiffers
    }

    public enum FtpBatchTransferAction
    {
        Cancel,
        Skip,
        Retry,
        Rename,
        Overwrite,
        OverwriteAllOlder,
        OverwriteIfSizeDiffers
    }

    public enum FtpSecurity
    {
        Unsecure,
        Explicit,
        Implicit
    }

    public delegate void SftpTransferProgressEventHandler(object sender, SftpTransferProgressEventArgs e);

    public delegate void SftpStateChangedEventHandler(object sender, SftpStateChangedEventArgs e);

    public delegate void SftpBatchTransferProgressEventHandler(object sender, SftpBatchTransferProgressEventArgs e);

    public delegate void SftpBatchTransferProblemDetectedEventHandler(object sender, SftpBatchTransferProblemDetectedEventArgs e);

    public class SftpException : Exception
    {
        public SftpException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class FtpException : Exception
    {
        public FtpException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class SftpConnectionState
    {
        internal SftpConnectionState(bool connected)
        {
            this.Connected = connected;
        }

        public bool Connected { get; private set; }
    }

    public class SftpTransferProgressEventArgs : EventArgs
    {
        internal SftpTransferProgressEventArgs(SftpTransferState state, string remotePath, long bytesTransferred)
        {
            this.TransferState = state;
            this.RemotePath = remotePath;
            this.BytesTransferred = bytesTransferred;
        }

        public long BytesTransferred { get; private set; }
        public string RemotePath { get; private set; }
        public SftpTransferState TransferState { get; private set; }
    }

    public class SftpStateChangedEventArgs : EventArgs
    {
        internal SftpStateChangedEventArgs(SftpState oldState, SftpState newState)
        {
            this.OldState = oldState;
            this.NewState = newState;
        }

        public SftpState NewState { get; private set; }
        public SftpState OldState { get; private set; }
    }

    public class SftpBatchTransferProgressEventArgs : EventArgs
    {
        public long BytesTransferred { get; set; }
        public string RemotePath { get; set; }
    }

    /// <summary>
    /// What went wrong with one file of a batch transfer, and the action the handler picks.
    /// </summary>
    public abstract class BatchTransferProblemDetectedEventArgs<TProblem, TAction, TState> : EventArgs
    {
        private readonly TAction[] possibleActions;

        protected BatchTransferProblemDetectedEventArgs(TProblem problemType, TState state, TAction action, TAction[] possibleActions)
        {
            this.ProblemType = problemType;
            this.State = state;
            this.Action = action;
            this.possibleActions = possibleActions;
        }

        public TAction Action { get; set; }
        public Exception Exception { get; set; }
        public long LocalFileLength { get; set; }
        public DateTime LocalFileModified { get; set; }
        public string LocalPath { get; set; }

        /// <summary>
        /// The name to use instead when the action is Rename.
        /// </summary>
        public string NewName { get; set; }
        public TProblem ProblemType { get; private set; }
        public long RemoteFileLength { get; set; }
        public DateTime RemoteFileModified { get; set; }
        public string RemotePath { get; set; }
        public TState State { get; private set; }

        public bool IsActionPossible(TAction action)
        {
            return Array.IndexOf(this.possibleActions, action) >= 0;
        }
    }

    public class SftpBatchTransferProblemDetectedEventArgs : BatchTransferProblemDetectedEventArgs<SftpBatchTransferProblemType, SftpBatchTransferAction, SftpTransferState>
    {
        public SftpBatchTransferProblemDetectedEventArgs(SftpBatchTransferProblemType problemType, SftpTransferState state, SftpBatchTransferAction action, SftpBatchTransferAction[] possibleActions)
            : base(problemType, state, action, possibleActions)
        {
        }
    }

    public class FtpBatchTransferProblemDetectedEventArgs : BatchTransferProblemDetectedEventArgs<FtpBatchTransferProblemType, FtpBatchTransferAction, FtpTransferState>
    {
        public FtpBatchTransferProblemDetectedEventArgs(FtpBatchTransferProblemType problemType, FtpTransferState state, FtpBatchTransferAction action, FtpBatchTransferAction[] possibleActions)
            : base(problemType, state, action, possibleActions)
        {
        }
    }
}
