/*
 * Lets managed code drive a native IL2CPP MonoBehaviour whose real logic lives in the native
 * runtime, so every member here forwards to the native object rather than computing anything
 * itself. The static constructor resolves the native class, its fields and its methods once, and
 * caches them in handle fields. Each method then passes its cached handle and this object's native
 * pointer to il2cpp_runtime_invoke, and turns a reported native exception into a managed throw.
 * Properties read and write native fields in place, at byte offsets derived from the cached field
 * handles. A nested type wraps the native enumerator that Start hands back, using the same
 * pattern.
 */
using System;
using UnityEngine;

namespace Il2Cpp
{
    public partial class AutoLoginManager : MonoBehaviour
    {
        /// <summary>
        /// Runs once, before the first use of the type. The class pointer is stored first because
        /// every field and method lookup after it takes that pointer as input.
        /// il2cpp_runtime_class_init then runs the native class's own static setup before any
        /// member is touched.
        /// </summary>
        static AutoLoginManager()
        {
            // The class is found by assembly file name, an empty namespace string and the bare
            // class name, so a rename or a move into a namespace on the native side would break
            // this lookup.
            Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager>.NativeClassPtr = Il2CppInterop.Runtime.IL2CPP.GetIl2CppClass("Assembly-CSharp.dll", "", "AutoLoginManager");
            Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_class_init(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager>.NativeClassPtr);
            // Field handles are resolved by their native field names. The accessors below turn
            // each handle into a byte offset at access time, so nothing here depends on the field
            // layout being known in advance.
            Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__username = Il2CppInterop.Runtime.IL2CPP.GetIl2CppField(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager>.NativeClassPtr, "_username");
            Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__password = Il2CppInterop.Runtime.IL2CPP.GetIl2CppField(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager>.NativeClassPtr, "_password");
            Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__shouldAutoLogin = Il2CppInterop.Runtime.IL2CPP.GetIl2CppField(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager>.NativeClassPtr, "_shouldAutoLogin");
            Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__shouldAutoFarm = Il2CppInterop.Runtime.IL2CPP.GetIl2CppField(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager>.NativeClassPtr, "_shouldAutoFarm");
            Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__shouldAutoMainMission = Il2CppInterop.Runtime.IL2CPP.GetIl2CppField(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager>.NativeClassPtr, "_shouldAutoMainMission");
            Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__shouldAutoDailyMission = Il2CppInterop.Runtime.IL2CPP.GetIl2CppField(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager>.NativeClassPtr, "_shouldAutoDailyMission");
            Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__shouldUltraLow = Il2CppInterop.Runtime.IL2CPP.GetIl2CppField(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager>.NativeClassPtr, "_shouldUltraLow");
            // Methods are resolved by metadata token rather than by name. Each token must match
            // the loaded native metadata; an edited token silently binds the wrapper to whatever
            // method carries that token.
            Il2Cpp.AutoLoginManager.NativeMethodInfoPtr_Awake_Private_Void_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager>.NativeClassPtr, 100668053);
            Il2Cpp.AutoLoginManager.NativeMethodInfoPtr_Start_Private_IEnumerator_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager>.NativeClassPtr, 100668054);
            Il2Cpp.AutoLoginManager.NativeMethodInfoPtr_ParseCommandLineArgs_Private_Void_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager>.NativeClassPtr, 100668055);
            Il2Cpp.AutoLoginManager.NativeMethodInfoPtr_PerformAutoLogin_Private_Void_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager>.NativeClassPtr, 100668056);
            Il2Cpp.AutoLoginManager.NativeMethodInfoPtr__ctor_Public_Void_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager>.NativeClassPtr, 100668057);
        }

        /// <summary>
        /// Forwards to the native Awake. The null pointer named exc is actually passed as the
        /// argument array, which is empty because the method takes no parameters. The real
        /// exception pointer comes back through intPtr instead.
        /// </summary>
        [Il2CppInterop.Common.Attributes.CallerCount(0)]
        [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 75165, XrefRangeEnd = 75170, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
        public unsafe void Awake()
        {
            // The result of this first call is discarded. It only makes the wrapper throw before
            // anything is invoked when this managed object has no native object behind it.
            Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
            IntPtr intPtr;
            IntPtr* exc = null;
            Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_invoke(Il2Cpp.AutoLoginManager.NativeMethodInfoPtr_Awake_Private_Void_0, Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)exc, out intPtr);
            // A non-zero exception pointer becomes a managed exception thrown here. Zero means the
            // native call finished normally, and the method simply returns.
            Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(intPtr);
        }

        /// <summary>
        /// Invokes the native Start and wraps the object it returns as a general IEnumerator, which
        /// Unity can step as a coroutine. No argument array is passed, and exceptions are checked
        /// before the result is used.
        /// </summary>
        [Il2CppInterop.Common.Attributes.CallerCount(0)]
        [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 75170, XrefRangeEnd = 75175, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
        public unsafe Il2CppSystem.Collections.IEnumerator Start()
        {
            Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
            IntPtr intPtr;
            IntPtr* exc = null;
            IntPtr intPtr2 = Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_invoke(Il2Cpp.AutoLoginManager.NativeMethodInfoPtr_Start_Private_IEnumerator_0, Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)exc, out intPtr);
            Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(intPtr);
            IntPtr intPtr3 = intPtr2;
            Il2CppSystem.Collections.IEnumerator result;
            // A zero pointer becomes a managed null rather than a wrapper around address zero, so
            // callers must null-check the result.
            if (intPtr2 == (IntPtr)0)
            {
                result = null;
            }
            else
            {
                // Maps the native pointer to a managed wrapper of the requested interface type.
                // Code that needs the enumerator's fields can rebuild it as the nested type from
                // the same pointer.
                result = Il2CppInterop.Runtime.Runtime.Il2CppObjectPool.Get<Il2CppSystem.Collections.IEnumerator>(intPtr3);
            }
            return result;
        }

        /// <summary>
        /// Forwards to the native ParseCommandLineArgs with no arguments and no return value; any
        /// exception it raises natively is rethrown here as a managed one.
        /// </summary>
        [Il2CppInterop.Common.Attributes.CallerCount(0)]
        [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 75175, XrefRangeEnd = 75205, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
        public unsafe void ParseCommandLineArgs()
        {
            Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
            IntPtr intPtr;
            IntPtr* exc = null;
            Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_invoke(Il2Cpp.AutoLoginManager.NativeMethodInfoPtr_ParseCommandLineArgs_Private_Void_0, Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)exc, out intPtr);
            Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(intPtr);
        }

        /// <summary>
        /// Forwards to the native PerformAutoLogin with no arguments. Its attribute records one
        /// known caller, whereas the other methods of this class record none.
        /// </summary>
        [Il2CppInterop.Common.Attributes.CallerCount(1)]
        [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 75271, RefRangeEnd = 75272, XrefRangeStart = 75205, XrefRangeEnd = 75271, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
        public unsafe void PerformAutoLogin()
        {
            Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
            IntPtr intPtr;
            IntPtr* exc = null;
            Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_invoke(Il2Cpp.AutoLoginManager.NativeMethodInfoPtr_PerformAutoLogin_Private_Void_0, Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)exc, out intPtr);
            Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(intPtr);
        }

        /// <summary>
        /// Creates a brand-new native object. The chained pointer constructor first allocates raw
        /// storage with il2cpp_object_new and binds this wrapper to it, and only then does the body
        /// run the native parameterless constructor on that storage. Reversing the order would
        /// leave the native constructor with no object to run on.
        /// </summary>
        [Il2CppInterop.Common.Attributes.CallerCount(0)]
        [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 75272, XrefRangeEnd = 75280, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
        public unsafe AutoLoginManager() : this(Il2CppInterop.Runtime.IL2CPP.il2cpp_object_new(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager>.NativeClassPtr))
        {
            // No separate pointer check precedes this invoke, because the chained constructor has
            // already bound this wrapper to the newly allocated object.
            IntPtr intPtr;
            IntPtr* exc = null;
            Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_invoke(Il2Cpp.AutoLoginManager.NativeMethodInfoPtr__ctor_Public_Void_0, Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)exc, out intPtr);
            Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(intPtr);
        }

        /// <summary>
        /// Wraps an existing native object without allocating anything or running a native
        /// constructor. The parameterless constructor relies on it, and it also lets a wrapper be
        /// built around a pointer obtained from a native call.
        /// </summary>
        public AutoLoginManager(IntPtr pointer) : base(pointer) {}

        /// <summary>
        /// Native string field, read and written in place. The getter converts the stored native
        /// string to a managed string, and the setter converts the managed value back before
        /// storing it.
        /// </summary>
        public unsafe string _username
        {
            get
            {
                // The field's address is the object's base pointer plus the offset read from the
                // cached field handle. For example, an offset of 0x18 places the field 24 bytes
                // past the object's start.
                IntPtr intPtr = (IntPtr)((byte*)Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__username));
                return Il2CppInterop.Runtime.IL2CPP.Il2CppStringToManaged(*(IntPtr*)intPtr);
            }
            set
            {
                IntPtr intPtr = Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                // The store goes through il2cpp_gc_wbarrier_set_field instead of a raw pointer
                // write because the field holds a reference. The write barrier lets the native
                // garbage collector see the new string.
                Il2CppInterop.Runtime.IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, (IntPtr)((byte*)intPtr + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__username)), Il2CppInterop.Runtime.IL2CPP.ManagedStringToIl2Cpp(value));
            }
        }

        /// <summary>
        /// Same read, convert and write-barrier pattern as _username, applied to the native
        /// _password string field.
        /// </summary>
        public unsafe string _password
        {
            get
            {
                IntPtr intPtr = (IntPtr)((byte*)Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__password));
                return Il2CppInterop.Runtime.IL2CPP.Il2CppStringToManaged(*(IntPtr*)intPtr);
            }
            set
            {
                IntPtr intPtr = Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                Il2CppInterop.Runtime.IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, (IntPtr)((byte*)intPtr + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__password)), Il2CppInterop.Runtime.IL2CPP.ManagedStringToIl2Cpp(value));
            }
        }

        /// <summary>
        /// Native bool field read and written directly as one byte at the field's offset. No write
        /// barrier is needed because a bool holds no reference for the collector to track.
        /// </summary>
        public unsafe bool _shouldAutoLogin
        {
            get
            {
                IntPtr intPtr = (IntPtr)((byte*)Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__shouldAutoLogin));
                return *(bool*)intPtr;
            }
            set
            {
                *(bool*)((byte*)Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__shouldAutoLogin)) = value;
            }
        }

        /// <summary>
        /// Same direct one-byte access as _shouldAutoLogin, at the offset of the native
        /// _shouldAutoFarm field.
        /// </summary>
        public unsafe bool _shouldAutoFarm
        {
            get
            {
                IntPtr intPtr = (IntPtr)((byte*)Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__shouldAutoFarm));
                return *(bool*)intPtr;
            }
            set
            {
                *(bool*)((byte*)Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__shouldAutoFarm)) = value;
            }
        }

        /// <summary>
        /// Same direct one-byte access, at the offset of the native _shouldAutoMainMission field.
        /// </summary>
        public unsafe bool _shouldAutoMainMission
        {
            get
            {
                IntPtr intPtr = (IntPtr)((byte*)Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__shouldAutoMainMission));
                return *(bool*)intPtr;
            }
            set
            {
                *(bool*)((byte*)Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__shouldAutoMainMission)) = value;
            }
        }

        /// <summary>
        /// Same direct one-byte access, at the offset of the native _shouldAutoDailyMission field.
        /// </summary>
        public unsafe bool _shouldAutoDailyMission
        {
            get
            {
                IntPtr intPtr = (IntPtr)((byte*)Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__shouldAutoDailyMission));
                return *(bool*)intPtr;
            }
            set
            {
                *(bool*)((byte*)Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__shouldAutoDailyMission)) = value;
            }
        }

        /// <summary>
        /// Same direct one-byte access, at the offset of the native _shouldUltraLow field.
        /// </summary>
        public unsafe bool _shouldUltraLow
        {
            get
            {
                IntPtr intPtr = (IntPtr)((byte*)Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__shouldUltraLow));
                return *(bool*)intPtr;
            }
            set
            {
                *(bool*)((byte*)Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager.NativeFieldInfoPtr__shouldUltraLow)) = value;
            }
        }

        [Il2CppInterop.Common.Attributes.ObfuscatedName("AutoLoginManager+<Start>d__8")]
        public sealed partial class _Start_d__8 : Il2CppSystem.Object
        {
            /// <summary>
            /// Binds the nested wrapper for the native type "&lt;Start&gt;d__8", the enumerator
            /// object behind Start. Like the outer static constructor, it stores the class pointer
            /// first, initializes the native class, and then resolves three fields and the
            /// enumerator's methods.
            /// </summary>
            static _Start_d__8()
            {
                // The nested type is looked up through the outer class pointer, so that pointer
                // must already be set when this line runs, or the lookup has nothing to search.
                Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager._Start_d__8>.NativeClassPtr = Il2CppInterop.Runtime.IL2CPP.GetIl2CppNestedType(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager>.NativeClassPtr, "<Start>d__8");
                Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_class_init(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager._Start_d__8>.NativeClassPtr);
                // The three fields hold an int position, the current item and a reference back to
                // the owning AutoLoginManager; each is read at its offset by the properties below.
                Il2Cpp.AutoLoginManager._Start_d__8.NativeFieldInfoPtr___1__state = Il2CppInterop.Runtime.IL2CPP.GetIl2CppField(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager._Start_d__8>.NativeClassPtr, "<>1__state");
                Il2Cpp.AutoLoginManager._Start_d__8.NativeFieldInfoPtr___2__current = Il2CppInterop.Runtime.IL2CPP.GetIl2CppField(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager._Start_d__8>.NativeClassPtr, "<>2__current");
                Il2Cpp.AutoLoginManager._Start_d__8.NativeFieldInfoPtr___4__this = Il2CppInterop.Runtime.IL2CPP.GetIl2CppField(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager._Start_d__8>.NativeClassPtr, "<>4__this");
                // Method handles are again resolved by token. The constructor taking an int is
                // resolved here, but no member of this wrapper invokes it.
                Il2Cpp.AutoLoginManager._Start_d__8.NativeMethodInfoPtr__ctor_Public_Void_Int32_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager._Start_d__8>.NativeClassPtr, 100668058);
                Il2Cpp.AutoLoginManager._Start_d__8.NativeMethodInfoPtr_System_IDisposable_Dispose_Private_Virtual_Final_New_Void_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager._Start_d__8>.NativeClassPtr, 100668059);
                Il2Cpp.AutoLoginManager._Start_d__8.NativeMethodInfoPtr_MoveNext_Private_Virtual_Final_New_Boolean_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager._Start_d__8>.NativeClassPtr, 100668060);
                Il2Cpp.AutoLoginManager._Start_d__8.NativeMethodInfoPtr_System_Collections_Generic_IEnumerator_System_Object__get_Current_Private_Virtual_Final_New_get_Object_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager._Start_d__8>.NativeClassPtr, 100668061);
                Il2Cpp.AutoLoginManager._Start_d__8.NativeMethodInfoPtr_System_Collections_IEnumerator_Reset_Private_Virtual_Final_New_Void_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager._Start_d__8>.NativeClassPtr, 100668062);
                Il2Cpp.AutoLoginManager._Start_d__8.NativeMethodInfoPtr_System_Collections_IEnumerator_get_Current_Private_Virtual_Final_New_get_Object_0 = Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(Il2CppInterop.Runtime.Il2CppClassPointerStore<Il2Cpp.AutoLoginManager._Start_d__8>.NativeClassPtr, 100668063);
            }

            /// <summary>
            /// Wraps an existing native enumerator, for example one built from the pointer that
            /// Start returns; it allocates nothing and runs no native constructor.
            /// </summary>
            public _Start_d__8(IntPtr pointer) : base(pointer) {}

            /// <summary>
            /// Raw four-byte int read and written at the field's offset. It needs no write barrier
            /// because no reference is stored.
            /// </summary>
            public unsafe int __1__state
            {
                get
                {
                    IntPtr intPtr = (IntPtr)((byte*)Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager._Start_d__8.NativeFieldInfoPtr___1__state));
                    return *(int*)intPtr;
                }
                set
                {
                    *(int*)((byte*)Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager._Start_d__8.NativeFieldInfoPtr___1__state)) = value;
                }
            }

            /// <summary>
            /// Reference field holding the current item. The getter turns zero into null and
            /// otherwise fetches a pooled wrapper for the pointer.
            /// </summary>
            public unsafe Il2CppSystem.Object __2__current
            {
                get
                {
                    IntPtr intPtr = (IntPtr)((byte*)Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager._Start_d__8.NativeFieldInfoPtr___2__current));
                    IntPtr intPtr2 = *(IntPtr*)intPtr;
                    Il2CppSystem.Object result;
                    if (intPtr2 == (IntPtr)0)
                    {
                        result = null;
                    }
                    else
                    {
                        result = Il2CppInterop.Runtime.Runtime.Il2CppObjectPool.Get<Il2CppSystem.Object>(intPtr2);
                    }
                    return result;
                }
                set
                {
                    IntPtr intPtr = Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                    // Il2CppObjectBaseToPtr is used here rather than the NotNull variant, so
                    // assigning null stores zero instead of throwing. The write barrier keeps the
                    // collector aware of the new reference.
                    Il2CppInterop.Runtime.IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, (IntPtr)((byte*)intPtr + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager._Start_d__8.NativeFieldInfoPtr___2__current)), Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtr(value));
                }
            }

            /// <summary>
            /// Reference back to the owning AutoLoginManager, with the same zero-to-null getter and
            /// null-tolerant, barrier-protected setter as __2__current.
            /// </summary>
            public unsafe Il2Cpp.AutoLoginManager __4__this
            {
                get
                {
                    IntPtr intPtr = (IntPtr)((byte*)Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager._Start_d__8.NativeFieldInfoPtr___4__this));
                    IntPtr intPtr2 = *(IntPtr*)intPtr;
                    Il2Cpp.AutoLoginManager result;
                    if (intPtr2 == (IntPtr)0)
                    {
                        result = null;
                    }
                    else
                    {
                        result = Il2CppInterop.Runtime.Runtime.Il2CppObjectPool.Get<Il2Cpp.AutoLoginManager>(intPtr2);
                    }
                    return result;
                }
                set
                {
                    IntPtr intPtr = Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                    Il2CppInterop.Runtime.IL2CPP.il2cpp_gc_wbarrier_set_field(intPtr, (IntPtr)((byte*)intPtr + (int)Il2CppInterop.Runtime.IL2CPP.il2cpp_field_get_offset(Il2Cpp.AutoLoginManager._Start_d__8.NativeFieldInfoPtr___4__this)), Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtr(value));
                }
            }

            /// <summary>
            /// Forwards to the native Dispose of the enumerator, with no arguments. Native
            /// exceptions surface as managed ones, as elsewhere in this class.
            /// </summary>
            [Il2CppInterop.Common.Attributes.CallerCount(11045)]
            [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 5169, RefRangeEnd = 16214, XrefRangeStart = 5169, XrefRangeEnd = 16214, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
            public unsafe void System_IDisposable_Dispose()
            {
                Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                IntPtr intPtr;
                IntPtr* exc = null;
                Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_invoke(Il2Cpp.AutoLoginManager._Start_d__8.NativeMethodInfoPtr_System_IDisposable_Dispose_Private_Virtual_Final_New_Void_0, Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)exc, out intPtr);
                Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(intPtr);
            }

            /// <summary>
            /// Advances the native enumerator and reports whether an item is available.
            /// </summary>
            [Il2CppInterop.Common.Attributes.CallerCount(0)]
            [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 75127, XrefRangeEnd = 75160, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
            public unsafe bool MoveNext()
            {
                Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                IntPtr intPtr;
                IntPtr* exc = null;
                IntPtr intPtr2 = Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_invoke(Il2Cpp.AutoLoginManager._Start_d__8.NativeMethodInfoPtr_MoveNext_Private_Virtual_Final_New_Boolean_0, Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)exc, out intPtr);
                // The exception check runs before the unbox, so a failed call throws here and
                // never reaches the dereference of a result pointer that may be zero.
                Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(intPtr);
                // The native call returns the bool boxed. il2cpp_object_unbox yields a pointer to
                // its payload, and that payload is read as one byte.
                return *(bool*)(void*)Il2CppInterop.Runtime.IL2CPP.il2cpp_object_unbox(intPtr2);
            }

            /// <summary>
            /// Wraps the generic IEnumerator&lt;object&gt;.Current implementation of the native
            /// enumerator. A zero result becomes null; otherwise the pointer is mapped to a pooled
            /// wrapper.
            /// </summary>
            public unsafe Il2CppSystem.Object GenericCurrent
            {
                [Il2CppInterop.Common.Attributes.CallerCount(14)]
                [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 16476, RefRangeEnd = 16490, XrefRangeStart = 16476, XrefRangeEnd = 16490, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
                get
                {
                    Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                    IntPtr intPtr;
                    IntPtr* exc = null;
                    IntPtr intPtr2 = Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_invoke(Il2Cpp.AutoLoginManager._Start_d__8.NativeMethodInfoPtr_System_Collections_Generic_IEnumerator_System_Object__get_Current_Private_Virtual_Final_New_get_Object_0, Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)exc, out intPtr);
                    Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(intPtr);
                    IntPtr intPtr3 = intPtr2;
                    Il2CppSystem.Object result;
                    if (intPtr2 == (IntPtr)0)
                    {
                        result = null;
                    }
                    else
                    {
                        result = Il2CppInterop.Runtime.Runtime.Il2CppObjectPool.Get<Il2CppSystem.Object>(intPtr3);
                    }
                    return result;
                }
            }

            /// <summary>
            /// Forwards to the native Reset with no arguments. Whatever that method does natively,
            /// including throwing, is passed through unchanged as a managed exception.
            /// </summary>
            [Il2CppInterop.Common.Attributes.CallerCount(0)]
            [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 75160, XrefRangeEnd = 75165, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
            public unsafe void System_Collections_IEnumerator_Reset()
            {
                Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                IntPtr intPtr;
                IntPtr* exc = null;
                Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_invoke(Il2Cpp.AutoLoginManager._Start_d__8.NativeMethodInfoPtr_System_Collections_IEnumerator_Reset_Private_Virtual_Final_New_Void_0, Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)exc, out intPtr);
                Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(intPtr);
            }

            /// <summary>
            /// Wraps the non-generic IEnumerator.Current implementation, which is a separate native
            /// method from GenericCurrent. It applies the same zero-to-null handling and pooled
            /// wrapping.
            /// </summary>
            public unsafe Il2CppSystem.Object Current
            {
                [Il2CppInterop.Common.Attributes.CallerCount(14)]
                [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 16476, RefRangeEnd = 16490, XrefRangeStart = 16476, XrefRangeEnd = 16490, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
                get
                {
                    Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
                    IntPtr intPtr;
                    IntPtr* exc = null;
                    IntPtr intPtr2 = Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_invoke(Il2Cpp.AutoLoginManager._Start_d__8.NativeMethodInfoPtr_System_Collections_IEnumerator_get_Current_Private_Virtual_Final_New_get_Object_0, Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)exc, out intPtr);
                    Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(intPtr);
                    IntPtr intPtr3 = intPtr2;
                    Il2CppSystem.Object result;
                    if (intPtr2 == (IntPtr)0)
                    {
                        result = null;
                    }
                    else
                    {
                        result = Il2CppInterop.Runtime.Runtime.Il2CppObjectPool.Get<Il2CppSystem.Object>(intPtr3);
                    }
                    return result;
                }
            }
        }
    }
}
