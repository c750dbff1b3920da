/*
 * Signals that a text has no word in the searched dictionary.
 */
namespace SQLite.Exceptions {
    using System;

    public class WordNotFoundException : Exception {
        public WordNotFoundException(String word) : base("Word not found: " + word) {
        }

    }

}
