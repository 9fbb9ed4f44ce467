/*
 * Wraps protobuf-net serialization of any T to and from a byte array. Errors and empty input are
 * turned into an empty array or default(T) instead of exceptions.
 */
using System;
using System.IO;

namespace SpProtoBuf
{
    public class Help
    {
        /// <summary>
        /// pb序列化类 object->[]byte
        /// </summary>
        /// <typeparam name="T">类</typeparam>
        /// <param name="instance">类实例</param>
        /// <returns>返回序列化的数组</returns>
        public static byte[] SerializeToArray<T>(T instance)
        {
            byte[] bytesData = null;

            try
            {
                // A null instance yields an empty array without calling protobuf-net.
                if (instance == null)
                {
                    return new byte[0];
                }
                System.IO.MemoryStream meStream = new MemoryStream();
                ProtoBuf.Serializer.Serialize<T>(meStream, instance);
                bytesData = meStream.ToArray();
                return bytesData;
            }
            catch (System.Exception ex)
            {
                // Any serialization error is written to the console and also returns an empty
                // array. Callers therefore can't tell a failure apart from a null instance.
                Console.WriteLine("{0}", ex);
                return new byte[0];
            }
        }

        /// <summary>
        /// pb反序列工具类 []byte->object
        /// </summary>
        /// <typeparam name="T">类</typeparam>
        /// <param name="bytesData">byte[]</param>
        /// <returns>返回类</returns>
        public static T ParseFromArray<T>(byte[] bytesData)
        {
            // An empty array returns default(T) without calling protobuf-net. That is null for
            // reference types. A deserialization error also returns default(T) after logging.
            if (bytesData.Length == 0)
            {
                return default(T);
            }
            try
            {
                System.IO.MemoryStream meStream = new MemoryStream(bytesData);
                return ProtoBuf.Serializer.Deserialize<T>(meStream);
            }
            catch (System.Exception ex)
            {
                Console.WriteLine("{0}", ex);
                return default(T);
            }
        }

        public void OneTest()
        {
            
        }
    }
}
