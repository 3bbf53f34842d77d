using System;
using System.IO;
using System.Reflection;

namespace UTILS
{
    /// <summary>
    /// Diese Klasse lädt Assemblies aus einem Verzeichnis zur Laufzeit und
    /// stellt daraus geladene Typen zur Verfügung
    /// </summary>
    class AssemblyLoader
    {
        /// <summary>
        /// DLL Assembly laden
        /// </summary>
        /// <param name="path">Pfad der Assembly</param>
        /// <param name="name">Name der Assembly</param>
        /// <returns>geladene Assembly</returns>
        public static Assembly LoadAssembly(string path, string name)
        {
            // Path.Combine returns name unchanged when it is already rooted. Assembly.LoadFile
            // needs the combined path to be absolute. GetAssemblyType below needs the
            // namespace-qualified class name, and Assembly.GetType returns null instead of
            // throwing when no such type exists.
            return Assembly.LoadFile(Path.Combine(path, name));
        }

        /// <summary>
        /// Assembly Typ aus einer DLL laden
        /// </summary>
        /// <param name="assemblyPath">Pfad der Assembly</param>
        /// <param name="assemblyName">Name der Assembly</param>
        /// <param name="className">zu ladende Klassenname</param>
        /// <returns>Klassentyp oder Null, falls die Klasse in der Assembly nicht gefunden wird</returns>
        public static Type GetAssemblyType(string assemblyPath, string assemblyName, string className)
        {
            // Assembly laden
            Assembly assembly = LoadAssembly(assemblyPath, assemblyName);
            // gewünschten Typ extrahieren
            return assembly.GetType(className);
        }
    }
}
