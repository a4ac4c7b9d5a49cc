using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace TalvoVik.Classes.AutoText
{
    /// <summary>
    /// A rolling buffer of recent keystrokes; it keeps only the last 32 characters.
    /// </summary>
    public class AutoTextTypedKeys
    {
        private const int _maxKeysInQueue = 32;

        [JsonProperty]
        private Queue<char> _typedKeys = new Queue<char>();

        public void Clear()
        {
            _typedKeys.Clear();
        }

        public void AddNewKey(char key)
        {
            // The oldest key is dropped first, so the buffer never grows past 32.
            if (_typedKeys.Count >= _maxKeysInQueue)
            {
                _typedKeys.Dequeue();
            }

            _typedKeys.Enqueue(key);
        }

        /// <summary>
        /// Rebuilds the queue without its newest key, because a Queue can only be removed from the
        /// front. An empty queue stays empty.
        /// </summary>
        public void RemoveLastKey()
        {
            var queue = new Queue<char>();

            while (_typedKeys.Count > 1)
            {
                queue.Enqueue(_typedKeys.Dequeue());
            }

            _typedKeys.Clear();

            while (queue.Count > 0)
            {
                _typedKeys.Enqueue(queue.Dequeue());
            }
        }

        public string GetAsString()
        {
            return string.Join("", _typedKeys.ToArray());
        }

        public string GetAsStringWithoutLastCharacter()
        {
            var chars = _typedKeys.ToList();

            if (chars.Any())
            {
                chars.RemoveAt(chars.Count - 1);
            }

            return string.Join("", chars);
        }

        /// <summary>
        /// The last character is dropped only when the activator key produces a character.
        /// </summary>
        public string GetAsStringWithoutSuggestionActivator(KeyState keyState)
        {
            var chars = _typedKeys.ToList();

            if (chars.Any() && VirtualKeys.GetKeyLength(keyState) > 0)
            {
                chars.RemoveAt(chars.Count - 1);
            }

            return string.Join("", chars);
        }
    }
}
