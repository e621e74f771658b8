using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Reflection;

namespace TalnoNor
{
    /// <summary>
    /// Ignores the assembly name in the stream and looks the type name up in the executing
    /// assembly. Returns null if that type is not there.
    /// </summary>
    sealed class PreMergeToMergedDeserializationBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // In this case we are always using the current assembly
            assemblyName = Assembly.GetExecutingAssembly().FullName;

            // Get the type using the typeName and assemblyName
            return Type.GetType(String.Format("{0}, {1}",
                typeName, assemblyName));
        }
    }
    /// <summary>
    /// Passes through any assembly whose name contains "System" or "mscorlib". Every other type is
    /// mapped to the single type given to the constructor.
    /// </summary>
    public sealed class DeserializationBinder : SerializationBinder
    {
        private readonly string _typeName;
        private readonly Assembly _assembly;

        public DeserializationBinder(Assembly assembly, string typeName)
        {
            _typeName = typeName;
            _assembly = assembly;
        }
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Case-sensitive substring test on the full assembly name.
            if (!assemblyName.Contains("System") && !assemblyName.Contains("mscorlib"))
            {
                assemblyName = _assembly.FullName;

                // Every non-framework type name is replaced, so all such types resolve to this one
                // type.
                typeName = _typeName;
            }

            // Get the type using the typeName and assemblyName
            return Type.GetType(String.Format("{0}, {1}",
                typeName, assemblyName));
        }
    }
}
