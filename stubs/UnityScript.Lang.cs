// Small working replacement for UnityScript's dynamic Array (UnityScript.Lang.Array), with the
// members the scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array : IEnumerable
    {
        readonly List<object> items = new List<object>();
        public int length => items.Count;
        public object this[int index] { get => items[index]; set => items[index] = value; }
        public void Push(object value) => items.Add(value);
        public void RemoveAt(int index) => items.RemoveAt(index);
        public void Clear() => items.Clear();
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }
}
