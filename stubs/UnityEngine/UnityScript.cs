// Stand-in for Unity's UnityScript runtime (Unity cannot run here): the members that the game's scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang
{
    public class Array
    {
        private readonly List<object> items = new List<object>();

        public int length => items.Count;

        /// <summary>
        /// Read-only here; UnityScript's Array also allows setting by index.
        /// </summary>
        public object this[int index] => items[index];

        public void Push(object value) => items.Add(value);

        public void RemoveAt(int index) => items.RemoveAt(index);

        public object Shift()
        {
            object first = items[0];
            items.RemoveAt(0);
            return first;
        }
    }
}
