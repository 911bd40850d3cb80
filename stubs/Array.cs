// Stand-in for the Unity 4 engine's script runtime (no engine): the dynamic array of UnityScript.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly ArrayList items = new ArrayList();
		public Array() { }
		public Array(params object[] values) { items.AddRange(values); }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
		public int length { get { return items.Count; } }
		public void Add(object value) { items.Add(value); }
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}
}
