/*
 * Static helpers for Unity GameObjects. They toggle activity while notifying an InteractionBase
 * found among the children, search descendants by name depth-first, and create child objects named
 * after a component type. AddChild<T> relies on GetTypeName<T> for the name and on AddChild for
 * the parent and layer setup.
 */
using System;
using UnityEngine;
using JalnoVia.AssetEnginePlus;
using JalnoVia.Interaction;

public class ObjectCommon
{
    public static void SetObjectActive(GameObject go, bool active)
    {
        // Only a real change of state does anything. Activation calls OnActive after
        // SetActive(true), and deactivation calls OnDeactive before SetActive(false).
        // GetComponentInChildren skips inactive objects by default, so in both branches the lookup
        // runs while the object is active.
        if (active)
        {
            if (!go.activeSelf)
            {
                go.SetActive(true);
                InteractionBase componentInChildren = go.GetComponentInChildren<InteractionBase>();
                if (componentInChildren != null)
                {
                    componentInChildren.OnActive();
                }
            }
        }
        else if (go.activeSelf)
        {
            InteractionBase componentInChildren2 = go.GetComponentInChildren<InteractionBase>();
            if (componentInChildren2 != null)
            {
                componentInChildren2.OnDeactive();
            }
            go.SetActive(false);
        }
    }

    public static GameObject GetChild(GameObject go, string childname)
    {
        // The search is depth-first: each child's whole subtree is searched before its next
        // sibling, and the first match in that order wins. go itself is never compared, and null
        // means no match.
        foreach (object obj in go.transform)
        {
            Transform transform = (Transform)obj;
            if (transform.gameObject.name.CompareTo(childname) == 0)
            {
                return transform.gameObject;
            }
            GameObject child = ObjectCommon.GetChild(transform.gameObject, childname);
            if (child != null)
            {
                return child;
            }
        }
        return null;
    }

    /// <summary>
    /// Runs the same search as GetChild but returns the Transform.
    /// </summary>
    public static Transform GetChildTransform(GameObject go, string childname)
    {
        foreach (object obj in go.transform)
        {
            Transform transform = (Transform)obj;
            if (transform.gameObject.name.CompareTo(childname) == 0)
            {
                return transform;
            }
            Transform childTransform = ObjectCommon.GetChildTransform(transform.gameObject, childname);
            if (childTransform != null)
            {
                return childTransform;
            }
        }
        return null;
    }

    /// <summary>
    /// This only looks up and adds nothing: it returns the found child's existing T, or null when
    /// the child or the component is missing.
    /// </summary>
    public static T AddChildComponent<T>(GameObject go, string childname) where T : Component
    {
        GameObject child = ObjectCommon.GetChild(go, childname);
        if (child == null)
        {
            return default(T);
        }
        return child.GetComponent<T>();
    }

    public static GameObject GetParent(GameObject go)
    {
        if (go.transform.parent != null)
        {
            return go.transform.parent.gameObject;
        }
        return null;
    }

    /// <summary>
    /// Class types return their plain Name. For other types, the text up to the last '+' is
    /// dropped, so "Outer+Inner" becomes "Inner".
    /// </summary>
    public static string GetTypeName<T>()
    {
        string name = typeof(T).Name;
        if (typeof(T).IsClass)
        {
            return name;
        }
        if (typeof(T).IsSubclassOf(typeof(Usecase)))
        {
            return name;
        }
        int num = name.LastIndexOf("+");
        if (num == -1)
        {
            return name;
        }
        return name.Substring(num + 1, name.Length - 1 - num);
    }

    public static GameObject AddChild(GameObject parent, bool undo = false)
    {
        // With a null parent the new object stays at the scene root on the default layer;
        // otherwise it takes the parent's layer.
        GameObject gameObject = new GameObject();
        if (parent != null)
        {
            if (parent.transform != null)
            {
                gameObject.transform.parent = parent.transform;
            }
            gameObject.layer = parent.layer;
        }
        return gameObject;
    }

    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject gameObject = ObjectCommon.AddChild(parent, false);
        string typeName = ObjectCommon.GetTypeName<T>();
        // A leading "U" is dropped except where the name starts with "UI": "UButton" gives
        // "Button", while "UIPanel" stays as it is.
        gameObject.name = ((typeName.StartsWith("U") && !typeName.StartsWith("UI")) ? typeName.Substring(1) : typeName);
        return gameObject.AddComponent<T>();
    }
}
