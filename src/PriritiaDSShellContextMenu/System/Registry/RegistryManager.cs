/*
 * Reads values beneath one base registry key, which it owns and disposes. ReadString calls
 * ValueExists and then GetValue, which in turn calls KeyExists. Each of these opens and closes its
 * own subkey handle, so a single read opens the subkey up to three times. Every lookup swallows
 * exceptions and reports a default, false or null in place of an error.
 */
using Microsoft.Win32;
using System;

namespace Priritia.DesktopSearch.ShellContextMenu.System.Registry
{
    public class RegistryManager : IDisposable
    {
        /// <summary>
        /// Indicates if the object has been disposed already
        /// </summary>
        private bool m_disposed;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseKey"></param>
        public RegistryManager(RegistryKey baseKey)
        {
            // A null key, which RegistryWrap can return, does not make the lookups throw: the
            // resulting exception is caught and the value is reported as absent.
            BaseRegistryKey = baseKey;
        }

        /// <summary>
        /// The root registry key
        /// </summary>
        public RegistryKey BaseRegistryKey { get; }

        /// <summary>
        /// Read a registry key value
        /// </summary>
        /// <param name="keyPath"></param>
        /// <param name="valueName"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public string ReadString(
            string keyPath,
            string valueName,
            string defaultValue)
        {
            try
            {
                if (!ValueExists(keyPath, valueName))
                {
                    return defaultValue;
                }

                // A value of another type, such as a DWORD, passes ValueExists, but the cast turns
                // it into null, not defaultValue.
                return GetValue(keyPath, valueName) as string;
            }
            catch (Exception)
            {
                return defaultValue;
            }
        }

        public bool ValueExists(string keyPath, string valueName)
        {
            try
            {
                using (RegistryKey registryKey = BaseRegistryKey.OpenSubKey(keyPath))
                {
                    // OpenSubKey gives null for a missing subkey, and the null-conditional then
                    // makes the value count as absent.
                    return (registryKey?.GetValue(valueName) != null);
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        public object GetValue(string keyPath, string valueName)
        {
            try
            {
                // Checked first so that a missing key returns null before any value is read.
                if (!KeyExists(keyPath))
                {
                    return null;
                }

                using (RegistryKey registryKey = BaseRegistryKey.OpenSubKey(keyPath))
                {
                    return registryKey?.GetValue(valueName);
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        public bool KeyExists(string keyPath)
        {
            try
            {
                using (RegistryKey registryKey = BaseRegistryKey.OpenSubKey(keyPath))
                {
                    return (registryKey != null);
                }
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Implement IDisposable
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Disposable pattern
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Later calls do nothing, so the base key is disposed at most once.
            if (m_disposed)
            {
                return;
            }

            if (disposing)
            {
                // Dispose managed resources and preserve object state
                BaseRegistryKey.Dispose();
            }

            m_disposed = true;
        }
    }
}
