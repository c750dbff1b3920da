/*
 * Looks up the words of one dictionary over a shared SQLite connection, either by beginning (for
 * the most weighted propositions) or by exact text. Both queries select number, text, balancing
 * and flag, so the shared Read can fill a Word bound to the searched dictionary. The relationship
 * DAO reuses Read for the same columns.
 */
namespace SQLite.Persistance.DAO {
    using System;
    using System.Collections.Generic;
    using Microsoft.Data.Sqlite;
    using SQLite.Exceptions;
    using SQLite.Model;
    using SQLite.Persistance.DAO.Interfaces;

    public class SQLiteWordDAO : IWordDAO {
        private SqliteConnection connection;

        public SQLiteWordDAO(SqliteConnection connection) {
            this.connection = connection;
        }

        public List<Word> ResearchByBeginning(Dictionnary dictionnary, String text, int nbPropositions, int minCharacters) {
            List<Word> words = new List<Word>();
            // A text shorter than minCharacters gives an empty list without any query; with
            // minCharacters 2, "b" gives nothing while "bo" is searched.
            if (text.Length < minCharacters) {
                return words;
            }

            SqliteCommand command = this.connection.CreateCommand();
            command.CommandText = "SELECT number, text, balancing, flag FROM word WHERE dictionnary = $dictionnary"
                + " AND substr(text, 1, length($text)) = $text ORDER BY balancing DESC LIMIT $limit";
            command.Parameters.AddWithValue("$dictionnary", dictionnary.Number);
            command.Parameters.AddWithValue("$text", text);
            command.Parameters.AddWithValue("$limit", nbPropositions);
            using (SqliteDataReader reader = command.ExecuteReader()) {
                while (reader.Read()) {
                    words.Add(Read(reader, new Word(dictionnary)));
                }
            }

            return words;
        }

        public Word ResearchByText(Dictionnary dictionnary, String text) {
            SqliteCommand command = this.connection.CreateCommand();
            command.CommandText = "SELECT number, text, balancing, flag FROM word WHERE dictionnary = $dictionnary AND text = $text";
            command.Parameters.AddWithValue("$dictionnary", dictionnary.Number);
            command.Parameters.AddWithValue("$text", text);
            using (SqliteDataReader reader = command.ExecuteReader()) {
                // No row ends in WordNotFoundException instead of null; when several rows match,
                // only the first one read is returned.
                if (!reader.Read()) {
                    throw new WordNotFoundException(text);
                }

                return Read(reader, new Word(dictionnary));
            }
        }

        /// <summary>
        /// Fills word from the columns number, text, balancing and flag.
        /// </summary>
        internal static Word Read(SqliteDataReader reader, Word word) {
            // Columns are read by position, so every query passed here must select them in this
            // order.
            word.Number = reader.GetInt32(0);
            word.Text = reader.GetString(1);
            word.Balancing = reader.GetInt32(2);
            word.Flag = reader.GetString(3);
            return word;
        }

    }

}
