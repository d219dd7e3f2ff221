/*
 * Holds one ColNodes string, stored as given without any parsing.
 */
namespace WELRENEX.Models
{
    public class CGroupE
    {
        public string ColNodes { get; set; }
    }
}
