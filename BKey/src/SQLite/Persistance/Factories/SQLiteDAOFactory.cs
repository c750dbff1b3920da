/*
 * Gives DAOs that all share one SQLite connection, opened when the factory is made and never
 * closed by them.
 */
namespace SQLite.Persistance.Factories {
    using System.IO;
    using System.Windows.Forms;
    using Microsoft.Data.Sqlite;
    using SQLite.Persistance.DAO;
    using SQLite.Persistance.DAO.Interfaces;

    /// <summary>
    /// Opens dictionnary.db next to the program; when it is absent, it is made from the schema and
    /// words of dictionnary.sql.
    /// </summary>
    public class SQLiteDAOFactory : AbstractDAOFactory {
        private SqliteConnection connection;

        public SQLiteDAOFactory() {
            string path = Path.Combine(Application.StartupPath, "dictionnary.db");
            // Existence is checked before Open, because opening a missing file creates it empty
            // and it would then look present.
            bool exists = File.Exists(path);
            this.connection = new SqliteConnection("Data Source=" + path);
            this.connection.Open();
            if (!exists) {
                SqliteCommand command = this.connection.CreateCommand();
                // The script is the embedded resource dictionnary.sql; a single ExecuteNonQuery
                // runs all its statements.
                using (StreamReader reader = new StreamReader(typeof(SQLiteDAOFactory).Assembly.GetManifestResourceStream("dictionnary.sql"))) {
                    command.CommandText = reader.ReadToEnd();
                }
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Each call gives a new DAO over the same connection.
        /// </summary>
        public override IDictionnaryDAO GetDictionnaryDAO() {
            return new SQLiteDictionnaryDAO(this.connection);
        }

        public override IWordDAO GetWordDAO() {
            return new SQLiteWordDAO(this.connection);
        }

        public override IRelationshipDAO GetRelationshipDAO() {
            return new SQLiteRelationshipDAO(this.connection);
        }

    }

}
