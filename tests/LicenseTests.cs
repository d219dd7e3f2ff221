/*
 * Checks the license path against a local CLicenseServer, which answers INVALID for the key sent
 * here. Also checks that LicenseVerifier rejects both a missing reply and one whose signature is
 * not base64.
 */
using Microsoft.Win32;
using WELRENEX.Core;
using WELRENEX.Stubs;
using Xunit;

namespace WELRENEX.Tests
{
    public class LicenseTests
    {
        [Fact]
        public async System.Threading.Tasks.Task ValidateAgainstTheServerStandInIsRefused()
        {
            // CDeviceInfo reads the MachineGuid from the registry (Mono's, on this machine).
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Cryptography"))
                key.SetValue("MachineGuid", "3f2c1a9e-0b7d-4c55-9e61-2d8a7b4c1e00");
            // Deriving the port from the process id keeps it within 18000–18999; process 4321
            // would use 18321.
            int port = 18000 + System.Diagnostics.Process.GetCurrentProcess().Id % 1000;
            using (new CLicenseServer(port))
            {
                var reply = await new CLicenseClient($"http://127.0.0.1:{port}/validate").ValidateAsync("ANY-KEY");
                Assert.Equal("INVALID", reply.status);
            }
        }

        [Fact]
        public void ASignedReplyDoesNotVerifyWithoutTheServersKey()
        {
            Assert.False(LicenseVerifier.Verify(null));
            Assert.False(LicenseVerifier.Verify(new Models.CLicenseResponse { status = "VALID", payload = "{\"product\":\"MyMainApp\"}", signature = "not base64" }));
        }
    }
}
