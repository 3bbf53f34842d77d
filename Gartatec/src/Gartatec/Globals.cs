using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GARTATEC
{
    static class Globals
    {
        /// <summary>
        /// A dash in the product version marks a beta build.
        /// </summary>
        public static bool IsBeta()
        {
            return Application.ProductVersion.Contains("-");
        }

        /// <summary>
        /// The types of this assembly that load: where WPF is absent (Mono), its WPF views and the
        /// classes that hold WPF types in fields do not.
        /// </summary>
        public static IEnumerable<Type> LoadableTypes()
        {
            Type[] types;
            try
            {
                types = typeof(Globals).Assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException exception)
            {
                types = exception.Types;
            }

            return types.Where(type =>
            {
                try
                {
                    // Asking this loads the type with its fields.
                    return type != null && (typeof(object).IsAssignableFrom(type) || type.IsInterface);
                }
                catch (TypeLoadException)
                {
                    return false;
                }
            });
        }
    }
}
