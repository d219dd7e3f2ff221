/*
 * Produces a device identifier by reading the Windows MachineGuid from the LocalMachine
 * Cryptography registry key and hashing it. It tries the 64-bit registry view first and the 32-bit
 * view only when the first yields nothing. If neither view has a value, it shows an error dialog
 * and then throws. Otherwise it returns the SHA-256 digest as lowercase hex.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;

namespace WELRENEX.Core
{
    public static class CDeviceInfo
    {
        public static string GetDeviceId()
        {
            string machineGuid = null;

            // strictly 64-bit view
            try
            {
                // Any exception while opening or reading is swallowed, so a failure here leaves
                // machineGuid null and lets the 32-bit fallback run.
                using (RegistryKey baseKey64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                using (RegistryKey key64 = baseKey64.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
                {
                    if (key64 != null)
                        machineGuid = key64.GetValue("MachineGuid")?.ToString();
                }
            }
            catch { }

            // fallback: try registry32 view (32-bit hive)
            if (string.IsNullOrWhiteSpace(machineGuid))
            {
                try
                {
                    using (RegistryKey baseKey32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32))
                    using (RegistryKey key32 = baseKey32.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
                    {
                        if (key32 != null)
                            machineGuid = key32.GetValue("MachineGuid")?.ToString();
                    }
                }
                catch { }
            }

            // if still nothing, show an error and fail
            if (string.IsNullOrWhiteSpace(machineGuid))
            {
                // The dialog is shown before the exception, so the user sees it even when the
                // caller catches the exception.
                MessageBox.Show(
                    "Unable to read MachineGuid from the Windows Registry.",
                    "License Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);

                throw new Exception("MachineGuid not found.");
            }

            // hash for server/device_hash
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(machineGuid));
                // BitConverter gives pairs like "AB-CD-…"; removing dashes and lowercasing turns
                // 32 hash bytes into a 64-character string such as "abcd…".
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }
    }
}
