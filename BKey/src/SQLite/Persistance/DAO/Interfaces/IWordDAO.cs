namespace SQLite.Persistance.DAO.Interfaces {
    using System;
    using System.Collections.Generic;
    using SQLite.Model;

    public interface IWordDAO {
        /// <summary>
        /// Words of the dictionary that begin with text, most weighted first, at most
        /// nbPropositions; none when text is shorter than minCharacters.
        /// </summary>
        List<Word> ResearchByBeginning(Dictionnary dictionnary, String text, int nbPropositions, int minCharacters);

        /// <exception cref="SQLite.Exceptions.WordNotFoundException">No such word.</exception>
        Word ResearchByText(Dictionnary dictionnary, String text);
    }

}
