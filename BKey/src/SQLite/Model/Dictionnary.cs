/*
 * Holds only the number that identifies a dictionary.
 */
namespace SQLite.Model {
    using System;

    public class Dictionnary {
        private int number;

        public int Number {
            get { return this.number; }
            set { this.number = value; }
        }

    }

}
