/*
 * Exposes a native IL2CPP BundleUrlResponse object to managed code, with an int `version` and a
 * string `link` read and written directly in the object's native memory. The static constructor
 * resolves the native class, runs its class initialisation and caches the field and constructor
 * handles, and every other member relies on those handles. The parameterless constructor allocates
 * a native object and then runs the native constructor on it. The pointer constructor only wraps
 * an object that already exists. Each property access recomputes the field address from the
 * object's base address and the field's offset.
 */
using System;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;
using UnityEngine;

namespace Il2Cpp;

public class BundleUrlResponse : Il2CppSystem.Object
{
	/// <summary>
	/// Native field handle; its offset tells where the int sits inside the object.
	/// </summary>
	private static readonly nint NativeFieldInfoPtr_version;

	private static readonly nint NativeFieldInfoPtr_link;

	private static readonly nint NativeMethodInfoPtr__ctor_Public_Void_0;

	static BundleUrlResponse()
	{
		// Resolved first because every later lookup takes this class pointer.
		Il2CppClassPointerStore<BundleUrlResponse>.NativeClassPtr = IL2CPP.GetIl2CppClass("Assembly-CSharp.dll", "", "BundleUrlResponse");
		IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<BundleUrlResponse>.NativeClassPtr);
		NativeFieldInfoPtr_version = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<BundleUrlResponse>.NativeClassPtr, "version");
		NativeFieldInfoPtr_link = IL2CPP.GetIl2CppField(Il2CppClassPointerStore<BundleUrlResponse>.NativeClassPtr, "link");
		// The constructor is looked up by its metadata token, not by name.
		NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<BundleUrlResponse>.NativeClassPtr, 100668089);
	}

	public unsafe BundleUrlResponse()
		: this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<BundleUrlResponse>.NativeClassPtr))
	{
		nint exception;
		// No arguments are passed, so the argument pointer is null.
		IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), null, out exception);
		// A non-zero exception pointer is rethrown here as a managed exception.
		Il2CppException.RaiseExceptionIfNecessary(exception);
	}

	/// <summary>
	/// Wraps an existing native object without running its constructor.
	/// </summary>
	public BundleUrlResponse(nint pointer)
		: base(pointer)
	{
	}

	public unsafe int version
	{
		get
		{
			// If the offset were 16, the int would be read 16 bytes past the object's start.
			nint address = (nint)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_version));
			return *(int*)address;
		}
		set
		{
			*(int*)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_version)) = value;
		}
	}

	public unsafe string link
	{
		get
		{
			nint address = (nint)((byte*)IL2CPP.Il2CppObjectBaseToPtrNotNull(this) + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_link));
			// The field holds a native string pointer, which is converted to a managed string.
			return IL2CPP.Il2CppStringToManaged(*(nint*)address);
		}
		set
		{
			nint obj = IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
			// A write barrier is used because a reference is stored inside a garbage-collected
			// object, so the collector must be told about it.
			IL2CPP.il2cpp_gc_wbarrier_set_field(obj, (nint)((byte*)obj + (int)IL2CPP.il2cpp_field_get_offset(NativeFieldInfoPtr_link)), IL2CPP.ManagedStringToIl2Cpp(value));
		}
	}
}
