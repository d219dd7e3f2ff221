/*
 * Start and end release codes, kept as strings.
 */
namespace WELRENEX.Models
{
    public class CReleasesE
    {
        public string StartRelease { get; set; }
        public string EndRelease { get; set; }
    }
}
