namespace SQLite.Model {
    using System;

    /// <summary>
    /// A word followed by another in the dictionary.
    /// </summary>
    public class Relationship {
        private Word firstWord;

        private Word lastWord;

        public Relationship(Word firstWord, Word lastWord) {
            this.firstWord = firstWord;
            this.lastWord = lastWord;
        }

        public Word GetFirstWord() {
            return this.firstWord;
        }

        public Word GetLastWord() {
            return this.lastWord;
        }

    }

}
