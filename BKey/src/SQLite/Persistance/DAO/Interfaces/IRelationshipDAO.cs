namespace SQLite.Persistance.DAO.Interfaces {
    using System.Collections.Generic;
    using SQLite.Model;

    public interface IRelationshipDAO {
        /// <summary>
        /// Words that follow word, most weighted first.
        /// </summary>
        List<Relationship> ResearchByWord(Word word);

        List<Relationship> ResearchByWordWithLimit(Word word, int nbPropositions);
    }

}
