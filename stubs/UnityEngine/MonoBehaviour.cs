// Stand-in for the Unity engine: script components and coroutines. Lifecycle methods (Awake,
// Start, Update, OnGUI, OnWillRenderObject, OnApplicationQuit) are found by name, private or
// inherited ones too, and called by Engine's frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		static Dictionary<(Type, string), MethodInfo> method_cache = new Dictionary<(Type, string), MethodInfo>();

		// The most derived parameterless method of that name, whatever its access.
		internal static MethodInfo FindMethod(Type type, string name)
		{
			(Type, string) key = (type, name);
			MethodInfo m;
			if (method_cache.TryGetValue(key, out m))
				return m;
			m = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				if (m != null)
					break;
			}
			method_cache[key] = m;
			return m;
		}

		internal bool Has(string name) { return FindMethod(GetType(), name) != null; }

		Dictionary<string, Delegate> calls;

		// Calls a lifecycle method if the script has it; a returned IEnumerator runs as a coroutine.
		// An exception is reported and the frame goes on.
		internal void Call(string name)
		{
			if (calls == null)
				calls = new Dictionary<string, Delegate>();
			Delegate d;
			if (!calls.TryGetValue(name, out d)) {
				MethodInfo m = FindMethod(GetType(), name);
				if (m != null)
					d = m.ReturnType == typeof(IEnumerator) ? m.CreateDelegate<Func<IEnumerator>>(this) : m.ReturnType == typeof(void) ? m.CreateDelegate<Action>(this) : null;
				calls[name] = d;
			}
			if (d == null)
				return;
			try {
				if (d is Action)
					((Action)d)();
				else
					StartCoroutine(((Func<IEnumerator>)d)());
			} catch (Exception e) {
				Engine.Report(GetType().Name + "." + name, e);
			}
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine co = new Coroutine(this, routine);
			Engine.coroutines.Add(co);
			co.Step();
			return co;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = FindMethod(GetType(), methodName);
			IEnumerator r;
			try {
				r = m.CreateDelegate<Func<IEnumerator>>(this)();
			} catch (Exception e) {
				Engine.Report(GetType().Name + "." + methodName, e);
				return null;
			}
			return StartCoroutine(r);
		}

	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// A running routine: a stack of IEnumerators (a yielded IEnumerator runs nested) and what the
	// top one waits for.
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal bool done;
		Stack<IEnumerator> stack = new Stack<IEnumerator>();
		int step_frame;
		float resume_time;
		object wait_for;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}

		// True when it should be stepped now: never twice in one frame, and only once its wait is over.
		internal bool Ready()
		{
			if (done || step_frame == Engine.frameCount)
				return false;
			if (wait_for is WaitForSeconds)
				return Time.time >= resume_time;
			if (wait_for is WWW)
				return ((WWW)wait_for).isDone;
			if (wait_for is Coroutine)
				return ((Coroutine)wait_for).done;
			return true;
		}

		internal void Step()
		{
			step_frame = Engine.frameCount;
			wait_for = null;
			while (!done) {
				IEnumerator top = stack.Peek();
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception e) {
					Engine.Report(owner.GetType().Name + " coroutine", e);
					done = true;
					return;
				}
				if (!more) {
					stack.Pop();
					if (stack.Count == 0)
						done = true;
					continue;
				}
				object cur = top.Current;
				if (cur is IEnumerator) {
					stack.Push((IEnumerator)cur);
					continue;
				}
				wait_for = cur;
				if (cur is WaitForSeconds)
					resume_time = Time.time + ((WaitForSeconds)cur).seconds;
				return;
			}
		}
	}
}
