/*
 * Stores module records as a series of binary-serialized ArrayList objects in one fixed file and
 * reads them back, behind the AbsRegister interface. Each write appends one record after the
 * earlier ones. A read deserializes records from the start of the file until deserialization
 * fails. A nested binder limits which types the reader will create, and ModuleRegister is a plain
 * id and key holder that the file code does not use.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Collections;


namespace ModuleManager.Commons
{
    public class ReadWriteFile : InterfaceRegister.AbsRegister
    {
        public bool WriteToFile(System.Collections.ArrayList record)
        {
            if (WriteFile(record))
                return true;
            else
                return false;
        }

        private static bool WriteFile(System.Collections.ArrayList record)
        {
            try
            {
                string fileName = "C:\\Module.bin";
                // Append mode adds each new record at the end and keeps the earlier ones, so the
                // file grows with every write.
                using (FileStream fs = new FileStream(fileName, FileMode.Append, FileAccess.Write))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    bf.Serialize(fs, record);
                }
            }
            catch
            {
                // Any failure, such as an unwritable path, is reported as false rather than
                // thrown.
                return false;
            }
            return true;
        }

        public System.Collections.Generic.List<System.Collections.ArrayList> ReadFile()
        {
            return Read();
        }

        private static System.Collections.Generic.List<System.Collections.ArrayList> Read()
        {
            System.Collections.Generic.List<System.Collections.ArrayList> records = new System.Collections.Generic.List<System.Collections.ArrayList>();
            System.Collections.ArrayList record = new System.Collections.ArrayList();

            string fileName = "C:\\Module.bin";
            // OpenOrCreate turns a missing file into an empty one, so the first Deserialize fails
            // and an empty list is returned.
            FileStream fs = new FileStream(fileName, FileMode.OpenOrCreate, FileAccess.Read);
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new RegisterBinder();

            while (true)
            {
                // Reaching the end of the stream and meeting a type the binder rejects both throw
                // here, and either way the loop returns what it has read so far. For example,
                // three complete records followed by the end of the file give a list of three.
                try
                {
                    record = (ArrayList)bf.Deserialize(fs);
                }
                catch
                {
                    fs.Close();
                    return records;
                }

                records.Add(record);
            }
        }

        private sealed class RegisterBinder : SerializationBinder
        {
            /// <summary>
            /// A type is resolved only when it, or the innermost element type of an array, comes
            /// from the core library assembly and is ArrayList, string, object, a primitive,
            /// decimal or DateTime. Any other name throws SerializationException.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                Type element = type;
                while (element != null && element.IsArray)
                    element = element.GetElementType();
                if (element == null || element.Assembly != typeof(object).Assembly)
                    throw new SerializationException("Type not allowed: " + typeName);
                if (element == typeof(ArrayList) || element == typeof(string) || element == typeof(object)
                    || element.IsPrimitive || element == typeof(decimal) || element == typeof(DateTime))
                    return type;
                throw new SerializationException("Type not allowed: " + typeName);
            }
        }
    }

    public class ModuleRegister
    {
        public ModuleRegister()
        { 
        
        }

        private string _ModuleId;
        public virtual string ModuleId
        {
            get { return _ModuleId; }
            set { _ModuleId = value; }
        }
        
        private string _ModuleKey;
        public virtual string ModuleKey
        {
            get { return _ModuleKey; }
            set { _ModuleKey = value; }
        }
    }
}
