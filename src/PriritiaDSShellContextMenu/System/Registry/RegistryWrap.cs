/*
 * Opens the local machine hive through an explicitly chosen 32-bit or 64-bit registry view,
 * returning null instead of throwing when that fails. Each get opens a new key handle that the
 * caller must dispose, for instance by passing it to RegistryManager.
 */
using Microsoft.Win32;
using System;

namespace Priritia.DesktopSearch.ShellContextMenu.System.Registry
{
    public class RegistryWrap
    {
        public static RegistryKey LocalMachine32
        {
            get
            {
                try
                {
                    return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }

        public static RegistryKey LocalMachine64
        {
            get
            {
                try
                {
                    return RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
    }
}
