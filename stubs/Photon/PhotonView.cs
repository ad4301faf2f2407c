// Stand-in for PUN classic's PhotonView, offline: this client owns every view, and an RPC runs
// at once on the scripts of the view's GameObject.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class PhotonView : MonoBehaviour
{
    // Offline, every view belongs to this client.
    public bool isMine
    {
        get { return true; }
    }

    // Runs the [PunRPC] method called methodName on each script of this GameObject whose
    // parameters match the arguments (private methods too). Nothing runs when no script has such a
    // method: an error is logged instead.
    public void RPC(string methodName, PhotonTargets target, params object[] parameters)
    {
        if (parameters == null)
            parameters = new object[0];

        var calls = new List<KeyValuePair<MonoBehaviour, MethodInfo>>();
        bool named = false;
        foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
        {
            if (script == null)
                continue;
            bool hasName;
            MethodInfo method = FindRpc(script.GetType(), methodName, parameters, out hasName);
            named |= hasName;
            if (method != null)
                calls.Add(new KeyValuePair<MonoBehaviour, MethodInfo>(script, method));
        }

        if (calls.Count == 0)
        {
            if (named)
                Debug.LogError("PhotonView on \"" + gameObject.name + "\" has no [PunRPC] method \"" + methodName
                    + "\" that takes " + parameters.Length + " argument(s): " + TypeList(parameters));
            else
                Debug.LogError("PhotonView on \"" + gameObject.name + "\" has no method \"" + methodName
                    + "\" marked with the [PunRPC] attribute. Args: " + TypeList(parameters));
            return;
        }

        foreach (var call in calls)
        {
            try
            {
                call.Value.Invoke(call.Key, parameters);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }

    // The first [PunRPC] method named name in type or its base classes that accepts the arguments.
    static MethodInfo FindRpc(Type type, string name, object[] args, out bool hasName)
    {
        hasName = false;
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
        {
            foreach (MethodInfo m in t.GetMethods(flags))
            {
                if (m.Name != name || !m.IsDefined(typeof(PunRPC), true))
                    continue;
                hasName = true;
                if (Accepts(m.GetParameters(), args))
                    return m;
            }
        }
        return null;
    }

    static bool Accepts(ParameterInfo[] ps, object[] args)
    {
        if (ps.Length != args.Length)
            return false;
        for (int i = 0; i < ps.Length; i++)
        {
            Type p = ps[i].ParameterType;
            if (args[i] == null)
            {
                if (p.IsValueType && Nullable.GetUnderlyingType(p) == null)
                    return false;
            }
            else if (!p.IsInstanceOfType(args[i]))
            {
                return false;
            }
        }
        return true;
    }

    static string TypeList(object[] args)
    {
        var names = new string[args.Length];
        for (int i = 0; i < args.Length; i++)
            names[i] = args[i] == null ? "null" : args[i].GetType().Name;
        return "(" + string.Join(", ", names) + ")";
    }
}
