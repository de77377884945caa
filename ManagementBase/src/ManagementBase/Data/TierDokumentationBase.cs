/*
 * Extends DokumentationBase with an integer TierId; Object2Prog sends it alongside the inherited
 * Zeitpunkt.
 */
namespace ManagementBase.Data
{
    public class TierDokumentationBase : DokumentationBase
    {
        public int TierId { get; set; }
    }
}
