/*
 * Describes a method call for remote or local execution and carries it as XML. A request holds the
 * target type name, the instance to call on, the method name, parameter type names and values,
 * generic binding type names, and who sent it. The instance can be held as a live object, as XML
 * text or as binary bytes, and the Get methods convert between these forms, saving each result in
 * its property. Parameter and binding type names are resolved into lists that are cached after the
 * first call. ExecuteLocal and ExecuteGenericLocal pass the request to a proxy from the factory
 * and record timings, and static helpers GZip-compress bytes and Base64 strings.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.IO.Compression;

namespace PersistentLib
{
    /// <summary>
    /// AsString writes every public read/write property without XmlIgnore, and Parse reads them
    /// back, so only the text and bytes forms of the instance travel, never the live object or the
    /// timings.
    /// </summary>
    [XmlType("RemoteRequest")]
    public class RemoteRequest
    {

        #region Backing Stores
        /// <summary>
        /// Caches filled by GetParameterTypes, GetParameterValues and GetMethodBindings on their
        /// first call and never cleared, so later changes to the string arrays do not change what
        /// those methods return.
        /// </summary>
        private List<Type> _p_ParameterTypes = null;
        private List<Object> _p_ParameterValues = null;
        private List<Type> _p_MethodBindings = null;
        #endregion

        #region Properties
        DateTime p_Timestamp;
        DateTime? p_ExecBegin;
        DateTime? p_ExecEnd;
        string p_UserName;
        string p_AuthUser;
        string p_BranchCode;
        string p_ComputerName;
        string p_System;

        string p_TypeName;
        string p_InstanceText;
        byte[] p_InstanceBytes;
        object p_InstanceObject;
        string p_Method;
        String[] p_MethodBindings;
        String[] p_ParameterTypes;
        object[] p_ParameterValues;
        object p_Result;
        #endregion

        #region Property Accessors/Modifiers
        /// <summary>
        /// Timestamp, ExecBegin and ExecEnd are not written to XML, so a parsed request starts with
        /// fresh values on the receiving side.
        /// </summary>
        [XmlIgnore()]
        public virtual DateTime Timestamp
        {
            get { return p_Timestamp; }
            set { p_Timestamp = value; }
        }

        [XmlIgnore()]
        public virtual DateTime? ExecBegin
        {
            get { return p_ExecBegin; }
            set { p_ExecBegin = value; }
        }

        [XmlIgnore()]
        public virtual DateTime? ExecEnd
        {
            get { return p_ExecEnd; }
            set { p_ExecEnd = value; }
        }

        public virtual string UserName
        {
            get { return p_UserName; }
            set { p_UserName = value; }
        }

        public virtual string AuthUser
        {
            get { return p_AuthUser; }
            set { p_AuthUser = value; }
        }

        public virtual string BranchCode
        {
            get { return p_BranchCode; }
            set { p_BranchCode = value; }
        }

        public virtual string ComputerName
        {
            get { return p_ComputerName; }
            set { p_ComputerName = value; }
        }

        public virtual string System
        {
            get { return p_System; }
            set { p_System = value; }
        }


        public virtual string TypeName
        {
            get { return p_TypeName; }
            set { p_TypeName = value; }
        }

        public virtual string InstanceText
        {
            get { return p_InstanceText; }
            set { p_InstanceText = value; }
        }

        /// <summary>
        /// XmlSerializer writes this byte array as Base64 text, so binary instances can travel
        /// inside the XML.
        /// </summary>
        public virtual byte[] InstanceBytes
        {
            get { return p_InstanceBytes; }
            set { p_InstanceBytes = value; }
        }

        /// <summary>
        /// Not serialized, so after Parse this is null until GetInstance or GetInstanceFromBytes
        /// rebuilds it from text or bytes.
        /// </summary>
        [XmlIgnore()]
        public virtual object InstanceObject
        {
            get { return p_InstanceObject; }
            set { p_InstanceObject = value; }
        }

        public virtual string Method
        {
            get { return p_Method; }
            set { p_Method = value; }
        }

        /// <summary>
        /// Type names for the generic arguments of the target method, resolved by GetMethodBindings
        /// and sent by ExecuteGenericLocal.
        /// </summary>
        public virtual string[] MethodBindings
        {
            get { return p_MethodBindings; }
            set { p_MethodBindings = value; }
        }

        public virtual string[] ParameterTypes
        {
            get { return p_ParameterTypes; }
            set { p_ParameterTypes = value; }
        }

        /// <summary>
        /// Position-aligned with ParameterTypes; GetParameterTypes and GetParameterValues use these
        /// only when both arrays have the same length.
        /// </summary>
        public virtual Object[] ParameterValues
        {
            get { return p_ParameterValues; }
            set { p_ParameterValues = value; }
        }

        public virtual object Result
        {
            get { return p_Result; }
            set { p_Result = value; }
        }

        #endregion
    
        #region Constructors

        /// <summary>
        /// XmlSerializer calls this constructor during Parse, so ExecBegin on a parsed request is
        /// the moment it was parsed.
        /// </summary>
        public RemoteRequest()
        {
            ExecBegin = DateTime.Now;
        }

        #endregion

        #region Conversion Backend

        /// <summary>
        /// Resolves TypeName with Type.GetType, which needs an assembly-qualified name unless the
        /// type is in the calling assembly or the core library, and returns null when nothing
        /// matches.
        /// </summary>
        public virtual Type GetInstanceType(Type rootType, params Assembly[] helperAssemblies)
        {
            return Type.GetType(TypeName);
        }

        /// <summary>
        /// Checks the sources in a fixed order and keeps the first result: a cached object, then
        /// non-blank text deserialized by the factory, then blank but non-null text, then bytes.
        /// For example, InstanceText of "  " with InstanceBytes set builds a fresh object through
        /// the parameterless constructor and ignores the bytes. If no such constructor exists,
        /// InstanceObject stays null.
        /// </summary>
        public virtual Object GetInstance(ISqlFactory sqlFactory, Type rootType, params Assembly[] helperAssemblies)
        {
            if (InstanceObject != null)
                return InstanceObject;


            if (InstanceText != null && InstanceText.Trim() != String.Empty)
            {
                InstanceObject = sqlFactory.Deserialize(InstanceText, GetInstanceType(rootType, helperAssemblies), true);
            }
            else if (InstanceText != null && InstanceText.Trim() == String.Empty)
            {
                Type instanceType = GetInstanceType(rootType, helperAssemblies);
                ConstructorInfo ci = instanceType.GetConstructor(Type.EmptyTypes);
                if (ci != null)
                {
                    InstanceObject = ci.Invoke(null);
                }
            }
            else if (InstanceBytes != null && InstanceBytes.Length > 0)
            {
                BinaryFormatter bf = new BinaryFormatter();
                // The binder limits which types the byte stream may create to this assembly, the
                // root type's assembly, the helper assemblies and a narrow set of core-library
                // types.
                bf.Binder = new InstanceBinder(rootType, helperAssemblies);
                InstanceObject = bf.Deserialize(new MemoryStream(InstanceBytes));
             }

            return InstanceObject;

        }

        /// <summary>
        /// Returns existing non-blank text. Otherwise it XML-serializes the live object using the
        /// type resolved from TypeName and caches the text. With neither form present it returns
        /// InstanceText unchanged, which may be null or blank.
        /// </summary>
        public virtual string GetInstanceText(Type rootType, params Assembly[] helperAssemblies)
        {
            if (InstanceText != null && InstanceText.Trim() != String.Empty)
                return InstanceText;

            if (InstanceObject!=null)
            {        
                XmlSerializer xss = new XmlSerializer(GetInstanceType(rootType, helperAssemblies) );
                
                StringBuilder sb = new StringBuilder();
                using (StringWriter textWriter = new StringWriter(sb))
                {
                    xss.Serialize(textWriter, InstanceObject); 
                }

                InstanceText = sb.ToString();
            }

            return InstanceText;
        }

        /// <summary>
        /// Same as the bytes branch of GetInstance, but it ignores InstanceText, and with no root
        /// type only this assembly, the helper assemblies and the permitted core-library types can
        /// be bound.
        /// </summary>
        public virtual Object GetInstanceFromBytes(params Assembly[] helperAssemblies)
        {
            if (InstanceObject != null)
                return InstanceObject;

            if (InstanceBytes != null && InstanceBytes.Length > 0)
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new InstanceBinder(null, helperAssemblies);

                InstanceObject = bf.Deserialize(new MemoryStream(InstanceBytes));
            }

            return InstanceObject;
        }

        /// <summary>
        /// Allow-list binder: each type named in a binary stream is resolved and checked before the
        /// formatter may create it.
        /// </summary>
        private sealed class InstanceBinder : SerializationBinder
        {
            private readonly List<Assembly> _allowed = new List<Assembly>();

            public InstanceBinder(Type rootType, Assembly[] helperAssemblies)
            {
                _allowed.Add(typeof(RemoteRequest).Assembly);
                if (rootType != null)
                    _allowed.Add(rootType.Assembly);
                if (helperAssemblies != null)
                    foreach (Assembly a in helperAssemblies)
                        if (a != null)
                            _allowed.Add(a);
            }

            /// <summary>
            /// Rebuilds the type from the name pair in the stream. An unknown or disallowed type
            /// throws SerializationException, which aborts the whole Deserialize call.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type t = Type.GetType(typeName + ", " + assemblyName);
                if (t == null || !IsAllowed(t))
                    throw new SerializationException("Type not permitted: " + typeName);
                return t;
            }

            /// <summary>
            /// Arrays are judged by their element type. Closed generics need every argument allowed
            /// and then their generic definition checked. For example, List&lt;T&gt; for a T from
            /// the root assembly passes because T's assembly is listed and List&lt;&gt; is in
            /// System.Collections.Generic. An int[] passes because Int32 is a System value type. A
            /// core-library reference type such as System.Version is rejected.
            /// </summary>
            private bool IsAllowed(Type t)
            {
                if (t.IsArray)
                    return IsAllowed(t.GetElementType());
                if (t.IsGenericType && !t.IsGenericTypeDefinition)
                {
                    foreach (Type arg in t.GetGenericArguments())
                        if (!IsAllowed(arg))
                            return false;
                    t = t.GetGenericTypeDefinition();
                }
                if (_allowed.Contains(t.Assembly))
                    return true;
                if (t.Assembly != typeof(object).Assembly)
                    return false;
                return t == typeof(string) || (t.IsValueType && t.Namespace == "System") || t.Namespace == "System.Collections.Generic";
            }
        }

        /// <summary>
        /// Chunk size for each read in GZipDecompress; it must be positive, because a read of zero
        /// bytes ends the loop at once.
        /// </summary>
        public static int GZipBufferSize = 1024;
    
        /// <summary>
        /// Returns cached bytes, otherwise binary-serializes the live object when it is
        /// ISerializable or marked serializable. In any other case it returns the current
        /// InstanceBytes, which may be null or empty.
        /// </summary>
        public virtual byte[] GetInstanceBytes(Type rootType, params Assembly[] helperAssemblies)
        {
            if (InstanceBytes != null && InstanceBytes.Length > 0)
                return InstanceBytes;

            if (InstanceObject is System.Runtime.Serialization.ISerializable || (InstanceObject != null && InstanceObject.GetType().IsSerializable))
            {
                MemoryStream ms = new MemoryStream();
                BinaryFormatter bf = new BinaryFormatter();
                bf.Serialize(ms, InstanceObject);
                InstanceBytes = ms.ToArray();
            }

            return InstanceBytes;
        }

        /// <summary>
        /// Resolves each name with Type.GetType, but only when both parameter arrays are present
        /// with equal length; otherwise an empty list is cached. A name that cannot be resolved
        /// throws.
        /// </summary>
        public virtual List<Type> GetParameterTypes(Type rootType, params Assembly[] helperAssemblies)
        {
            if (_p_ParameterTypes != null)
                return _p_ParameterTypes;

            _p_ParameterTypes = new List<Type>();
            if (ParameterTypes != null && ParameterValues != null && ParameterTypes.Length == ParameterValues.Length)
            {
                int position = 0;
                foreach (string parameterType in ParameterTypes)
                {
                    Type parameterTypeType = Type.GetType(parameterType);
                    if (parameterTypeType == null)
                        throw new Exception("Unresolved Parameter Type " + parameterType);

                    _p_ParameterTypes.Add(parameterTypeType);
                    position++;
                }


            }

            return _p_ParameterTypes;
        }

        /// <summary>
        /// Builds values aligned with the resolved types. A parameter declared as ISqlFactory or as
        /// a type derived from SqlFactoryBaseStateless receives defaultSqlFactory instead of the
        /// sent value. For example, types [int, ISqlFactory, string] with values [5, null, "a"]
        /// give [5, defaultSqlFactory, "a"]. A count mismatch gives an empty list.
        /// </summary>
        public List<Object> GetParameterValues(ISqlFactory defaultSqlFactory, Type rootType, params Assembly[] helperAssemblies)
        {
            if (_p_ParameterValues != null)
                return _p_ParameterValues;

            List<Type> types = GetParameterTypes(rootType, helperAssemblies);
            

            _p_ParameterValues = new List<object>();

            if (types != null && ParameterValues != null && types.Count == ParameterValues.Length)
            {
                int position = 0;

                foreach (Type pType in types)
                {
                    if (pType == typeof(ISqlFactory) || pType.IsSubclassOf(typeof(SqlFactoryBaseStateless)))
                    {
                        _p_ParameterValues.Add(defaultSqlFactory);
                    }
                    else
                    {                    
                        _p_ParameterValues.Add(ParameterValues[position]);
                    }
                    position++;
                }
            }


            return _p_ParameterValues;
        }

        /// <summary>
        /// MethodBindings must be non-null here. Each name is resolved with Type.GetType, and the
        /// first one that cannot be resolved throws.
        /// </summary>
        public virtual List<Type> GetMethodBindings(Type rootType, params Assembly[] helperAssemblies)
        {
            if (_p_MethodBindings != null)
                return _p_MethodBindings;

            _p_MethodBindings = new List<Type>();
            foreach (string tName in MethodBindings)
            {
                Type t = Type.GetType(tName);                
                if (t == null)
                {
                    throw new Exception("Unable to Resolve Type: " + tName);
                }

                _p_MethodBindings.Add(t);
            }

            return _p_MethodBindings;
        }


        #endregion
        public static byte[] GZipCompress(byte[] buffer)
        {
            var zipStream = new MemoryStream();
            // The GZip stream must be disposed before ToArray so its final block and footer reach
            // the memory stream. ToArray still works on the closed MemoryStream.
            using (var zip = new GZipStream(zipStream, CompressionMode.Compress))
            {
                zip.Write(buffer, 0, buffer.Length);
            }
            return zipStream.ToArray();
        }

        /// <summary>
        /// Compresses the UTF-8 bytes of the text.
        /// </summary>
        public static byte[] GZipCompress(string text)
        {

            return GZipCompress(UnicodeEncoding.UTF8.GetBytes(text));
        }

        /// <summary>
        /// Base64 form of the compressed bytes; GZipDecompressToString(string) reverses it.
        /// </summary>
        public static String GZipCompressToString(string text)
        {
            return Convert.ToBase64String(GZipCompress(text));
        }


        public static byte[] GZipDecompress(byte[] gzBuffer)
        {
            using (var zipStream = new MemoryStream(gzBuffer))
            {
                var buffer = new Byte[GZipBufferSize];
                zipStream.Position = 0;

                using (var decompressedStream = new MemoryStream())
                {
                    using (var zip = new GZipStream(zipStream, CompressionMode.Decompress))
                    {
                        // Reads chunks of up to GZipBufferSize bytes until Read returns 0 at the
                        // end of the stream, appending each chunk to the output.
                        var read = zip.Read(buffer, 0, buffer.Length);
                        while (read > 0)
                        {
                            decompressedStream.Write(buffer, 0, read);
                            read = zip.Read(buffer, 0, buffer.Length);
                        }
                    }
                    return decompressedStream.ToArray();
                }
            }
        }

        public static String GZipDecompressToString(byte[] gzBuffer)
        {
           // Expects data compressed from UTF-8 text, as GZipCompress(string) produces.
           return UnicodeEncoding.UTF8.GetString(GZipDecompress(gzBuffer));
        }

        public static byte[] GZipDecompress(string compressedText)
        {
            // Expects Base64 text such as GZipCompressToString produces.
            return  GZipDecompress(Convert.FromBase64String(compressedText));
        }

        public static String GZipDecompressToString(string compressedText)
        {
            return UnicodeEncoding.UTF8.GetString(GZipDecompress(compressedText));
        }

        // Exec Locally (Bypass Webservice)
        public virtual void ExecuteLocal(SqlFactoryBaseStateless sf)
        {
            // Resets ExecBegin so the timing covers only this call and not the time since
            // construction or parsing.
            ExecBegin = DateTime.Now;

            PersistentLibService.IProxy p = sf.CreateProxy();
            // Sends the instance as XML text only. ExecEnd below is set only if the proxy call
            // returns without throwing.
            Result = p.ExecuteLocal(sf.ConnectionString, TypeName, InstanceText, Method, ParameterTypes, ParameterValues);


            ExecEnd = DateTime.Now;
        }

        public virtual void ExecuteGenericLocal(SqlFactoryBaseStateless sf)
        {
            ExecBegin = DateTime.Now;

            PersistentLibService.IProxy p = sf.CreateProxy();
            // Like ExecuteLocal, but also passes MethodBindings so the proxy can close the generic
            // method.
            Result = p.ExecuteGenericLocal   (sf.ConnectionString, TypeName, InstanceText, Method, MethodBindings, ParameterTypes, ParameterValues);
                                              

            ExecEnd = DateTime.Now;
        }


        #region Helper Functions

        public virtual string AsString(Type rootType, params Assembly[] helperAssemblies)
        {
            try
            {

                // Fills InstanceText from the live object first, because the object itself is not
                // serialized and would otherwise be lost.
                GetInstanceText(rootType, helperAssemblies);

                // Uses the runtime type, so a derived request is written with its own type.
                XmlSerializer serializer = new XmlSerializer(this.GetType());
                using (StringWriter w = new StringWriter())
                {
                    serializer.Serialize(w, this);
                    return w.ToString();
                }
            }
            catch
            {
                throw;
            }
        }

        public static RemoteRequest Parse(string data)
        {
            // Rebuilds a request written by AsString. InstanceObject stays null until GetInstance
            // is called.
            XmlSerializer xsRR = new XmlSerializer(typeof(RemoteRequest));

            using (StringReader sr = new StringReader(data))
            {
                RemoteRequest rr = xsRR.Deserialize(sr) as RemoteRequest;

                return rr;
            }

        }

        #endregion
    }
}
