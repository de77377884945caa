using System;

namespace CASLib.Network
{
    /// <summary>
    /// A pairing of a desktop (initiator) with a phone (initiand), as the dispatcher hands it out.
    /// Password is null for an initiator that already has one from an earlier pairing.
    /// </summary>
    public class Pairing
    {
        public Guid InitiatorId { get; set; }
        public Guid InitiandId { get; set; }
        public string Password { get; set; }
    }
}
