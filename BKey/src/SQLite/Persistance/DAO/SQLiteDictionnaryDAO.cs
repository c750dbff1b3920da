/*
 * Reads dictionary numbers over a shared, already open SQLite connection. Both lookups run a
 * single scalar query through Read and wrap the number in a new Dictionnary.
 */
namespace SQLite.Persistance.DAO {
    using Microsoft.Data.Sqlite;
    using SQLite.Model;
    using SQLite.Persistance.DAO.Interfaces;

    public class SQLiteDictionnaryDAO : IDictionnaryDAO {
        private SqliteConnection connection;

        public SQLiteDictionnaryDAO(SqliteConnection connection) {
            this.connection = connection;
        }

        /// <returns>The dictionary, or null when there is none of that number.</returns>
        public Dictionnary Research(int number) {
            return this.Read("SELECT number FROM dictionnary WHERE number = $number", number);
        }

        public Dictionnary ResearchByWord(Word word) {
            // Takes the dictionnary column of the word's row, so the number comes from the word
            // table and is not checked against the dictionnary table.
            return this.Read("SELECT dictionnary FROM word WHERE number = $number", word.Number);
        }

        private Dictionnary Read(string sql, int number) {
            SqliteCommand command = this.connection.CreateCommand();
            command.CommandText = sql;
            command.Parameters.AddWithValue("$number", number);
            object result = command.ExecuteScalar();
            // ExecuteScalar gives null when no row matches, and that null is passed on to the
            // caller.
            if (result == null) {
                return null;
            }

            Dictionnary dictionnary = new Dictionnary();
            dictionnary.Number = System.Convert.ToInt32(result);
            return dictionnary;
        }

    }

}
