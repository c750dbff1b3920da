/*
 * Finds a dictionary by its number, or the one a word belongs to.
 */
namespace SQLite.Persistance.DAO.Interfaces {
    using SQLite.Model;

    public interface IDictionnaryDAO {
        Dictionnary Research(int number);

        Dictionnary ResearchByWord(Word word);
    }

}
