// Stand-in for Il2CppInterop (Il2CppInterop.Runtime, Il2CppInterop.Common) and the Il2CppSystem base
// types that the generated wrappers derive from. There is no IL2CPP runtime here: classes, methods
// and fields are handles kept in this process; an object is a block of unmanaged memory with one
// 8-byte slot per field of its class (after a 16-byte header), so field reads and writes work; a
// native method call runs no native code. Written from the callers in 001_Il2CppSystemNet and
// src/Il2Cpp; called members only.
using System;
using System.Collections.Generic;

namespace Il2CppInterop.Common.Attributes
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class CallerCountAttribute : Attribute
    {
        public CallerCountAttribute(int count) { Count = count; }
        public int Count { get; }
    }

    [AttributeUsage(AttributeTargets.All)]
    public class ObfuscatedNameAttribute : Attribute
    {
        public ObfuscatedNameAttribute(string obfuscatedName) { ObfuscatedName = obfuscatedName; }
        public string ObfuscatedName { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class CachedScanResultsAttribute : Attribute
    {
        public int RefRangeStart;
        public int RefRangeEnd;
        public int XrefRangeStart;
        public int XrefRangeEnd;
        public long MetadataInitTokenRva;
        public long MetadataInitFlagRva;
    }
}

namespace Il2CppInterop.Runtime.InteropTypes
{
    /// <summary>A managed wrapper around one object of the (stand-in) native runtime.</summary>
    public class Il2CppObjectBase
    {
        public Il2CppObjectBase(nint pointer)
        {
            Pointer = pointer;
        }

        public nint Pointer { get; }
    }
}

namespace Il2CppInterop.Runtime.InteropTypes.Arrays
{
    /// <summary>Base of the native array wrappers.</summary>
    public abstract class Il2CppArrayBase<T> : Il2CppObjectBase
    {
        protected Il2CppArrayBase(nint pointer) : base(pointer) { }
    }
}

namespace Il2CppInterop.Runtime.Runtime
{
    public static class Il2CppObjectPool
    {
        /// <summary>Wraps a native object pointer in the managed wrapper type T; 0 gives null.</summary>
        public static T Get<T>(nint pointer) where T : class
        {
            if (pointer == 0) return null;
            return (T)Activator.CreateInstance(typeof(T), pointer);
        }
    }
}

namespace Il2CppInterop.Runtime
{
    using Il2CppInterop.Runtime.InteropTypes;

    public static class Il2CppClassPointerStore<T>
    {
        public static nint NativeClassPtr;
    }

    public class Il2CppException : Exception
    {
        public Il2CppException(string message) : base(message) { }

        /// <summary>Throws the native exception that a runtime call reported, if any.</summary>
        public static void RaiseExceptionIfNecessary(nint exception)
        {
            if (exception == 0) return;
            throw new Il2CppException(IL2CPP.ExceptionMessage(exception));
        }
    }

    /// <summary>The runtime's entry points, over handle tables of this process.</summary>
    public static unsafe class IL2CPP
    {
        private static readonly object Gate = new object();
        private static readonly List<string> Entries = new List<string> { null };
        private static readonly Dictionary<string, nint> ByName = new Dictionary<string, nint>();
        private static readonly HashSet<nint> Initialized = new HashSet<nint>();
        private static readonly Dictionary<nint, nint> ObjectClass = new Dictionary<nint, nint>();
        private static readonly Dictionary<nint, int> FieldCount = new Dictionary<nint, int>();
        private static readonly Dictionary<nint, int> FieldOffset = new Dictionary<nint, int>();
        private static readonly List<string> Strings = new List<string> { null };
        private const int HeaderSize = 16;

        private static nint Handle(string key)
        {
            lock (Gate)
            {
                if (ByName.TryGetValue(key, out var h)) return h;
                Entries.Add(key);
                h = Entries.Count - 1;
                ByName[key] = h;
                return h;
            }
        }

        private static nint NewEntry(string text)
        {
            lock (Gate)
            {
                Entries.Add(text);
                return Entries.Count - 1;
            }
        }

        internal static string ExceptionMessage(nint exception)
        {
            lock (Gate) return exception > 0 && exception < Entries.Count ? Entries[(int)exception] : "native exception";
        }

        public static nint GetIl2CppClass(string assemblyName, string namespaze, string className)
            => Handle("class:" + assemblyName + ":" + namespaze + "." + className);

        public static nint GetIl2CppMethodByToken(nint classPtr, int token)
            => classPtr == 0 ? 0 : Handle("method:" + classPtr + ":" + token);

        /// <summary>A field of the class; each new field gets the next 8-byte slot of the class's objects.</summary>
        public static nint GetIl2CppField(nint classPtr, string fieldName)
        {
            if (classPtr == 0) return 0;
            lock (Gate)
            {
                var key = "field:" + classPtr + ":" + fieldName;
                bool known = ByName.ContainsKey(key);
                var field = Handle(key);
                if (!known)
                {
                    FieldCount.TryGetValue(classPtr, out var n);
                    FieldOffset[field] = HeaderSize + 8 * n;
                    FieldCount[classPtr] = n + 1;
                }
                return field;
            }
        }

        public static uint il2cpp_field_get_offset(nint field)
        {
            lock (Gate)
            {
                if (!FieldOffset.TryGetValue(field, out var offset)) throw new ArgumentException("field not found");
                return (uint)offset;
            }
        }

        /// <summary>Stores a reference into an object's field slot.</summary>
        public static void il2cpp_gc_wbarrier_set_field(nint obj, nint targetAddress, nint value) => *(nint*)targetAddress = value;

        public static nint ManagedStringToIl2Cpp(string str)
        {
            if (str == null) return 0;
            lock (Gate)
            {
                Strings.Add(str);
                return Strings.Count - 1;
            }
        }

        public static string Il2CppStringToManaged(nint il2CppString)
        {
            lock (Gate) return il2CppString > 0 && il2CppString < Strings.Count ? Strings[(int)il2CppString] : null;
        }

        public static void il2cpp_runtime_class_init(nint classPtr)
        {
            if (classPtr == 0) throw new ArgumentException("class not found");
            lock (Gate) Initialized.Add(classPtr);
        }

        /// <summary>Allocates a zeroed object of an initialized class and returns its address.</summary>
        public static nint il2cpp_object_new(nint classPtr)
        {
            lock (Gate)
            {
                if (!Initialized.Contains(classPtr)) throw new ArgumentException("class not initialized");
                FieldCount.TryGetValue(classPtr, out var n);
                var size = (nuint)(HeaderSize + 8 * n);
                var obj = (nint)System.Runtime.InteropServices.NativeMemory.AllocZeroed(size);
                *(nint*)obj = classPtr;
                ObjectClass[obj] = classPtr;
                return obj;
            }
        }

        public static nint il2cpp_object_get_class(nint obj)
        {
            lock (Gate) return ObjectClass.TryGetValue(obj, out var c) ? c : 0;
        }

        /// <summary>
        /// Invokes a method. No native code exists here, so a found method returns nothing (0);
        /// a missing method or a missing instance is reported as a native exception.
        /// </summary>
        public static nint il2cpp_runtime_invoke(nint method, nint obj, void** args, out nint exception)
        {
            exception = 0;
            if (method == 0)
                exception = NewEntry("method not found");
            return 0;
        }

        /// <summary>The value of a boxed object, held in its first slot.</summary>
        public static void* il2cpp_object_unbox(nint obj)
        {
            if (obj == 0) throw new NullReferenceException("unbox of a null object");
            return (void*)(obj + HeaderSize);
        }

        public static nint Il2CppObjectBaseToPtr(Il2CppObjectBase obj) => obj?.Pointer ?? 0;

        public static nint Il2CppObjectBaseToPtrNotNull(Il2CppObjectBase obj)
        {
            if (obj == null) throw new NullReferenceException();
            return obj.Pointer;
        }
    }
}

namespace Il2CppSystem
{
    public class Object : Il2CppInterop.Runtime.InteropTypes.Il2CppObjectBase
    {
        public Object(nint pointer) : base(pointer) { }
    }
}

namespace Il2CppSystem.Collections
{
    public class IEnumerator : Il2CppSystem.Object
    {
        public IEnumerator(nint pointer) : base(pointer) { }
    }
}

namespace Il2CppSystem.Net
{
    // System.Net.WebCompletionSource`1, the base that the generated WebCompletionSource derives from.
    public class WebCompletionSource<T> : Il2CppSystem.Object
    {
        public WebCompletionSource(nint pointer) : base(pointer) { }
    }
}
