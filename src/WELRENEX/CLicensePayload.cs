/*
 * Holds the product, customer, expiry and device ID strings of a license payload, with no logic.
 */
using System.Text.Json;
using System.Net.Http;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Collections.Concurrent;

namespace WELRENEX
{
    public class CLicensePayload
    {
        public string product { get; set; }
        public string customer { get; set; }
        public string expires { get; set; }
        public string deviceId { get; set; }
    }
}
