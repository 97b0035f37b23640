/*
 * Wraps a native IL2CPP class as a managed proxy. The static constructor looks up the native class
 * in Assembly-CSharp.dll and its constructor's method handle by token. The parameterless
 * constructor uses both to allocate a native object and run its constructor, while the pointer
 * constructor only wraps an existing native object.
 */
using System;
using System.Runtime.CompilerServices;
using Il2CppInterop.Common;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Runtime;

namespace Il2Cpp;

public partial class MySkills : Il2CppSystem.Object
{
	private static readonly IntPtr NativeMethodInfoPtr__ctor_Public_Void_0;

	[CallerCount(2087)]
	[CachedScanResults(RefRangeStart = 14, RefRangeEnd = 2101, XrefRangeStart = 14, XrefRangeEnd = 2101, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
	public unsafe MySkills()
		: this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<MySkills>.NativeClassPtr))
	{
		IntPtr intPtr;
		IntPtr* intPtr2 = null;
		// A null argument array is passed because the native constructor takes no parameters.
		IntPtr obj = IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)intPtr2, out intPtr);
		// A native exception comes back through intPtr and is rethrown here as a managed
		// exception.
		global::Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(intPtr);
	}

	public MySkills(IntPtr pointer)
		: base(pointer)
	{
	}

	static MySkills()
	{
		Il2CppClassPointerStore<MySkills>.NativeClassPtr = IL2CPP.GetIl2CppClass("Assembly-CSharp.dll", "", "MySkills");
		// Initializes the native class before the method lookup that depends on its pointer.
		IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<MySkills>.NativeClassPtr);
		NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<MySkills>.NativeClassPtr, 100665145);
	}
}
