/*
 * Unity PropertyAttribute for int fields holding a minimum, maximum, step and default; the
 * constructor stores all four as given, without checking their order.
 */
using System;
using UnityEngine;

namespace PeldeLia.VCaptcha
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class RangeExAttribute : PropertyAttribute
    {
        public readonly int min, max, step, def;

        public RangeExAttribute(int min, int max, int step, int def)
        {
            this.min = min;
            this.max = max;
            this.step = step;
            this.def = def;
        }
    }
}
