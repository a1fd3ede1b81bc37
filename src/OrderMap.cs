namespace AndroidSkinTool
{
    using System.Collections;

    /// <summary>
    /// Key and value pairs kept in the order they were added. Add appends even when the key is
    /// already present, and Get returns the value of the first pair with that key.
    /// </summary>
    public class OrderMap
    {
        private ArrayList mKeys = new ArrayList();
        private ArrayList mValues = new ArrayList();

        public void Add(object key, object value)
        {
            mKeys.Add(key);
            mValues.Add(value);
        }

        /// <summary>
        /// Returns null when no pair has the key.
        /// </summary>
        public object Get(object key)
        {
            int index = mKeys.IndexOf(key);
            return index < 0 ? null : mValues[index];
        }

        /// <summary>
        /// A copy of the keys in the order they were added.
        /// </summary>
        public ArrayList GetKeys()
        {
            return new ArrayList(mKeys);
        }
    }
}
