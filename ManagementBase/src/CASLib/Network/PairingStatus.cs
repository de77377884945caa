namespace CASLib.Network
{
    /// <summary>
    /// Which side of a pairing has requested (paired) and committed it.
    /// </summary>
    public class PairingStatus
    {
        public bool PairedByInitiator { get; set; }
        public bool PairedByInitiand { get; set; }
        public bool CommittedByInitiator { get; set; }
        public bool CommittedByInitiand { get; set; }
    }
}
