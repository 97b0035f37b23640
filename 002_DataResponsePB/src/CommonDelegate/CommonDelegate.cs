/*
 * Declares shared void callback signatures taking nothing, an id, text, ints, a GameObject, a
 * plain object or an x-y pair; UnityEngine is imported only for the GameObject parameters.
 */
using UnityEngine;

namespace CommonDelegate {
public delegate void VoidDelegate();

public delegate void LongDelegate(long id);

public delegate void StringDelegate(string text);

public delegate void IntAndStringDelegate(int param, string owner);

public delegate void IntDelegate(int param);

public delegate void StringPairDelegate(string str, string str1);

public delegate void ObjDelegate(GameObject obj);

public delegate void UITweenItemDelegate(GameObject go, bool isOpen);

public delegate void SystemObjDelegate(object obj);

public delegate void JumpPosDelegate(int x, int y);

}
