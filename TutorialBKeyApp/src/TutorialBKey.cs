/*
 * Shows a localized help window for B-Key. On load it reads the language and toggle-key settings
 * from a config file in the user's documents folder. It then fills the titles, paragraphs, link
 * and button from four-entry string arrays indexed by that language. The current thread's keyboard
 * layout picks both the layout name in the first paragraph and the picture shown under it. The
 * langue and toucheBascule fields carry the config values to the load handler, the layout lookup
 * and the manual link, so readConfig has to run before any array is indexed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TutorialBKeyApp
{
    /// <summary>
    /// Tutorial d'aide pour l'utilisation de B-Key
    /// </summary>
    public partial class TutorialBKey : Form
    {

        /// <summary>
        /// Each value is the index of that language's entry in every four-entry string array below,
        /// so the arrays must keep the order French, German, English, Italian.
        /// </summary>
        private enum LANGUE {
            FRANCAIS = 0,
            DEUTSCH = 1,
            ENGLISH = 2,
            ITALIANO = 3
        }

        /// <summary>
        /// Values are compared with the keyboard layout handle returned by GetKeyboardLayout,
        /// converted to Int32. A layout not listed here falls to the English (United States)
        /// default in getKeyboardConfiguration.
        /// </summary>
        private enum CLAVIER
        {
            FR_CH   = 269225996,
            FR_FR   = 67896332,
            DE_CH   = 134678535,
            DE_DE   = 67568647,
            IT_IT   = 68158480,
            IT_CH   = 269223952,
            EN_US   = 67699721//Clavier américain sans alt gr
        }

        /// <summary>
        /// Implicit values 0 to 3 are matched against the integer on the config line found by
        /// searching for "BKey ". The load handler turns the member into the key name shown in the
        /// third paragraph.
        /// </summary>
        private enum BASCULE
        {
            SPACE,
            RIGHT_CLICK,
            F11,
            F12
        }

        /// <summary>
        /// Window title per language; like every array below, entry n belongs to the LANGUE member
        /// with value n.
        /// </summary>
        private readonly string[] tutorial = { "Didacticiel de B-Key",
                                               "B-Key Lehrprogramm",
                                               "B-Key Tutorial",
                                               "Istruzione di B-Key"};

        private readonly string[] titre1 = {"Félicitations, B-Key est installé correctement !",
                                            "Herzlichen Glückwunsch, B-Key ist richtig installiert!",
                                            "Congratulations, B-Key is installed correctly!",
                                            "Congratulazioni, B-Key è stato installato correttamente!"};

        private readonly string[] titre2 = {"Utilisation en pression directe",
                                            "Direkte Benutzung",
                                            "Use of keys directly",
                                            "Utilizzo in pressione diretta"};

        private readonly string[] titre3 = { "Utilisation avec touche bascule",
                                             "Benutzung mit Umschalttaste",
                                             "Use with toogle key",
                                             "Utilizzo con chiave oscilla"};

        private readonly string[] titre4 = { "Aide",
                                             "Hilfe",
                                             "Help",
                                             "Aiuto"};

        private readonly string[] espace = { "Espace",
                                             "Zwischenraum",
                                             "Space",
                                             "Spazio"};

        private readonly string[] cliqueDroit = { "Clic droit",
                                                  "Rechtsklick",
                                                  "Right Click",
                                                  "Clic destro"};

        /// <summary>
        /// Layout names spliced into the first paragraph by getKeyboardConfiguration, one array per
        /// recognized layout.
        /// </summary>
        private readonly string[] francaisSuisse = { "français (Suisse)",
                                                     "Französisch (Schweiz)",
                                                     "french (Switzerland)",
                                                     "francese (Svizerra)"};

        private readonly string[] francaisFrance = { "français (France)",
                                                     "Französisch (Frankreich)",
                                                     "french (France)",
                                                     "francese (Francia)"};

        private readonly string[] allemandSuisse = { "allemand (Suisse)",
                                                     "Deutsch (Schweiz)",
                                                     "german (Switzerland)",
                                                     "tedesco (Svizerra)"};

        private readonly string[] allemandAllemagne = { "allemand (Allemagne)",
                                                        "Deutsch (Deutschland)",
                                                        "german (Germany)",
                                                        "tedesco (Germania)"};

        private readonly string[] italienSuisse = { "italien (Suisse)",
                                                    "Italienisch (Schweiz)",
                                                    "italian (Switzerland)",
                                                    "italiano (Svizerra)"};

        private readonly string[] italienItalie = { "italien (Italie)",
                                                    "Italienisch (Italien)",
                                                    "italian (Italy)",
                                                    "italiano (Italia)"};

        private readonly string[] anglaisEtatsUnis = { "anglais (Etats-Unis)",
                                                       "Englisch (Vereinigte Staaten)",
                                                       "english (United States)",
                                                       "inglese (Stati Uniti)"};

        /// <summary>
        /// Text placed before the layout name; the load handler appends the name, a full stop and a
        /// line break, then corps1_2.
        /// </summary>
        private readonly string[] corps1_1 = { "Votre clavier est actuellement configuré en ",
                                               "Ihre Tastatur ist momentan dargestellt in ",
                                               "Your keyboard is currently configurated in ",
                                               "La vostra tastiera è attualmente configurata in "};

        private readonly string[] corps1_2 = { "Veuillez coller les autocollants correspondants sur votre clavier (les autocollants sont livrés uniquement avec la version complète du logiciel).\n\nVotre clavier réagira comme ci-dessous :",
                                               "Kleben Sie bitte die entsprechenden Aufkleber auf Ihre Tastatur (die Aufkleber werden nur mit der vollständigen Version der Software geliefert).\n\nIhre Tastatur wird wie unten reagieren :",
                                               "Please stick the corresponding stickers on your keyboard (the stickers are delivered only with the full version of the software).\n\nYour keyboard will react like below :",
                                               "Volete attaccare gli autoadesivi corrispondenti sulla vostra tastiera (gli autoadesivi sono consegnati soltanto con la versione completa del software).\nLa vostra tastiera reagirà come sotto :"};

        private readonly string[] corps2 = { "Sur l’image ci-dessus les touches en majuscule sont accessibles en accès direct.\n\nZone de tests :",
                                              "Auf dem obigen Bild sind die Anschläge in Großbuchstabe direkt zugänglich.\n\nTestzone :",
                                              "On the image above the keys in capital letters are accessible in direct access.\n\nZone of tests :",
                                              "Sull’immagine quì sopra le chiavi in maiuscola sono accessibili in accesso diretto.\n\nZona di prove :"};

        /// <summary>
        /// Text ending in an open parenthesis; the load handler appends the toggle-key name, the
        /// closing parenthesis and two line breaks before corps3_2.
        /// </summary>
        private readonly string[] corps3_1 = {"Sur l’image ci-dessus les touches en minuscule sont accessibles en pressant simultanément la touche correspondante et la touche bascule (",
                                              "Auf dem obigen Bild sind die Anschläge in kleinen Buchstaben zugänglich, indem Sie gleichzeitig den entsprechenden Anschlag und die Umschalttaste drücken (",
                                              "On the image above the small letters keys are accessible by pressing the corresponding key simultaneously with the toogle key (",
                                              "Sull'immagine quì sopra le chiavi in minuscola sono accessibili premendo simultaneamente la chiave corrispondente e la chiave oscilla ("};

        private readonly string[] corps3_2 = { "Zone de tests :",
                                               "Testzone :",
                                               "Zone of tests :",
                                               "Zona di prove :"};

        private readonly string[] corps4 = { "Consulter le manuel d’utilisation en cliquant ici.",
                                              "Hier klicken für Benutzerhandbuch.",
                                              "To consult the instruction manual click here.",
                                              "Consultare il manuale d'utilizzo premendo qui."};

        private readonly string[] quitter = { "Quitter",
                                              "Beenden",
                                              "Quit",
                                             "Uscire"};

        /// <summary>
        /// Both start at their zero members, FRANCAIS and SPACE, and only readConfig assigns them.
        /// </summary>
        private LANGUE langue;
        private BASCULE toucheBascule;

        public TutorialBKey()
        {
            // Builds the controls with their French designer text, which TutorialBKey_Load
            // replaces once the configuration is known.
            InitializeComponent();
        }


        private void TutorialBKey_Load(object sender, EventArgs e)//Appelé lors de l'affichage de la page
        {
            // Its result is not checked, so a missing or malformed file leaves the page in French
            // with Space as toggle key, unless readConfig had already stored a language.
            readConfig();
            this.Text = tutorial[(int)langue];
            tbxTitre1.Text = titre1[(int)langue];
            // getKeyboardConfiguration also sets pictureBox1.Image while picking the name. With
            // ENGLISH and a DE_CH layout this reads "Your keyboard is currently configurated in
            // german (Switzerland)." followed by a line break and corps1_2[2].
            rtbxCorps1.Text = corps1_1[(int)langue] + getKeyboardConfiguration() + ".\n" + corps1_2[(int)langue];
            tbxTitre2.Text = titre2[(int)langue];
            rtbxCorps2.Text = corps2[(int)langue];
            tbxTitre3.Text = titre3[(int)langue];
            // Stays empty when toucheBascule holds a number outside the four members, which
            // readConfig casts without a check; the parentheses in the third paragraph are then
            // empty.
            string toucheBasculeStr = "";
            switch (toucheBascule)
            {
            case BASCULE.SPACE: toucheBasculeStr = espace[(int)langue]; break;
            case BASCULE.RIGHT_CLICK: toucheBasculeStr = cliqueDroit[(int)langue]; break;
            // Function key names are the same in every language, so no array is used.
            case BASCULE.F11: toucheBasculeStr = "F11"; break;
            case BASCULE.F12: toucheBasculeStr = "F12"; break;
            default:break;
            }
            // With FRANCAIS and SPACE this ends in "la touche bascule (Espace)." then a blank line
            // and "Zone de tests :".
            rtbxCorps3.Text = corps3_1[(int)langue] + toucheBasculeStr + ").\n\n" + corps3_2[(int)langue];
            tbxTitre4.Text = titre4[(int)langue];
            linkLabelManuel.Text = corps4[(int)langue];
            buttonClose.Text = quitter[(int)langue];
        }

        /// <summary>
        /// Splits on single spaces and returns the first non-empty piece after the first one, so
        /// repeated spaces are skipped: "Langue  2" splits into "Langue", "", "2" and gives "2". A
        /// line with no second piece, or with only trailing spaces, gives null. A leading space
        /// empties the first piece, so " Langue 2" gives "Langue".
        /// </summary>
        private string getSecondString(string line) 
        {
            string[] split = line.Split(' ');
            if (split.Length < 2)
                return null;
            int i = 1;
            while (i < split.Length && split[i] == "")
                i++;
            if (i >= split.Length)
                return null;
            return split[i];
        }

        /// <summary>
        /// Reads at most nb_line_max lines from the current position and returns the first that
        /// contains str as a case-sensitive substring. It returns null at end of stream or once the
        /// limit is used up. Every line read is consumed, so the next search starts after the
        /// returned line.
        /// </summary>
        private string get_line_with_str(System.IO.StreamReader sr, string str, int nb_line_max)
        {
            string line;
            for (int i = 0; i < nb_line_max; i++)
            {
                line = sr.ReadLine();
                if (line == null)
                    return line;
                if (line.Contains(str))
                    return line;
            }
            return null;
        }

        /// <summary>
        /// The keys are searched one after another on the same reader, so the file must list "BKey
        /// Config", "Langue ", "Clavier " and "BKey " in that order, each within 10 lines of the
        /// previous match. The result is false on any missing key, unparsable number or unknown
        /// language. Fields already read keep their new values.
        /// </summary>
        private bool readConfig() //Lecture des données dans le fichier C:\Documents and Settings\“user”\Mes documents\B-Key\config\Bkey.bkcfg
        {
            // Personal is the user's documents folder; the relative part uses backslashes, so the
            // path is built for Windows.
            string path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "B-Key\\config\\Bkey.bkcfg");
            string line;
            if (!System.IO.File.Exists(path))
                return false;

            System.IO.StreamReader sr;
            try
            {
                // Opening can still fail after the Exists check, for example when the file cannot
                // be read; any such error ends reading with false.
                sr = new System.IO.StreamReader(path);
            }
            catch { return false; }

            //lecture des variables
            line = get_line_with_str(sr, "BKey Config", 10);
            if (line == null)
            {
                sr.Close();
                return false;
            }

            line = get_line_with_str(sr, "Langue ", 10);
            if (line == null)
            {
                sr.Close();
                return false;
            }
            string value = getSecondString(line);
            if (value == null)
            {
                sr.Close();
                return false;
            }
            int number;
            try
            {
                // Throws on text that is not an integer or that overflows Int32.
                number = Convert.ToInt32(value);
            }
            catch
            {
                sr.Close();
                return false;
            }
            // A language outside the four string entries stops reading like a number that does
            // not parse.
            if (!Enum.IsDefined(typeof(LANGUE), number))
            {
                sr.Close();
                return false;
            }
            // The IsDefined check above keeps langue within 0 to 3, so every later lookup by
            // langue lands on an array entry.
            langue = (LANGUE)number;

            // Only the presence of this line matters; its value is not read, and the layout shown
            // comes from the system instead.
            line = get_line_with_str(sr, "Clavier ", 10);
            if (line == null)
            {
                sr.Close();
                return false;
            }

            // The Clavier line is already consumed, so this search starts after it and takes the
            // toggle-key number from the next line containing "BKey " within 10 lines.
            line = get_line_with_str(sr, "BKey ", 10);
            if (line == null)
            {
                sr.Close();
                return false;
            }
            value = getSecondString(line);
            if (value == null)
            {
                sr.Close();
                return false;
            }

            try
            {
                number = Convert.ToInt32(value);
            }
            catch
            {
                sr.Close();
                return false;
            }
            // Unlike langue, there is no range check here: a number such as 7 is stored as is and
            // later matches no case in the load handler.
            toucheBascule = (BASCULE)number;
            
            sr.Close();
            return true;
        }

        /// <summary>
        /// Win32 call that returns the input locale handle of the given thread; the form passes the
        /// native id of its own thread.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        //Fonction externe permettant de connaître la configuration du clavier
        public static extern IntPtr GetKeyboardLayout(int dwLayout);

        private string getKeyboardConfiguration() //fonction déterminant la configuration du clavier
        {
            string keyboardConfiguration;
	        // AppDomain.GetCurrentThreadId gives the operating system thread id, which
	        // GetKeyboardLayout expects, rather than a managed thread id.
	        int currentThreadId = AppDomain.GetCurrentThreadId();
	        IntPtr currentKeyboardLayout = GetKeyboardLayout(currentThreadId);
	
	        // The handle value is compared with the CLAVIER numbers; each value appears once, so
	        // the order of cases does not matter.
	        switch ((CLAVIER)currentKeyboardLayout.ToInt32())
	        {
	        case CLAVIER.FR_CH:
                keyboardConfiguration = francaisSuisse[(int)langue];
                pictureBox1.Image = Properties.Resources.layout_francais_SUISSE_;
		        break;
 	        case CLAVIER.FR_FR:
                keyboardConfiguration = francaisFrance[(int)langue];
                pictureBox1.Image = Properties.Resources.layout_francais_France_;
		        break;
 	        case CLAVIER.DE_CH:
                keyboardConfiguration = allemandSuisse[(int)langue];
                pictureBox1.Image = Properties.Resources.layout_allemand_SUISSE_;
		        break;
 	        case CLAVIER.DE_DE:
                keyboardConfiguration = allemandAllemagne[(int)langue];
                pictureBox1.Image = Properties.Resources.layout_allemand_Allemagne_;
		        break;
            case CLAVIER.EN_US:
                keyboardConfiguration = anglaisEtatsUnis[(int)langue];
                pictureBox1.Image = Properties.Resources.layout_Anglais_Etats_Unis_;
		        break;
 	        case CLAVIER.IT_IT:
                keyboardConfiguration = italienItalie[(int)langue];
                pictureBox1.Image = Properties.Resources.layout_italien_ITALIE_;
		        break;
 	        case CLAVIER.IT_CH:
                keyboardConfiguration = italienSuisse[(int)langue];
                pictureBox1.Image = Properties.Resources.layout_francais_SUISSE_;
		        break;		
            // Any other layout is described and pictured as English (United States).
            default:
                keyboardConfiguration = anglaisEtatsUnis[(int)langue];
                pictureBox1.Image = Properties.Resources.layout_Anglais_Etats_Unis_;
                break;
	        }

            return keyboardConfiguration;
        }

        private void linkLabelManuel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Manuals are looked up in a manual folder next to the executable, so ENGLISH opens
            // manual\manual_english.pdf under the startup path.
            string path = System.IO.Path.Combine(Application.StartupPath, "manual");
            string aideName;
            switch (langue)
            {
                case LANGUE.FRANCAIS: aideName = "manuel_francais.pdf"; break;
                case LANGUE.DEUTSCH: aideName = "manuell_deutsch.pdf"; break;
                case LANGUE.ENGLISH: aideName = "manual_english.pdf"; break;
                case LANGUE.ITALIANO: aideName = "manuale_italiano.pdf"; break;
                default: aideName = "manual_english.pdf"; break;
            }

            try
            {
                // Process.Start with a file path opens it in the program associated with its type;
                // a missing file or no associated viewer throws, which is caught below.
                System.Diagnostics.Process.Start(System.IO.Path.Combine(path, aideName));
            }
            catch (Exception ex)
            {
                // The error message is in French whatever language is configured.
                MessageBox.Show("Impossible d'ouvrir le fichier d'aide : " + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Closing the only form ends Application.Run in Program.Main, and with it the
            // application.
            Close();
        }
    }
}
