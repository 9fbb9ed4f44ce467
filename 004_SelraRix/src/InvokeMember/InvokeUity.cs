/*
 * Wraps Type.InvokeMember to call an instance method, set an instance field or call a static
 * method by name, including non-public members. A null or empty target or name, and any exception
 * thrown during the call, are each logged through DebugException.DebugUtility.Debug. These
 * failures give null for the two call helpers and false for the field setter.
 */
using System;

namespace InvokeMember
{
    /// <summary>
    /// 反射机制
    /// </summary>
    public class InvokeUity
    {
        /// <summary>
        /// 执行函数
        /// </summary>
        /// <param name="instance">被执行对象[不能为空]</param>
        /// <param name="functionName">函数名称[不为空]</param>
        /// <param name="args">参数[允许为空]</param>
        /// <returns></returns>
        public static object InvockFunction(object instance, String functionName, params Object[] args)
        {
            //非法参数检查
            if (instance == null || functionName == null || functionName.Length == 0)
            {
                DebugException.DebugUtility.Debug(String.Format("InvockStaticFunction instance:{0}, functionName:{1}", instance, functionName));
                return null;
            }
            try
            {
                // The method is chosen by name and by the run-time types of args; a null args
                // array means a call with no arguments. A missing or ambiguous method, or an
                // exception thrown inside the called method, lands in the catch below.
                return instance.GetType().InvokeMember(functionName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod, null, instance, args);
            }
            catch (System.Exception)
            {
                DebugException.DebugUtility.Debug(String.Format("InvockFunction.{0}, type:{1} exec ERROR.", functionName, instance.GetType().Name));
                // A null result also comes from a void method or a method that returns null, so a
                // caller cannot tell failure from success by the return value alone.
                return null;
            }
        }

        /// <summary>
        /// 设置对象公开字段内容
        /// </summary>
        /// <param name="instance">被执行对象[不能为空]</param>
        /// <param name="fieldName">函数名称[不为空]</param>
        /// <param name="value">值[不能为空]</param>
        /// <returns></returns>
        public static bool InvockSetField(object instance, String fieldName, Object value)
        {
            //非法参数检查
            if (instance == null || fieldName == null || fieldName.Length == 0)
            {
                DebugException.DebugUtility.Debug(String.Format("InvockStaticFunction instance:{0}, fieldName:{1}", instance, fieldName));
                return false;
            }
            try
            {
                // SetField reaches fields only, not properties. The value is wrapped in a
                // one-element array, and a value whose type does not fit the field throws and is
                // caught below.
                instance.GetType().InvokeMember(fieldName, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.SetField, null, instance, new Object[1] { value });
            }
            catch (System.Exception)
            {
                DebugException.DebugUtility.Debug(String.Format("InvockSetField.{0}, type:{1} exec ERROR.", fieldName, instance.GetType().Name));
                return false;
            }
            // True is returned only when InvokeMember finished without throwing.
            return true;
        }

        /// <summary>
        /// 执行静态函数
        /// </summary>
        /// <param name="type">Type类型[不能为空]</param>
        /// <param name="functionName">函数名称[不为空]</param>
        /// <param name="args">参数</param>
        /// <returns></returns>
        public static object InvockStaticFunction(Type type, String functionName, Object[] args)
        {
            //非法参数检查
            if (type == null || functionName == null || functionName.Length == 0)
            {
                DebugException.DebugUtility.Debug(String.Format("InvockStaticFunction Type:{0}, functionName:{1}", type, functionName));
                return null;
            }
            try
            {
                // With the Static flag the target is null and the search covers public and
                // non-public static methods of the given type. The same null-on-failure rule
                // applies.
                return type.InvokeMember(functionName, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod, null, null, args);
            }
            catch (System.Exception)
            {
                DebugException.DebugUtility.Debug(String.Format("InvockStaticFunction.{0}, type:{1} exec ERROR.", functionName, type));
                return null;
            }
        }
    }

}
