using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace spPlugInterrelate
{
    /// <summary>
    /// Finds plug-in assemblies in a folder and creates their adapters.
    /// </summary>
    public static class AssemblyUtility
    {
        /// <summary>
        /// Every assembly matching pattern in the folder; files that do not load are logged and skipped.
        /// </summary>
        public static IList<Assembly> GetAssemblyList(string path, string pattern)
        {
            List<Assembly> list = new List<Assembly>();
            if (!Directory.Exists(path))
            {
                return list;
            }
            foreach (string file in Directory.GetFiles(path, pattern))
            {
                try
                {
                    list.Add(Assembly.LoadFrom(file));
                }
                catch (Exception e)
                {
                    LogUtility.Logger.Error(string.Format("加载插件失败:{0}, {1}", file, e.Message));
                }
            }
            return list;
        }

        /// <summary>
        /// One instance of every public class of the assembly that implements the interface named
        /// interfaceName.
        /// </summary>
        public static IList<T> GetInstanceByInterface<T>(Assembly assembly, string interfaceName) where T : class
        {
            List<T> list = new List<T>();
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types;
            }
            foreach (Type type in types)
            {
                if (type == null || !type.IsClass || type.IsAbstract || type.GetInterface(interfaceName) == null)
                {
                    continue;
                }
                try
                {
                    T instance = Activator.CreateInstance(type) as T;
                    if (instance != null)
                    {
                        list.Add(instance);
                    }
                }
                catch (Exception e)
                {
                    LogUtility.Logger.Error(string.Format("创建插件失败:{0}, {1}", type.FullName, e.Message));
                }
            }
            return list;
        }
    }
}
