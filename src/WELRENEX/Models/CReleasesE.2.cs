/*
 * Holds the start and end releases as strings, unlike the integer release fields elsewhere.
 */
namespace WELRENEX.Models
{
    public class CReleasesE
    {
        public string StartRelease { get; set; }
        public string EndRelease { get; set; }

        
    }
}
