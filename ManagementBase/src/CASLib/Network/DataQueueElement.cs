using System;

namespace CASLib.Network
{
    /// <summary>
    /// One content element queued at the dispatcher for a receiver.
    /// </summary>
    public class DataQueueElement
    {
        public Guid SenderId { get; set; }
        public Guid ReceiverId { get; set; }
        public string ChecksumMD5 { get; set; }
        public string ContentId { get; set; }
        public string Identifier { get; set; }
        /// <summary>
        /// Milliseconds since 1970-01-01 UTC.
        /// </summary>
        public long Created { get; set; }
        public int Priority { get; set; }
    }
}
