// Stand-in for the UnityScript runtime that Unity ships (UnityScript.Lang.Array): a list of objects with an index.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        private readonly List<object> items = new List<object>();

        public object this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public int length
        {
            get { return items.Count; }
        }

        public void Add(object value)
        {
            items.Add(value);
        }

        public void Clear()
        {
            items.Clear();
        }
    }
}
