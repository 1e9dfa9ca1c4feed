using System;

namespace PelteDex
{
    /// <summary>
    /// State of the roster sync between runs, kept in MFStatus.xml beside the program.
    /// </summary>
    [Serializable]
    public class MFSyncStatus
    {
        public DateTime LastReceive { get; set; }
        public DateTime LastSend { get; set; }
        public DateTime LastImport { get; set; }
        public DateTime LastCheck { get; set; }
        public bool SetupMode { get; set; }
        public bool DoNotSendMetaData { get; set; }
        public bool FullSync { get; set; }
        public string LastStatus { get; set; }
    }
}
