/*
 * Declares a single callback that receives any number of untyped arguments.
 */
using UnityEngine;
using JalnoVia.DesignPattern;

namespace JalnoVia.DesignPattern {
    public interface ISubject
    {
        void OnNotify(params object[] data);
    }
}
