/*
 * Holds one word's number, text, balancing value and flag, and loads its relationships and
 * dictionary on demand through the DAO factory. Both constructors start balancing at 1 and flag at
 * "I". The relationship list and the dictionary are fetched on first use.
 */
namespace SQLite.Model {
    using System;
    using System.Collections.Generic;
    using SQLite.Persistance.Factories;

    public class Word {
        private int number;

        private String word;

        private int balancing;

        private List<Relationship> postRelationships;

        private Dictionnary dictionnary = null;

		private string flag;

        public Word() {
            this.postRelationships = new List<Relationship>();
            this.balancing = 1;
			this.flag = "I";
        }

        public Word(Dictionnary dictionnary) {
            this.postRelationships = new List<Relationship>();
            this.dictionnary = dictionnary;
            this.balancing = 1;
			this.flag = "I";

        }

        public int Number {
            get { return this.number; }
            set { this.number = value; }
        }

        public String Text {
            get { return this.word; }
            set { this.word = value; }
        }

        public int Balancing {
            get { return this.balancing; }
            set { this.balancing = value; }
        }

		public string Flag {
			get { return this.flag; }
			set { this.flag = value; }
		}

        public List<Relationship> GetPostRelationships() {
            // An empty list reads as not yet loaded, so a word with no relationships queries the
            // relationship DAO on every call.
            if (this.postRelationships.Count == 0) {
                this.postRelationships = AbstractDAOFactory.GetDAOFactory().GetRelationshipDAO().ResearchByWord(this);

            }

            // The field's own list is returned, so a caller's changes to it persist on this word.
            return this.postRelationships;

        }

        public Dictionnary GetDictionnary() {
            // A dictionary set through the constructor or SetDictionnary skips this lookup.
            if (this.dictionnary == null) {
                this.dictionnary = AbstractDAOFactory.GetDAOFactory().GetDictionnaryDAO().ResearchByWord(this);

            }

            return this.dictionnary;

        }

        public void SetDictionnary(Dictionnary dictionnary) {
            this.dictionnary = dictionnary;

        }

    }

}
