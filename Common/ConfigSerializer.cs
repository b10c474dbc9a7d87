using System;
using System.IO;
using System.Runtime.Serialization;

namespace Common
{
    /// <summary>
    /// 配置文件读写: every settings object of the program is kept as DataContract XML, one file
    /// per object, beside the program unless a path is given.
    /// </summary>
    public static class ConfigSerializer
    {
        /// <summary>
        /// 程序所在目录下的文件
        /// </summary>
        public static string BesideProgram(string fileName)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
        }

        /// <summary>
        /// Reads the object saved in the file; a missing file gives a new object with its defaults.
        /// </summary>
        public static T Load<T>(string path) where T : new()
        {
            if (!File.Exists(path))
            {
                return new T();
            }
            using (FileStream stream = File.OpenRead(path))
            {
                return (T)new DataContractSerializer(typeof(T)).ReadObject(stream);
            }
        }

        public static void Save<T>(T obj, string path)
        {
            using (FileStream stream = File.Create(path))
            {
                new DataContractSerializer(typeof(T)).WriteObject(stream, obj);
            }
        }

        /// <summary>
        /// 深拷贝: a copy that shares no list or dictionary with the original.
        /// </summary>
        public static T Clone<T>(T obj)
        {
            var serializer = new DataContractSerializer(typeof(T));
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, obj);
                stream.Position = 0;
                return (T)serializer.ReadObject(stream);
            }
        }
    }
}
