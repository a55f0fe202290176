/*
 * Finds resources embedded in the executing assembly: it lists the names under a folder with the
 * assembly-name-and-folder prefix removed, and opens streams either by full manifest name or by
 * rebuilding that prefix.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace EltaRia.DatabaseScripts
{
    public class DatabaseScripts
    {
        public DatabaseScripts()
        {
        }

        public static Assembly GetAssembly()
        {
            return System.Reflection.Assembly.GetExecutingAssembly();
        }

        public static string[] GetEmbeddedFilesByFolder(string folder)
        {
            Assembly assembly = GetAssembly();

            // Fetch the Embedded Resources names
            string[] items = assembly.GetManifestResourceNames();

            List<string> index = new List<string>();
            foreach (string item in items)
            {
                // Matches ".folder." anywhere in the name, so a folder segment nested deeper also
                // matches.
                if (item.Contains("." + folder + "."))
                {
                    // For example, "MyAsm.Scripts.001.sql" with folder "Scripts" gives "001.sql".
                    string file = item.Replace(assembly.GetName().Name + "."+ folder +".","");
                    index.Add(file);
                }
            }

            index.Sort();
            return index.ToArray() ;
        }

        public static Stream GetEmbeddedFileByFullName(string name)
        {
            Assembly assembly = GetAssembly();
            return assembly.GetManifestResourceStream(name);
        }

        public static Stream GetEmbeddedFile(string name)
        {
            Assembly assembly = GetAssembly();
            // The folder is fixed as "DatabaseScripts"; a name that matches no resource yields
            // null.
            return assembly.GetManifestResourceStream(assembly.GetName().Name + ".DatabaseScripts." + name);
        }

                
        /// <summary>
        /// The folder and a name returned by GetEmbeddedFilesByFolder rebuild that resource's full
        /// name.
        /// </summary>
        public static Stream GetEmbeddedFile(string folder, string name)
        {
            Assembly assembly = GetAssembly();
            return assembly.GetManifestResourceStream(assembly.GetName().Name + "." + folder +"." + name);
        }

    }
}
