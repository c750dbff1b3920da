/*
 * Tests the prediction window and the Word model against the dictionnary.db built from the
 * embedded script. The tests cover propositions by beginning, the words that follow a word, the
 * empty cases, and the window place and size kept between runs.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SQLite.Formulaires;
using SQLite.Model;
using SQLite.Persistance.Factories;
using Xunit;

public class PredictionTests
{
    static readonly string Database = Path.Combine(Application.StartupPath, "dictionnary.db");

    /// <summary>
    /// AbstractDAOFactory.factory is read by reflection; the file is deleted only while it is null,
    /// so a connection opened by an earlier test class keeps its file.
    /// </summary>
    static PredictionTests()
    {
        // The first factory makes the database from its schema when it is absent.
        if (typeof(AbstractDAOFactory).GetField("factory", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) == null)
            File.Delete(Database);
    }

    static string[] Labels(PredictionForm form)
    {
        return Helpers.Get<ListBox>(form, "lstChoix").Items.Cast<object>().Select(o => o.ToString()).ToArray();
    }

    [Fact]
    public void ProposesTheWordsThatBeginWithTheTextMostWeightedFirst()
    {
        PredictionForm form = new PredictionForm();
        form.loadPropositions(0, 2, 3, "bon");
        Assert.True(File.Exists(Database));
        // Labels number the propositions F1 to Fn, highest balancing first.
        Assert.Equal(new[] { "F1 : bonjour", "F2 : bonne", "F3 : bon" }, Labels(form));
        Assert.Equal("bonne", form.GetAdvicedWord(1));
        // GetAdvicedWord counts from zero, so index 3 is past the three propositions and gives
        // null.
        Assert.Null(form.GetAdvicedWord(3));
        Assert.Equal(3, form.GetAdvicedWords().Count);
    }

    [Theory]
    [InlineData(0, "b")]
    [InlineData(2, "bon")]
    public void ATextUnderTheMinimumOrOfNoWordOfTheDictionaryGivesNoProposition(int dictionnary, string text)
    {
        PredictionForm form = new PredictionForm();
        // This first call fills the list, so the second call can be seen to empty it.
        form.loadPropositions(0, 2, 5, "je");
        // "b" is under the minimum of 2 characters, and dictionary 2 has no word beginning with
        // "bon".
        form.loadPropositions(dictionnary, 2, 5, text);
        Assert.Empty(Labels(form));
        Assert.Empty(form.GetAdvicedWords());
    }

    [Fact]
    public void ProposesTheWordsThatFollowAWordAndAnUnknownWordEmptiesTheAdvice()
    {
        PredictionForm form = new PredictionForm();
        form.loadRelations(0, 2, "bonne");
        Assert.Equal(new[] { "F1 : journée", "F2 : soirée" }, Labels(form));
        Assert.Equal(new[] { "journée", "soirée" }, form.GetRelationships().Select(r => r.GetLastWord().Text).ToArray());
        // An unknown word empties both the list and the advice left by the previous call.
        form.loadRelations(0, 2, "inconnu");
        Assert.Empty(form.GetAdvicedWords());
        Assert.Empty(Labels(form));
    }

    [Fact]
    public void AWordLoadsItsDictionaryAndTheWordsThatFollowIt()
    {
        // Only the number is set; the dictionary and the following words are then read from the
        // database by that number.
        Word word = new Word { Number = 20 };
        Assert.Equal(1, word.GetDictionnary().Number);
        Assert.Equal(new[] { "Tag", "Morgen", "Abend" }, word.GetPostRelationships().Select(r => r.GetLastWord().Text).ToArray());
    }

    [Fact]
    public void KeepsThePlaceAndSizeOfTheWindow()
    {
        Helpers.ResetUserConfig();
        PredictionForm form = new PredictionForm();
        form.Location = new Point(300, 250);
        form.Size = new Size(250, 220);
        // OnResizeEnd writes the place and size as x;y;width;height, and a new window reads them
        // back.
        Helpers.Call(form, "OnResizeEnd", EventArgs.Empty);
        Assert.Equal("300;250;250;220", File.ReadAllText(Path.Combine(Helpers.UserConfig, "config_window.bkcfg")).Trim());
        PredictionForm next = new PredictionForm();
        Assert.Equal(new Point(300, 250), next.Location);
        Assert.Equal(new Size(250, 220), next.Size);
    }
}
