namespace WELRENEX.Models
{
    /// <summary>
    /// Reply from the licence server. The status is compared exactly against "VALID".
    /// </summary>
    public class CLicenseResponse
    {
        public string status { get; set; } // VALID / INVALID
        public string message { get; set; } // optional error message

        /// <summary>
        /// Kept as a raw string and parsed only after the signature check passes.
        /// </summary>
        public string payload { get; set; }   // JSON string
        public string signature { get; set; } // Base64 signature

    }
}
