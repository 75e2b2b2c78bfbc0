// Stand-in for the Unity engine: the base of every engine object. A destroyed object compares
// equal to null, as in Unity.
using System;

namespace UnityEngine
{
	public class Object
	{
		string _name = "";
		internal bool destroyed;

		public virtual string name { get { return _name; } set { _name = value; } }

		internal virtual bool IsGone { get { return destroyed; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.IsGone; }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && IsGone); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original)
		{
			if (original is GameObject)
				return ((GameObject)original).Clone(null, null);
			if (original is Component) {
				Component cp = (Component)original;
				GameObject g = cp.gameObject.Clone(null, null);
				return g.components[cp.gameObject.components.IndexOf(cp)];
			}
			return original.CloneAsset();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			if (original is GameObject)
				return ((GameObject)original).Clone(position, rotation);
			if (original is Component) {
				Component cp = (Component)original;
				GameObject g = cp.gameObject.Clone(position, rotation);
				return g.components[cp.gameObject.components.IndexOf(cp)];
			}
			return original.CloneAsset();
		}

		internal virtual Object CloneAsset()
		{
			Object o = (Object)MemberwiseClone();
			o.name = name + "(Clone)";
			return o;
		}

		// The object goes at the end of the frame; until then it still answers as alive.
		public static void Destroy(Object obj)
		{
			if (IsNull(obj))
				return;
			Engine.MarkDestroy(obj);
		}

		public static void DestroyObject(Object obj) { Destroy(obj); }
	}
}
