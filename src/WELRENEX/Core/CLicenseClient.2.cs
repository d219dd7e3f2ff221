/*
 * Sends a license key and this machine's hashed device identifier to the configured URL and turns
 * the reply into a CLicenseResponse. ValidateAsync posts JSON and treats a non-success HTTP status
 * or an unreadable body as INVALID. It passes through any server status other than VALID. For a
 * VALID reply it requires a payload and a signature, checks them through LicenseVerifier, parses
 * the payload and compares its product with LicenseConfiguration.ProductName.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using WELRENEX.Models;

namespace WELRENEX.Core
{
    public class CLicenseClient
    {
        private readonly string apiUrl;

        public CLicenseClient(string apiUrl)
        {
            this.apiUrl = apiUrl;
                       
        }

        public async Task<CLicenseResponse> ValidateAsync(string licenseKey)
        {
            // This runs before any network work, so a missing MachineGuid throws here and the
            // exception reaches the caller uncaught.
            string deviceId = CDeviceInfo.GetDeviceId();

            var body = new
            {
                licenseKey = licenseKey,
                deviceId = deviceId
            };

            var json = JsonConvert.SerializeObject(body);

            using (var http = new HttpClient())
            {
                http.DefaultRequestHeaders.Accept.Add(
                    new System.Net.Http.Headers.MediaTypeWithQualityHeaderValue("application/json"));

                var response = await http.PostAsync(
                    apiUrl,
                    new StringContent(json, Encoding.UTF8, "application/json"));

                if (!response.IsSuccessStatusCode)
                    return new CLicenseResponse { status = "INVALID" };


                var responseJson = await response.Content.ReadAsStringAsync();
                // Each body received with a success status is appended as one line to
                // client_response.txt in the current working directory, before it is parsed.
                System.IO.File.AppendAllText("client_response.txt",responseJson + Environment.NewLine);
                var licenseResponse = JsonConvert.DeserializeObject<CLicenseResponse>(responseJson);

                if (licenseResponse == null)
                    return new CLicenseResponse { status = "INVALID" };

                //  API REJECTED 
                if (licenseResponse.status != "VALID")
                    return licenseResponse;

             

                if (string.IsNullOrWhiteSpace(licenseResponse.payload))
                    return new CLicenseResponse { status = "INVALID" };

                if (string.IsNullOrWhiteSpace(licenseResponse.signature))
                    return new CLicenseResponse { status = "INVALID" }; // signature must exist

            
               


                bool valid = LicenseVerifier.Verify(licenseResponse);

                if (!valid)
                {
                    return new CLicenseResponse { status = "INVALID" };
                }
                CLicensePayload payloadObject;
                try
                {
                    payloadObject = JsonConvert.DeserializeObject<CLicensePayload>(licenseResponse.payload);
                }
                catch
                {
                    return new CLicenseResponse { status = "INVALID", message = "Invalid license payload." };
                }

                // The ordinal comparison is case-sensitive, so "mymainapp" would not match, and a
                // null product fails too.
                if (!String.Equals(payloadObject.product, LicenseConfiguration.ProductName, StringComparison.Ordinal))
                {
                    return new CLicenseResponse { status = "INVALID", message = "License is for a different product." };
                }

                


                // The original response is returned, and the parsed payload serves only for the
                // product check.
                return licenseResponse;
            }
        }
    }
}
