/*
 * Builds a device identifier from the Windows MachineGuid registry value and returns it as a
 * SHA-256 hex string. GetDeviceId reads the 64-bit registry view first and tries the 32-bit view
 * only when that yields a null or blank value. Any exception while reading is swallowed, so the
 * fallback still runs. If neither view gives a value, it shows an error dialog and then throws, so
 * callers such as the license check must expect an exception.
 */
using System;
using System.Linq;
using System.Text; // needed for Encoding
using System.Security.Cryptography; // needed for SHA256

using Microsoft.Win32;
using System.Windows.Forms;

namespace WELRENEX.Core
{
    public static class CDeviceInfo
    {
        public static string GetDeviceId()
        {
            string machineGuid = null;

            //READ REG PATH 
            try
            {
                // The 64-bit view is opened explicitly so that a 32-bit process is not limited to
                // the redirected registry.
                using (RegistryKey key = RegistryKey.OpenBaseKey(
                    RegistryHive.LocalMachine,
                    RegistryView.Registry64)) // 64-bit view
                {
                    using (RegistryKey cryptoKey = key.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
                    {
                        if (cryptoKey != null)
                        {
                            machineGuid = cryptoKey.GetValue("MachineGuid")?.ToString();
                        }
                    }
                }
            }
            catch
            {
                
            }

            if (string.IsNullOrWhiteSpace(machineGuid))
            {
                try
                {
                    using (RegistryKey key = RegistryKey.OpenBaseKey(
                        RegistryHive.LocalMachine,
                        RegistryView.Registry32)) // Try 32-bit view
                    {
                        using (RegistryKey cryptoKey = key.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
                        {
                            if (cryptoKey != null)
                            {
                                machineGuid = cryptoKey.GetValue("MachineGuid")?.ToString();
                            }
                        }
                    }
                }
                catch
                {
                  
                }
            }

            //  FAIL HANDLING
            if (string.IsNullOrWhiteSpace(machineGuid))
            {
                MessageBox.Show(
                    "Unable to read MachineGuid from the Windows Registry.",
                    "License Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error
                );

                // This is thrown after the user closes the dialog, so the caller gets no
                // identifier.
                throw new Exception("MachineGuid not found.");
            }

            // HASH HERE 
            using (SHA256 sha = SHA256.Create())
            {
                byte[] bytes = Encoding.UTF8.GetBytes(machineGuid);
                byte[] hash = sha.ComputeHash(bytes);
                // Removing the dashes leaves two lowercase hex digits per byte, so the 32 hash
                // bytes become 64 characters, and the same GUID string always gives the same
                // identifier.
                return BitConverter.ToString(hash)
                       .Replace("-", "")
                       .ToLowerInvariant();
            }
        }
    }
}
