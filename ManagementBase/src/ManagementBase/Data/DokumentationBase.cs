/*
 * Common base of downloaded documents; CasAppSync deserializes queue content into it and sends
 * Zeitpunkt as text.
 */
using System;

namespace ManagementBase.Data
{
    public class DokumentationBase
    {
        public DateTime Zeitpunkt { get; set; }
    }
}
