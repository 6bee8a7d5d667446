// Stand-in for UnityScript's dynamic array (UnityScript.Lang.Array), written from what StartMenu calls:
// Push, and reading and writing an item by index.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public int Push(object value)
		{
			items.Add(value);
			return items.Count;
		}

		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
	}
}
