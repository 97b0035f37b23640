/*
 * Checks that constructing a WebCompletionSource gives a nonzero native object whose class matches
 * the class pointer registered for that type.
 */
using Il2CppInterop.Runtime;
using Il2CppSystem.Net;
using Xunit;

// Part 001: the generated wrapper constructs its native object through the interop stand-in.
public class Il2CppSystemNetTests
{
    [Fact]
    public void WebCompletionSourceConstructsItsNativeObject()
    {
        var source = new WebCompletionSource();

        Assert.NotEqual(0, source.Pointer);
        Assert.NotEqual(0, Il2CppClassPointerStore<WebCompletionSource>.NativeClassPtr);
        Assert.Equal(Il2CppClassPointerStore<WebCompletionSource>.NativeClassPtr, IL2CPP.il2cpp_object_get_class(source.Pointer));
        // A second construction must yield a different native object, not a shared one.
        Assert.NotEqual(source.Pointer, new WebCompletionSource().Pointer);
    }
}
