/*
 * Allocates and constructs a native IL2CPP WebCompletionSource object, with class and constructor
 * pointers resolved once in the static constructor.
 */
using System;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace Il2CppSystem.Net
{
	// System.Net.WebCompletionSource
	public class WebCompletionSource : WebCompletionSource<Object>
	{
		/// <summary>
		/// Wraps an existing native object pointer without running the native constructor.
		/// </summary>
		public WebCompletionSource(nint pointer) : base(pointer) { }
		
		private static readonly nint NativeMethodInfoPtr__ctor_Public_Void_0;
		[Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 518606, RefRangeEnd = 518610, XrefRangeStart = 518603, XrefRangeEnd = 518606, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
		[Il2CppInterop.Common.Attributes.CallerCount(4)]
		public unsafe WebCompletionSource() : this(IL2CPP.il2cpp_object_new(Il2CppClassPointerStore<WebCompletionSource>.NativeClassPtr))
		{
			// The native constructor takes no arguments, so a null argument array is passed.
			void** args = null;
			nint exception;
			IL2CPP.il2cpp_runtime_invoke(NativeMethodInfoPtr__ctor_Public_Void_0, IL2CPP.Il2CppObjectBaseToPtrNotNull(this), args, out exception);
			// Rethrows any exception reported by the native invoke as a managed exception.
			Il2CppException.RaiseExceptionIfNecessary(exception);
		}
		
		static WebCompletionSource()
		{
			Il2CppClassPointerStore<WebCompletionSource>.NativeClassPtr = IL2CPP.GetIl2CppClass("System.dll", "System.Net", "WebCompletionSource");
			// Initializes the native class before its constructor is looked up by metadata token.
			IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<WebCompletionSource>.NativeClassPtr);
			NativeMethodInfoPtr__ctor_Public_Void_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<WebCompletionSource>.NativeClassPtr, 100667831);
		}
	}
}
