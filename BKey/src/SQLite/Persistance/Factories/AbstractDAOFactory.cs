namespace SQLite.Persistance.Factories {
    using SQLite.Persistance.DAO.Interfaces;

    public abstract class AbstractDAOFactory {
        private static AbstractDAOFactory factory;

        /// <summary>
        /// The factory of the program's dictionary database, made on the first call.
        /// </summary>
        public static AbstractDAOFactory GetDAOFactory() {
            if (factory == null) {
                factory = new SQLiteDAOFactory();
            }

            return factory;
        }

        public abstract IDictionnaryDAO GetDictionnaryDAO();

        public abstract IWordDAO GetWordDAO();

        public abstract IRelationshipDAO GetRelationshipDAO();

    }

}
