/*
 * Sends the license key and the hashed device id as JSON to a configured URL and checks the reply
 * step by step. Any failed check turns into a fresh response whose status is "INVALID". A reply
 * that passes every check comes back unchanged. The checks run in this order: HTTP success, a
 * non-null body, status "VALID", a non-blank payload and signature, a LicenseVerifier signature
 * check, a parseable payload, and a product name equal to LicenseConfiguration.ProductName.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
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
            // GetDeviceId can throw when no MachineGuid exists, and that exception escapes before
            // any request is sent.
            string deviceHash = CDeviceInfo.GetDeviceId();

            // The anonymous type's property names become the JSON keys, so renaming them changes
            // the request format.
            var requestBody = new
            {
                license_id = licenseKey,
                device_hash = deviceHash
            };

            string json = JsonConvert.SerializeObject(requestBody);

            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));

                var response = await client.PostAsync(
                    apiUrl,
                    new StringContent(json, Encoding.UTF8, "application/json"));

                // Any non-success HTTP status is reported as INVALID without reading the body, so
                // any server message is lost.
                if (!response.IsSuccessStatusCode)
                {
                    return new CLicenseResponse
                    {
                        status = "INVALID"
                    };
                }

                string responseString = await response.Content.ReadAsStringAsync();
                // The raw reply is appended to a file in the current working directory before it
                // is parsed.
                System.IO.File.AppendAllText("client_response.txt", responseString + Environment.NewLine);
                // Malformed JSON makes DeserializeObject throw, and nothing here catches that;
                // only a null result is mapped to INVALID.
                var result = JsonConvert.DeserializeObject<CLicenseResponse>(responseString);
                if (result == null)
                {
                    return new CLicenseResponse
                    {
                        status = "INVALID"
                    };
                }


                // A non-VALID status, together with its server message, goes back to the caller as
                // it stands, with no signature check.
                if (result.status != "VALID")
                    return result;

                if (string.IsNullOrWhiteSpace(result.payload))
                {
                    return new CLicenseResponse
                    {
                        status = "INVALID"
                    };
                }

                if (string.IsNullOrWhiteSpace(result.signature))
                {
                    return new CLicenseResponse
                    {
                        status = "INVALID"
                    };
                }

                // The signature check comes before the payload is parsed, so unsigned payload
                // content is never trusted for the product test.
                bool signatureOk = LicenseVerifier.Verify(result);

                if (!signatureOk)
                {
                    return new CLicenseResponse
                    {
                        status = "INVALID"
                    };
                }

                CLicensePayload payload;

                try
                {
                    payload = JsonConvert.DeserializeObject<CLicensePayload>(result.payload);
                }
                catch
                {
                    return new CLicenseResponse
                    {
                        status = "INVALID",
                        message = "Invalid license payload."
                    };
                }

                // The comparison is ordinal, so the case and spelling must match exactly.
                if (!string.Equals(payload.product, LicenseConfiguration.ProductName, StringComparison.Ordinal))
                {
                    return new CLicenseResponse
                    {
                        status = "INVALID",
                        message = "License is for a different product."
                    };
                }
                // The original response is returned, with its payload still a JSON string; callers
                // must parse it again to read its fields.
                return result;
            }
            
        }
    }
}
