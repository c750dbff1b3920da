/*
 * Sets each of the four language indexes on the licence, keyboard and abbreviation dialogs and
 * checks a title and one or two button texts on each, so a missing or misplaced translation shows
 * up as a wrong string. The user config is emptied first, so the abbreviation form loads no list.
 */
using System.Windows.Forms;
using B_Key;
using Xunit;

public class LanguageTests
{
    /// <summary>
    /// Going by the expected texts, index 0 is French, 1 German, 2 English and 3 Italian.
    /// </summary>
    [Theory]
    [InlineData(0, "Licence B-Key - Activation", "Version limitée", "Configuration Clavier", "Annuler", "Abréviation", "Supprimer la ligne active")]
    [InlineData(1, "B-Key Lizenzaktivierung", "BegrenzteVersion", "Tastatureinstellungen", "Abbrechen", "Abkürzung", "Die aktive Linie löschen")]
    [InlineData(2, "B-Key licence - Activation", "Limited version", "Keyboard setup", "Cancel", "Abbreviation", "Remove the active line")]
    [InlineData(3, "Licenza B-Key - Attivazione", "Versione limitata", "Configurazione della tastiera", "Cancellare", "Abbreviazione", "Eliminare la linea attiva")]
    public void EveryDialogShowsItsTextsInTheLanguage(int language, string licence, string demo, string keyboard, string cancel, string abbreviation, string deleteLine)
    {
        Helpers.ResetUserConfig();
        LicenceForm licenceForm = new LicenceForm();
        licenceForm.languageChange(language);
        Assert.Equal(new[] { licence, demo }, new[] { licenceForm.Text, Helpers.Get<Button>(licenceForm, "buttonDemo").Text });

        JALTANIX.BKEY.ClavierConfig keyboardForm = new JALTANIX.BKEY.ClavierConfig();
        keyboardForm.languageChange(language);
        // The Cancel button on the keyboard dialog and the one on the abbreviation dialog must
        // read the same.
        Assert.Equal(new[] { keyboard, cancel }, new[] { keyboardForm.Text, Helpers.Get<Button>(keyboardForm, "AnnulerButton").Text });

        AbreviationForm abbreviationForm = new AbreviationForm();
        abbreviationForm.languageChange(language);
        Assert.Equal(new[] { abbreviation, deleteLine, cancel }, new[] { abbreviationForm.Text,
            Helpers.Get<Button>(abbreviationForm, "DeleteButton").Text, Helpers.Get<Button>(abbreviationForm, "CancelButton2").Text });
    }
}
