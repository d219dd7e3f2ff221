/*
 * Reply model from the license server, checked field by field in CLicenseClient.
 */
namespace WELRENEX.Models
{
    public class CLicenseResponse

    {

        public string status { get; set; }
        public string payload { get; set; }
        public string signature { get; set; }
        public string message { get; set; }

    }
}
