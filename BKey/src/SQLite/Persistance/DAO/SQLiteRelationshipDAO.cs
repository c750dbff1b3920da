/*
 * Lists the words that follow a given word by joining the relationship rows whose firstWord is
 * that word with the word rows they point to. The highest relationship balancing comes first. Each
 * row becomes a Relationship from the given word to a newly read Word.
 */
namespace SQLite.Persistance.DAO {
    using System.Collections.Generic;
    using Microsoft.Data.Sqlite;
    using SQLite.Model;
    using SQLite.Persistance.DAO.Interfaces;

    public class SQLiteRelationshipDAO : IRelationshipDAO {
        private SqliteConnection connection;

        public SQLiteRelationshipDAO(SqliteConnection connection) {
            this.connection = connection;
        }

        public List<Relationship> ResearchByWord(Word word) {
            // A negative limit is no limit in SQLite.
            return this.ResearchByWordWithLimit(word, -1);
        }

        public List<Relationship> ResearchByWordWithLimit(Word word, int nbPropositions) {
            SqliteCommand command = this.connection.CreateCommand();
            // The following words are filled by SQLiteWordDAO.Read, so the selected columns must
            // stay in its order: number, text, balancing, flag.
            command.CommandText = "SELECT w.number, w.text, w.balancing, w.flag FROM relationship r JOIN word w ON w.number = r.lastWord"
                + " WHERE r.firstWord = $word ORDER BY r.balancing DESC LIMIT $limit";
            command.Parameters.AddWithValue("$word", word.Number);
            command.Parameters.AddWithValue("$limit", nbPropositions);
            List<Relationship> relationships = new List<Relationship>();
            using (SqliteDataReader reader = command.ExecuteReader()) {
                while (reader.Read()) {
                    // This Word is made without a dictionary, whereas SQLiteWordDAO binds its
                    // words to the searched one.
                    relationships.Add(new Relationship(word, SQLiteWordDAO.Read(reader, new Word())));
                }
            }

            return relationships;
        }

    }

}
