// Stand-in for Unity's message calls: Awake/Start/Update... and SendMessage are found by name
// through reflection, private and inherited methods included; an IEnumerator result runs as a coroutine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Messages
	{
		static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

		static MethodInfo[] Find(Type type, string name)
		{
			if (cache.TryGetValue((type, name), out MethodInfo[] found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition
						&& !list.Exists(o => o.GetBaseDefinition() == m.GetBaseDefinition())) list.Add(m);
			return cache[(type, name)] = list.ToArray();
		}

		public static bool Has(object target, string name) { return Find(target.GetType(), name).Length > 0; }

		static MethodInfo Pick(MethodInfo[] methods, object value, bool hasValue)
		{
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (hasValue && ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value))) return m;
				if (!hasValue && ps.Length == 0) return m;
			}
			foreach (MethodInfo m in methods) if (m.GetParameters().Length == 0) return m;
			return methods.Length > 0 ? methods[0] : null;
		}

		/// <summary>Calls the named method on the behaviour; returns the result (coroutines are started).</summary>
		public static object InvokeNamed(MonoBehaviour target, string name, object value, bool hasValue)
		{
			MethodInfo m = Pick(Find(target.GetType(), name), value, hasValue);
			if (m == null) { Debug.LogError("Coroutine or method '" + name + "' couldn't be found on " + target.GetType().Name); return null; }
			return Invoke(target, m, value);
		}

		static object Invoke(object target, MethodInfo m, object value)
		{
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value ?? (m.GetParameters()[0].ParameterType.IsValueType ? Activator.CreateInstance(m.GetParameters()[0].ParameterType) : null) };
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { EngineLoop.ReportException(e.InnerException); return null; }
		}

		/// <summary>An engine message (Awake, Update...): called when the behaviour has it, coroutine when it yields.</summary>
		public static bool Call(Component target, string name, object value = null, bool hasValue = false)
		{
			MethodInfo[] methods = Find(target.GetType(), name);
			if (methods.Length == 0) return false;
			object result = Invoke(target, Pick(methods, value, hasValue), value);
			// Every message that returns an IEnumerator runs as a coroutine here, Update included,
			// while Unity reports an error for an Update coroutine.
			if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
			return true;
		}

		public static void Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			bool received = false;
			if (go.activeInHierarchy)
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour && !c.destroyed) received |= Call(c, name, value, hasValue);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver!");
		}
	}
}
