/*
 * Wraps the native CodeCheck class. Its static constructor resolves the class and caches two
 * method handles by metadata token. `IsDeTuCastableNhanThuat` passes a SkillProperties object to
 * the native static method and returns that method's boolean result. The two constructors work the
 * same way as in other wrappers: one allocates and constructs a native object, the other wraps an
 * existing pointer.
 */
using System;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;
using UnityEngine;

namespace Il2Cpp;

public class CodeCheck : Il2CppSystem.Object
{
	private static readonly nint NativeMethodInfoPtr_IsDeTuCastableNhanThuat_Public_Static_Boolean_SkillProperties_0;

	private static readonly nint NativeMethodInfoPtr__ctor_Public_Void_0;

	static CodeCheck()
	{
		Il2CppClassPointerStore<CodeCheck>.NativeClassPtr = IL2CPP.GetIl2CppClass("Assembly-CSharp.dll", "", "CodeCheck");
		IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<CodeCheck>.NativeClassPtr);
		NativeMethodInfoPtr_IsDeTuCastableNhanThuat_Public_Static_Boolean_SkillProperties_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<CodeCheck>.NativeClassPtr, 100668098);
		NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<CodeCheck>.NativeClassPtr, 100668099);
	}

	public static unsafe bool IsDeTuCastableNhanThuat(SkillProperties skill)
	{
		// A one-slot argument array on the stack holds the native pointer of `skill`.
		nint* arguments = stackalloc nint[1];
		*arguments = IL2CPP.Il2CppObjectBaseToPtr(skill);
		nint exception;
		// The instance pointer is 0 because the method is static.
		nint result = IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr_IsDeTuCastableNhanThuat_Public_Static_Boolean_SkillProperties_0, 0, (void**)arguments, out exception);
		Il2CppException.RaiseExceptionIfNecessary(exception);
		// The result comes back as a boxed object, so it is unboxed before the bool is read.
		return *(bool*)IL2CPP.il2cpp_object_unbox(result);
	}

	/// <summary>
	/// Allocates the native object, then invokes the cached native constructor on it.
	/// </summary>
	public unsafe CodeCheck()
		: this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<CodeCheck>.NativeClassPtr))
	{
		nint exception;
		IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out exception);
		Il2CppException.RaiseExceptionIfNecessary(exception);
	}

	public CodeCheck(nint pointer)
		: base(pointer)
	{
	}
}
