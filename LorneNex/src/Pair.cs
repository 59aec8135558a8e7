namespace LorneNex
{
    /// <summary>A key with the value that lists show for it.</summary>
    public class Pair<K, V>
    {
        public K Key { get; set; }

        public V Value { get; set; }

        public Pair(K key, V value)
        {
            Key = key;
            Value = value;
        }

        public override string ToString()
        {
            return Value == null ? "" : Value.ToString();
        }
    }
}
