/*
 * Forwards listener registration and notification calls on UiManager into the IL2CPP runtime. The
 * methods come in Add, Remove and Call groups for each update channel, and each channel has one
 * payload type: PhucLoiDataPB, BattlePassPB, PBIntInt or PBIntLong. Every method takes the same
 * path. It checks that this wrapper still refers to a native object, puts the native pointer of
 * its single argument in a one-slot stack buffer, runs the matching native method through
 * il2cpp_runtime_invoke, and rethrows any native exception as a managed one. No managed state is
 * kept here, so listener storage and dispatch happen entirely in the native methods being invoked.
 */
using System;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using UnityEngine;
using UnityEngine.Events;

namespace Il2Cpp;

public partial class UiManager : MonoBehaviour
{
    /// <summary>
    /// Detaches a UnityAction&lt;PhucLoiDataPB&gt; by invoking the native method. No matching is
    /// done here, so whether the passed delegate is found and removed is decided natively.
    /// </summary>
    [CallerCount(1)]
    [CachedScanResults(RefRangeStart = 94600, RefRangeEnd = 94601, XrefRangeStart = 94590, XrefRangeEnd = 94600, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void RemoveHandleUpdateGoiHoTro(UnityAction<Il2CppDataResponsePB.PhucLoiDataPB> unityAction)
    {
        // The returned pointer is discarded because the call is made only for its check. It throws
        // if this wrapper holds no native object, which stops the method before stack space is
        // used or the runtime is entered.
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        // il2cpp_runtime_invoke takes its arguments as an array of pointers with one slot per
        // parameter, so one slot fits the single parameter. The memory is on the stack and stays
        // valid until this method returns, which is after the synchronous invoke has finished.
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(unityAction)
        };
        // A reference-type argument is passed as its object pointer, not boxed. A null delegate
        // becomes a zero pointer from Il2CppObjectBaseToPtr and is forwarded unchanged. If the
        // native code throws, exception receives a non-zero pointer.
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_RemoveHandleUpdateGoiHoTro_Public_Void_UnityAction_1_PhucLoiDataPB_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        // Wraps a native exception in a managed Il2CppException and throws it. Without this step,
        // a failure inside the native method would be silently lost and the call would look
        // successful.
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// Sends a PhucLoiDataPB payload to the native method. The payload type matches the GoiHoTro
    /// removal method, but which listeners receive the payload, if any, is decided natively.
    /// </summary>
    [CallerCount(1)]
    [CachedScanResults(RefRangeStart = 94601, RefRangeEnd = 94602, XrefRangeStart = 94601, XrefRangeEnd = 94601, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void CallUpdateGoiHoTro(Il2CppDataResponsePB.PhucLoiDataPB pBListIntInt)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        // A null payload is not rejected here. It reaches the native method as a zero pointer, and
        // any resulting failure comes back through exception.
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(pBListIntInt)
        };
        // Any exception raised during the native call, including one from code that call runs, is
        // reported through exception and rethrown on the next line.
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_CallUpdateGoiHoTro_Public_Void_PhucLoiDataPB_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// Registers a UnityAction&lt;PhucLoiDataPB&gt; on the KmTuan channel. Detaching uses a
    /// separate native call, so a caller that wants to remove this listener later should keep the
    /// reference it passed here.
    /// </summary>
    [CallerCount(2)]
    [CachedScanResults(RefRangeStart = 94612, RefRangeEnd = 94614, XrefRangeStart = 94602, XrefRangeEnd = 94612, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void AddHandleUpdateKmTuan(UnityAction<Il2CppDataResponsePB.PhucLoiDataPB> unityAction)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(unityAction)
        };
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_AddHandleUpdateKmTuan_Public_Void_UnityAction_1_PhucLoiDataPB_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// Detaching on the KmTuan channel works the same way as the other Remove methods. The
    /// delegate's native pointer is handed over and the native side decides what is removed.
    /// </summary>
    [CallerCount(2)]
    [CachedScanResults(RefRangeStart = 94624, RefRangeEnd = 94626, XrefRangeStart = 94614, XrefRangeEnd = 94624, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void RemoveHandleUpdateKmTuan(UnityAction<Il2CppDataResponsePB.PhucLoiDataPB> unityAction)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(unityAction)
        };
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_RemoveHandleUpdateKmTuan_Public_Void_UnityAction_1_PhucLoiDataPB_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// Notifies the KmTuan channel with a PhucLoiDataPB. Listeners added through
    /// AddHandleUpdateKmTuan share this payload type.
    /// </summary>
    [CallerCount(1)]
    [CachedScanResults(RefRangeStart = 94626, RefRangeEnd = 94627, XrefRangeStart = 94626, XrefRangeEnd = 94626, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void CallUpdateKmTuan(Il2CppDataResponsePB.PhucLoiDataPB pBListIntInt)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(pBListIntInt)
        };
        // Each method invokes through its own method-info pointer. Pairing a method with another
        // method's pointer would run a different native method with an argument it may not expect.
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_CallUpdateKmTuan_Public_Void_PhucLoiDataPB_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// Registers a PhucLoiDataPB listener for the GoiNangDong channel. The wrapper accepts any
    /// delegate of that type, including null, and leaves validation to the native method.
    /// </summary>
    [CallerCount(1)]
    [CachedScanResults(RefRangeStart = 94637, RefRangeEnd = 94638, XrefRangeStart = 94627, XrefRangeEnd = 94637, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void AddHandleUpdateGoiNangDong(UnityAction<Il2CppDataResponsePB.PhucLoiDataPB> unityAction)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(unityAction)
        };
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_AddHandleUpdateGoiNangDong_Public_Void_UnityAction_1_PhucLoiDataPB_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// Removes a GoiNangDong listener. It mirrors AddHandleUpdateGoiNangDong and uses the same
    /// delegate type, so the same instance can be passed to both.
    /// </summary>
    [CallerCount(1)]
    [CachedScanResults(RefRangeStart = 94648, RefRangeEnd = 94649, XrefRangeStart = 94638, XrefRangeEnd = 94648, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void RemoveHandleUpdateGoiNangDong(UnityAction<Il2CppDataResponsePB.PhucLoiDataPB> unityAction)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(unityAction)
        };
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_RemoveHandleUpdateGoiNangDong_Public_Void_UnityAction_1_PhucLoiDataPB_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// Sends a PhucLoiDataPB update on the GoiNangDong channel. The call is synchronous, so any
    /// native work it triggers has finished by the time this method returns.
    /// </summary>
    [CallerCount(1)]
    [CachedScanResults(RefRangeStart = 94649, RefRangeEnd = 94650, XrefRangeStart = 94649, XrefRangeEnd = 94649, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void CallUpdateGoiNangDong(Il2CppDataResponsePB.PhucLoiDataPB pBListIntInt)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(pBListIntInt)
        };
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_CallUpdateGoiNangDong_Public_Void_PhucLoiDataPB_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// This channel's listeners take a BattlePassPB instead of a PhucLoiDataPB. The parameter type
    /// means a handler written for the other channels will not compile here.
    /// </summary>
    [CallerCount(1)]
    [CachedScanResults(RefRangeStart = 94660, RefRangeEnd = 94661, XrefRangeStart = 94650, XrefRangeEnd = 94660, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void AddHandleUpdateGoiGoiNapTet(UnityAction<Il2CppDataResponsePB.BattlePassPB> unityAction)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(unityAction)
        };
        // The method-info pointer used here is the one for the BattlePassPB overload, so it
        // matches the delegate type in this wrapper's signature.
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_AddHandleUpdateGoiGoiNapTet_Public_Void_UnityAction_1_BattlePassPB_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// Removes a BattlePassPB listener through the native method. Like the Add method, it forwards
    /// the delegate pointer as given.
    /// </summary>
    [CallerCount(1)]
    [CachedScanResults(RefRangeStart = 94671, RefRangeEnd = 94672, XrefRangeStart = 94661, XrefRangeEnd = 94671, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void RemoveHandleUpdateGoiGoiNapTet(UnityAction<Il2CppDataResponsePB.BattlePassPB> unityAction)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(unityAction)
        };
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_RemoveHandleUpdateGoiGoiNapTet_Public_Void_UnityAction_1_BattlePassPB_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// Delivers a BattlePassPB to the native method. It uses the same payload type as the
    /// GoiGoiNapTet Add and Remove methods, even though its name has one "Goi" fewer.
    /// </summary>
    [CallerCount(1)]
    [CachedScanResults(RefRangeStart = 94672, RefRangeEnd = 94673, XrefRangeStart = 94672, XrefRangeEnd = 94672, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void CallUpdateGoiNapTet(Il2CppDataResponsePB.BattlePassPB pBListIntInt)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(pBListIntInt)
        };
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_CallUpdateGoiNapTet_Public_Void_BattlePassPB_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// Registers a listener that receives a PBIntInt. This is the only shown channel that uses that
    /// payload type.
    /// </summary>
    [CallerCount(1)]
    [CachedScanResults(RefRangeStart = 94683, RefRangeEnd = 94684, XrefRangeStart = 94673, XrefRangeEnd = 94683, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void AddHandleUpdateGoiHoanTra(UnityAction<Il2CppDataResponsePB.PBIntInt> unityAction)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(unityAction)
        };
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_AddHandleUpdateGoiHoanTra_Public_Void_UnityAction_1_PBIntInt_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// Removes a PBIntInt listener. The argument is marshalled the same way as in every other
    /// method here.
    /// </summary>
    [CallerCount(1)]
    [CachedScanResults(RefRangeStart = 94694, RefRangeEnd = 94695, XrefRangeStart = 94684, XrefRangeEnd = 94694, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void RemoveHandleUpdateGoiHoanTra(UnityAction<Il2CppDataResponsePB.PBIntInt> unityAction)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(unityAction)
        };
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_RemoveHandleUpdateGoiHoanTra_Public_Void_UnityAction_1_PBIntInt_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// Sends a PBIntInt to the native method for the GoiHoanTra channel. Despite its name, the
    /// parameter pBListIntInt holds a single PBIntInt.
    /// </summary>
    [CallerCount(1)]
    [CachedScanResults(RefRangeStart = 94695, RefRangeEnd = 94696, XrefRangeStart = 94695, XrefRangeEnd = 94695, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void CallUpdateGoiHoanTra(Il2CppDataResponsePB.PBIntInt pBListIntInt)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(pBListIntInt)
        };
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_CallUpdateGoiHoanTra_Public_Void_PBIntInt_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// Registers a PhucLoiDataPB listener for the InfoNapLevel channel. The Add and Remove methods
    /// for this channel each carry a CallerCount of 2.
    /// </summary>
    [CallerCount(2)]
    [CachedScanResults(RefRangeStart = 94706, RefRangeEnd = 94708, XrefRangeStart = 94696, XrefRangeEnd = 94706, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void AddHandleUpdateInfoNapLevel(UnityAction<Il2CppDataResponsePB.PhucLoiDataPB> unityAction)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(unityAction)
        };
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_AddHandleUpdateInfoNapLevel_Public_Void_UnityAction_1_PhucLoiDataPB_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// Removes an InfoNapLevel listener, with the same marshalling and exception handling as the
    /// Add method.
    /// </summary>
    [CallerCount(2)]
    [CachedScanResults(RefRangeStart = 94718, RefRangeEnd = 94720, XrefRangeStart = 94708, XrefRangeEnd = 94718, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void RemoveHandleUpdateInfoNapLevel(UnityAction<Il2CppDataResponsePB.PhucLoiDataPB> unityAction)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(unityAction)
        };
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_RemoveHandleUpdateInfoNapLevel_Public_Void_UnityAction_1_PhucLoiDataPB_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// Notifies the InfoNapLevel channel. This is the only shown method whose parameter is named
    /// pb, and it is handled the same way as the others.
    /// </summary>
    [CallerCount(1)]
    [CachedScanResults(RefRangeStart = 94720, RefRangeEnd = 94721, XrefRangeStart = 94720, XrefRangeEnd = 94720, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void CallUpdateInfoNapLevel(Il2CppDataResponsePB.PhucLoiDataPB pb)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(pb)
        };
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_CallUpdateInfoNapLevel_Public_Void_PhucLoiDataPB_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// Registers a listener for PBIntLong payloads. The type pairs an int with a long, unlike the
    /// PBIntInt channel.
    /// </summary>
    [CallerCount(1)]
    [CachedScanResults(RefRangeStart = 94731, RefRangeEnd = 94732, XrefRangeStart = 94721, XrefRangeEnd = 94731, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void AddHandleUpdateChucvugiatoc(UnityAction<Il2CppDataResponsePB.PBIntLong> unityAction)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(unityAction)
        };
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_AddHandleUpdateChucvugiatoc_Public_Void_UnityAction_1_PBIntLong_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// Removes a PBIntLong listener through the native method.
    /// </summary>
    [CallerCount(1)]
    [CachedScanResults(RefRangeStart = 94742, RefRangeEnd = 94743, XrefRangeStart = 94732, XrefRangeEnd = 94742, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void RemoveHandleUpdateChucvugiatoc(UnityAction<Il2CppDataResponsePB.PBIntLong> unityAction)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(unityAction)
        };
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_RemoveHandleUpdateChucvugiatoc_Public_Void_UnityAction_1_PBIntLong_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
    /// <summary>
    /// Delivers a PBIntLong to the Chucvugiatoc channel. As in the other Call methods, the native
    /// method returns void, so nothing is passed back except a possible exception.
    /// </summary>
    [CallerCount(1)]
    [CachedScanResults(RefRangeStart = 94743, RefRangeEnd = 94744, XrefRangeStart = 94743, XrefRangeEnd = 94743, MetadataInitTokenRva = 0L, MetadataInitFlagRva = 0L)]
    public unsafe void CallUpdateChucvugiatoc(Il2CppDataResponsePB.PBIntLong pBListIntInt)
    {
        IL2CPP.Il2CppObjectBaseToPtrNotNull(this);
        var ptr = stackalloc IntPtr[1]
        {
            IL2CPP.Il2CppObjectBaseToPtr(pBListIntInt)
        };
        var intPtr = IL2CPP.il2cpp_runtime_invoke((NativeMethodInfoPtr_CallUpdateChucvugiatoc_Public_Void_PBIntLong_0), IL2CPP.Il2CppObjectBaseToPtrNotNull(this), (void**)ptr, out var exception);
        Il2CppException.RaiseExceptionIfNecessary(exception);
        return;
    }
}
