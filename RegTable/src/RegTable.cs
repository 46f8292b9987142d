/*
 * Keeps a registration code under HKEY_LOCAL_MACHINE\SOFTWARE\DesktopPainter and a trial end time
 * in an INI file. RegTable opens that key path afresh on every call and stores each named value
 * inside a subkey of the same name. Opperations builds on it: its constructor makes sure the
 * DesktopPainter key exists and, only when no file exists at the INI path, writes an end time
 * thirty days ahead. Registration is judged by the presence of a RegCode subkey, and expiry by
 * comparing the stored end time with the current time.
 */
using System;
using Microsoft.Win32;
using System.IO;

namespace RegTable
{
    /// <summary>
    /// Key names are compared without case, as the registry keeps them; Mono lists them in lower
    /// case.
    /// </summary>
    public class RegTable
    {
        public void Create_Registry_DesktopPainter()
        {
            RegistryKey hkml = Registry.LocalMachine;
            RegistryKey software = hkml.OpenSubKey("SOFTWARE", true);
            software.CreateSubKey("DesktopPainter");
        }
        public string GetRegistData(string name)
        {
            RegistryKey hkml = Registry.LocalMachine;
            RegistryKey software = hkml.OpenSubKey("SOFTWARE", true);
            RegistryKey aimdir = software.OpenSubKey("DesktopPainter", true);
            // Each value lives in a subkey named after it, under a value of the same name; for
            // example, name "RegCode" reads DesktopPainter\RegCode, value RegCode.
            RegistryKey key1 = aimdir.OpenSubKey(name);
            return key1.GetValue(name).ToString();
        }
        /// <summary>
        /// 写入注册表
        /// </summary>
        public void WTRegedit(string name, string tovalue)
        {
            RegistryKey hkml = Registry.LocalMachine;
            RegistryKey software = hkml.OpenSubKey("SOFTWARE", true);            
            // CreateSubKey opens the key when it already exists, so repeated writes overwrite the
            // stored value instead of failing.
            RegistryKey aimdir = software.CreateSubKey("DesktopPainter");
            RegistryKey key1 = aimdir.CreateSubKey(name);
            key1.SetValue(name, tovalue);
        }
        public void DeleteRegist(string name)
        {
            RegistryKey hkml = Registry.LocalMachine;
            RegistryKey software = hkml.OpenSubKey("SOFTWARE", true);
            RegistryKey aimdir = software.OpenSubKey("DesktopPainter", true);
            string[] names = aimdir.GetSubKeyNames();
            foreach (string itemname in names)
            {
                // Deletion happens only when a listed subkey matches, so a name that is not
                // present leads to no DeleteSubKeyTree call.
                if (string.Equals(itemname, name, StringComparison.OrdinalIgnoreCase))
                {
                    aimdir.DeleteSubKeyTree(name);
                }
            }
        }
        public bool IsRegeditExit(string name)
        {
            RegistryKey hkml = Registry.LocalMachine;
            RegistryKey software = hkml.OpenSubKey("SOFTWARE", true);
            RegistryKey aimdir = software.OpenSubKey("DesktopPainter", true);
            // A missing DesktopPainter key counts as not found rather than being dereferenced.
            if (aimdir != null)
            {
                string[] names = aimdir.GetSubKeyNames();
                foreach (string itemname in names)
                {
                    if (string.Equals(itemname, name, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        public bool IsDesktopPainterExit()
        {
            RegistryKey hkml = Registry.LocalMachine;
            RegistryKey software = hkml.OpenSubKey("SOFTWARE", true);
            if (software != null)
            {
                string[] names = software.GetSubKeyNames();
                foreach (string itemname in names)
                {
                    if (string.Equals(itemname, "DesktopPainter", StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
    public class Opperations
    {
        RegTable rt = new RegTable();
        private IniFile inifile = new IniFile(@"C:\WINDOWS\UseTime.ini");

        public Opperations()
        {
            InitOperation();
        }
        private void InitOperation()
        {
            // Creates the DesktopPainter key once, so the lookups in RegTable that open it find
            // it.
            if (!rt.IsDesktopPainterExit())
            {
                rt.Create_Registry_DesktopPainter();
            }
            if (!isUTINIExits())
            {
                // The end time is stored as DateTime.ToString text in the current culture, and
                // isOutDate parses it back with Convert.ToDateTime under that culture.
                inifile.WriteIni("UsingTime", "Start", DateTime.Now.AddDays(30).ToString());
            }            

        }
        /// <summary>
        /// 判断是否注册
        /// </summary>
        public bool IsRegited()
        {
            try
            {
                return rt.IsRegeditExit("RegCode");
            }
            catch
            {
                // Any exception while checking, such as lacking access to the registry key, is
                // reported as not registered.
                return false;
            }
        }
        /// <summary>
        /// 写入序列号到注册表
        /// </summary>
        public void WriteRegCode(string value)
        {
            rt.WTRegedit("RegCode", value);
        }
        /// <summary>
        /// 从注册表中读取序列号
        /// </summary>
        public string ReadRegCode()
        {
            return rt.GetRegistData("RegCode");
        }
        private bool isUTINIExits()
        {
            return File.Exists(@"C:\WINDOWS\UseTime.ini");
        }
        public bool isOutDate()
        {
            string _dt = inifile.ReadIni("UsingTime", "Start", "");
            // CompareTo is positive only while the stored end time is later than now; with an end
            // ten days ahead this returns false, and once that time is reached or passed it
            // returns true.
            if (Convert.ToDateTime(_dt).CompareTo(DateTime.Now)>0)
            {
                //没有过期
                return false;
            }
            return true;
        }
    }
}
