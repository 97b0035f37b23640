// Stand-in for the Unity packages the game calls beside the engine core: Collections (NativeArray),
// Jobs (IJobParallelFor, run at once on the calling thread), Burst (the attribute only),
// Mathematics (float2, float3, math) and the 2D render pipeline (Light2D, SortingGroup).
using System;

namespace Unity.Collections
{
    public enum Allocator { Invalid, None, Temp, TempJob, Persistent }

    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Parameter)]
    public sealed class ReadOnlyAttribute : Attribute { }

    /// <summary>A fixed-length array whose copies share the same elements, as Unity's does.</summary>
    public struct NativeArray<T> : IDisposable where T : struct
    {
        T[] _items;
        public NativeArray(int length, Allocator allocator) { _items = new T[length]; }
        public bool IsCreated => _items != null;
        public int Length => _items?.Length ?? 0;
        public T this[int index] { get => _items[index]; set => _items[index] = value; }
        public void Dispose() { _items = null; }
    }
}

namespace Unity.Jobs
{
    public interface IJobParallelFor { void Execute(int index); }

    public struct JobHandle
    {
        public void Complete() { }
    }

    public static class IJobParallelForExtensions
    {
        /// <summary>Runs Execute for every index at once; the returned handle is already complete.</summary>
        public static JobHandle Schedule<T>(this T jobData, int arrayLength, int innerloopBatchCount, JobHandle dependsOn = default) where T : struct, IJobParallelFor
        {
            for (int i = 0; i < arrayLength; i++) jobData.Execute(i);
            return default;
        }
    }
}

namespace Unity.Burst
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Assembly)]
    public sealed class BurstCompileAttribute : Attribute { }
}

namespace Unity.Mathematics
{
    public struct float2
    {
        public float x, y;
        public float2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct float3
    {
        public float x, y, z;
        public float3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public static class math
    {
        public static float atan2(float y, float x) => MathF.Atan2(y, x);
    }
}

namespace UnityEngine.Rendering
{
    /// <summary>Sorts a group of renderers together.</summary>
    public class SortingGroup : Behaviour
    {
        public int sortingOrder { get; set; }
    }
}

namespace UnityEngine.Rendering.Universal
{
    /// <summary>A 2D light of the Universal Render Pipeline; nothing is lit.</summary>
    public class Light2D : Behaviour
    {
    }
}
