/*
 * Supplies the program's user-facing text in four languages as parallel string arrays, with one
 * field per label or message. Every array holds exactly four entries in the same order: French at
 * index 0, German at 1, English at 2 and Italian at 3. A caller reads a text by taking a field and
 * indexing it with one language position. Because all arrays share that order, one index picks a
 * consistent language across all fields. The first region gathers menu, settings, licence, update
 * and about-box text, and the second gathers error, question and status messages. Nothing here is
 * computed; the class carries data and no logic.
 */
using System;
namespace B_Key
{
    /// <summary>
    /// The class has no access modifier, so it is internal to its assembly. Its fields are instance
    /// members, so text is reached through an instance rather than through the type name. It
    /// declares no constructor and no methods. Each array is filled by its field initializer when
    /// an instance is created, so every instance starts with the same four-language tables.
    /// </summary>
    class BabelText
    {
        /// <summary>
        /// B-Key_FR
        /// B-Key_DE
        /// B-Key_EN
        /// B-Key_IT
        /// </summary>

        #region [ --------- GraphicInterface ---------------------- ]
        public readonly string[] fichier = { "Fichier", "Datei", "File", "File" };
        /// <summary>
        /// Like every array in this class, this one must keep its four entries in the shared
        /// language order. A translation put at the wrong position would appear in another
        /// language's interface, with no error raised. Adding a language means appending an entry
        /// at the same new index in every field. Any array left at four entries would throw an
        /// index-out-of-range exception when read with index 4.
        /// </summary>
        public readonly string[] masquer = { "Masquer", "Verbergen", "Hide", "Nascondere" };
        /// <summary>
        /// This text and the one below are kept as two separate arrays for the two opposite states.
        /// Each state therefore has its own wording per language, and no text is built by adding a
        /// negation word.
        /// </summary>
        public readonly string[] activer = { "Activer", "Aktivieren", "Activate", "Attivare" };
        public readonly string[] desactiver = { "Désactiver", "Deaktivieren", "Deactivate", "Disattivare" };
        /// <summary>
        /// The trailing ellipsis is part of each entry in all four languages, so a caller that
        /// shows the text as is displays it without adding one.
        /// </summary>
        public readonly string[] tableDesCaracteres = { "Table des caractères...", "Zeichenübersicht...", "Character Table...", "Tavole dei caratteri..." };
        public readonly string[] aProposDeBKey = { "À propos de B-Key", "Über B-Key", "About B-Key", "Di B-Key" };
        /// <summary>
        /// The language-setting label reads as a plain caption, and the entry below it is a
        /// sentence start.
        /// </summary>
        public readonly string[] langueDeLApplication = { "Langue de l'application", "Menusprache", "Program Language", "Lingua dell'applicazione" };
        /// <summary>
        /// All four entries end without punctuation or a trailing space. Any text joined after one
        /// of them must therefore bring its own leading space.
        /// </summary>
        public readonly string[] bKeyUtilise = { "B-Key est actuellement utilisé en", "B-Key wird momentan benutzt als", "Current language setting in", "B-Key è attualmente utilizzato in" };
        public readonly string[] enregistrer = { "Enregistrer", "Speichern", "Save", "Salvare" };
        public readonly string[] annuler = { "Annuler", "Abbrechen", "Cancel", "Cancellare" };
        /// <summary>
        /// The keyboard-type label and the custom and default keyboard labels below it name the
        /// keyboard configurations. The default one is at clavierParDefaut.
        /// </summary>
        public readonly string[] typeDeClavier = { "Type de clavier", "Tastaturtyp", "Keyboard type", "Tipo di tastiera" };
        public readonly string[] clavierPersonnalise = { "Clavier personnalisé", "Personalisierte Tastatur", "Custom Keyboard", "Tastiera personalizzata" };
        public readonly string[] ajouter = { "Ajouter", "Hinzufügen", "Add", "Aggiungere" };
        public readonly string[] gerer = { "Gérer...", "Verwalten...", "Manage...", "Gestire..." };
        public readonly string[] espace = { "Espace", "Zwischenraum", "Space", "Spazio" };
        public readonly string[] cliqueDroit = { "Clic droit", "Rechtsklick", "Right Click", "Clic destro" };
        /// <summary>
        /// This names the configurable toggle key, which the about text describes as letting one
        /// hand press every key of a standard keyboard.
        /// </summary>
        public readonly string[] definirToucheBascule = { "Définir la touche bascule", "Umschalttaste definieren", "Define toogle Key", "Definire il tasto toggle" };
        /// <summary>
        /// This ends with no space or colon, just like bKeyUtilise. Anything shown after it needs
        /// its own separator.
        /// </summary>
        public readonly string[] clavierConfigureAvec = { "Clavier configuré avec", "Tastatur angepasst mit", "Keyboard configured with", "Tastiera configurata con" };
        public readonly string[] clavierParDefaut = { "Clavier par défaut", "Standardtastatur", "Default Keyboard", "Tastiera per difetto" };

        /// <summary>
        /// The French and English entries are both spelled "Licence", so indexes 0 and 2 look
        /// alike. Tell them apart by their position in the array, not by their content.
        /// </summary>
        public readonly string[] licenceText = { "Licence", "Lizenz", "Licence", "Lizenza" };
        /// <summary>
        /// This is a caption for the licence number and its status, followed by the captions for
        /// the abbreviation and general settings groups.
        /// </summary>
        public readonly string[] noLicenceStatut = { "N° de licence et statut", "Lizenznummer und Status", "Licence Number and Statute", "N° di licenza e statuto" };
        public readonly string[] abreviation = { "Abréviation", "Abkürzung", "Abbreviation", "Abbreviazione" };
        public readonly string[] general = { "Général", "Allgemein", "General", "Generale" };
        /// <summary>
        /// This line and the option labels down to splashscreenDemarrage read as names of single
        /// on/off settings. None of them has trailing punctuation.
        /// </summary>
        public readonly string[] activerAbreviation = { "Activer les abréviations", "Abkürzungen activieren", "Activate abbreviations", "Attivare le abbreviazioni" };
        public readonly string[] miseAJourAuto = { "Mise à jour automatique du programme", "Automatisches Software-Update", "Update Software automatically", "Aggiornamento automatico del software" };
        /// <summary>
        /// All four translations name the Windows platform directly. The English and German entries
        /// are phrased as statements, while French and Italian use noun phrases.
        /// </summary>
        public readonly string[] lancementAuto = { "Lancement automatique de l'application avec Windows", "Software startet automatisch mit Windows", "Software start with Windows automatically", "Lancio automatico dell'apllicazione con Windows" };
        public readonly string[] demarrageModeActif = { "Démarrage en mode actif", "Im aktiven Modus starten", "Start in active mode", "Avviamento in modo attivo" };
        public readonly string[] splashscreenDemarrage = { "Splashscreen au démarrage de l'application", "Willkommensbildschirm B-Key beim Austarten", "Splashscreen at program start", "Splashscreen all'avviamento dell'applicazione" };
        /// <summary>
        /// Like tableDesCaracteres, this keeps its trailing ellipsis inside every entry, as do
        /// gerer, gestionAbrev and checkUpdate.
        /// </summary>
        public readonly string[] configuration = { "Configuration...", "Einstellungen...", "Setup...", "Configurazione..." };
        public readonly string[] aideText = { "Aide", "Hilfe", "Help", "Aiuto" };
        public readonly string[] quitter = { "Quitter", "Beenden", "Quit", "Uscire" };
        public readonly string[] manuelEnPDF = { "Manuel en PDF", "Bedienungsanleitung als PDF", "Manual in PDF", "Manuale in PDF" };
        public readonly string[] gestionAbrev = { "Gestion des abréviations...", "Verwaltung der Abkürzungen...", "Abbreviations management...", "Gestione delle abbreviazioni..." };
        public readonly string[] checkUpdate = { "Vérifier les mises à jour...", "Überprüfen Sie die Updates...", "Check for updates...", "Verificare gli aggiornamenti..." };
        public readonly string[] tutorial = { "Didacticiel", "Lehrprogramm", "Tutorial", "Istruzione" };
        public readonly string[] support = { "Support", "Unterstützung", "Support", "Supporto" };
        /// <summary>
        /// The English entry uses the platform's feature name, StickyKeys. The other three
        /// languages describe the same feature in their own words.
        /// </summary>
        public readonly string[] remanenteKey = { "Activer les touches rémanentes", "Einrastfunktion activieren", "Activate StickyKeys", "Attivare tasti permanenti" };

        /// <summary>
        /// Each entry ends with a space and a colon, so it reads as a caption for a value placed
        /// after it.
        /// </summary>
        public readonly string[] nomDuClavier = { "Nom du clavier :", "Tastaturname :", "Keyboard name :", "Nome della tastiera :" };
        public readonly string[] configurationClavier = { "Configuration Clavier", "Tastatureinstellungen", "Keyboard setup", "Configurazione della tastiera" };
        public readonly string[] supprimer = { "Supprimer", "Löschen", "Delete", "Rimuovere" };
        /// <summary>
        /// Together with abreviation, this names the text that an abbreviation stands for. The
        /// English entry calls it "Expansion", and the entry's position, not its literal meaning,
        /// decides which language shows it.
        /// </summary>
        public readonly string[] correspondance = { "Correspondance", "Übereinstimmung", "Expansion", "Corrispondenza" };
        public readonly string[] supprimerLigneActive = { "Supprimer la ligne active", "Die aktive Linie löschen", "Remove the active line", "Eliminare la linea attiva" };

        /// <summary>
        /// The French, English and Italian entries are split into two lines by \n. The German entry
        /// stays on one line, so the layout of this message differs by language.
        /// </summary>
        public readonly string[] cleExistePas = {   "Votre clé d'activation n'existe pas, ou est invalide.\nVeuillez saisir ci-dessous votre clé d'activation.",
                                                    "Sie haben noch keinen Aktivierungsschlüssel eingegeben, oder ist dieser ist unzulässig. Geben Sie bitte Ihren Aktivierungsschlüssel unten ein.",
                                                    "Your activation key does not exist, or is invalid.\nPlease enter your activation key below.",
                                                    "La sua chiave di attivazione non esiste o non è valida.\nDigiti prego la sua chiave di attivazione qui sotto."};
        /// <summary>
        /// These are captions for the identification code and the activation key used in licence
        /// activation. The versionLimitee and licenceBKey texts below belong to the same activation
        /// screen vocabulary.
        /// </summary>
        public readonly string[] idCode = { "Code d'identification", "Identifizierungscode", "Identification code", "Codice di identificazione" };
        public readonly string[] cleActivation = { "Clé d'activation", "Aktivierungsschlüssel", "Activation key", "Chiave di attivazione" };
        public readonly string[] versionLimitee = { "Version limitée", "BegrenzteVersion", "Limited version", "Versione limitata" };
        public readonly string[] licenceBKey = { "Licence B-Key - Activation", "B-Key Lizenzaktivierung", "B-Key licence - Activation", "Licenza B-Key - Attivazione" };

        /// <summary>
        /// This starts a group of update notices. Its wording announces an update, and the entries
        /// that follow give the two version captions and a download question.
        /// </summary>
        public readonly string[] nouvelleMiseAJourDispo = { "Une nouvelle mise à jour est disponible.", "Ein neues Update ist vorhanden.", "A new update is available.", "Un nouvo aggiornamento è disponibile." };
        /// <summary>
        /// This entry and versionactuelle both end with a space and a colon in every language, so a
        /// version value can follow on the same line.
        /// </summary>
        public readonly string[] nouvelleVersionDispo = { "Nouvelle version disponible :", "Neu verfügbare Version :", "New version available :", "Nuova versione disponibile :" };
        public readonly string[] versionactuelle = { "Version actuelle :", "Aktuelle Version :", "Current version :", "Versione attuale :" };
        public readonly string[] voulezVousTelecharger = { "Voulez-vous la télécharger?", "Möchten Sie es herunterladen?", "Do you want to download it?", "Desidera scaricarla ?" };
        /// <summary>
        /// The German and English entries are the same word, "Update", at indexes 1 and 2.
        /// </summary>
        public readonly string[] miseAJour = { "Mise à jour", "Update", "Update", "Aggiornamento" };

        public readonly string[] aideEnTete = { "© 2008-2010 Groupe Northwind Accessibilité\nTous droits réservés",
                                                "© 2008-2010 Northwind Barrierefrei Gruppe\nAlle Rechte vorbehalten",
                                                "© 2008-2010 Northwind Access Group\nAll rights reserved",
                                                "© 2008-2010 Gruppo Northwind Accessibilità\nTutti i diritti riservati" };
        /// <summary>
        /// This is a single-paragraph disclaimer of liability in each language, with no line breaks
        /// inside.
        /// </summary>
        public readonly string[] aideAttention = { "Attention : le NWA décline toute responsabilité en cas de problème : physique, informatique ou quel qu'il soit, induit par l'utilisation ou l'installation de ce logiciel.",
                                                   "Achtung! : Die NWA lehnt jede Haftung ab, welche bei Problemem im Hard- und Softwarebereich während der Benutzung oder der Installation des B-Key entstehen können.",
                                                   "Caution: the NWA declines any responsibility in the event of problem: physics, data processing or whatever, induced by the use or the installation of this software.",
                                                   "Attenzione: il NWA declina ogni responsabilità in caso di problema: fisico, informatico o qualunque sia, causato dall'utilizzo o dall'impianto di questo software." };
        /// <summary>
        /// The longest texts in the class. In each language, \n splits them into a description of
        /// what the software does, a line about who carried out the project, and two credit lines.
        /// The product summary here is the one that mentions the configurable toggle key and
        /// one-handed typing.
        /// </summary>
        public readonly string[] aideAuteurs = { "B-Key (Bimanual-Keyboard) est un logiciel s’adressant aux personnes monomanuelles, pour la saisie dactylographique à 5 doigts. Grâce à sa touche bascule configurable, B-Key vous permet de presser toutes les touches d'un clavier standard, à l'aide d'une seule main. Vous gagnerez ainsi en efficacité, en vitesse de frappe, mais aussi et bien sûr en fatigue, car votre poignet restera quasi-immobile !\nProjet réalisé par le Groupe Northwind Accessibilité (NWA), sur une idée originale de la commission technique.\nChef de projet : Luc Berger, informaticien de gestion HES et psychologue, conseiller en accès ergonomique à l'ordinateur.\nDéveloppement : Marc Vidal, civiliste affectation développement, ingénieur EPF en microtechnique.",
                                                "B-Key (Bimanual-Keyboard) ist eine Software, die sich an Menschen richtet, welche den Computer mit einer Hand bedienen. Dank konfigurierbaren Umschalttasten ermöglicht B-Key das Benutzen sämtlicher Tasten einer Standardtastatur mit nur einer Hand. Dies ermöglicht ein effizienteres, schnelleres und ermüdungsfreieres Arbeiten, da die Hand nicht von einer Seite der Tastatur auf die andere hin- und her bewegt werden muss.\nProjekt durchgeführt durch die Northwind Barrierefrei Gruppe (NWA).\nProjektleiter: Luc Berger, Informatiker HES und Psychologe, Berater alternative Eingabesysteme für Computer, NWA.\nEntwicklung: Marc Vidal, Zivildienstleistender, Ingenieur EPF in Mikroingenieurwesen.",
                                                "B-Key (Bimanual-Keyboard) is a software being addressed to mono-manual people, for the typing seizure with 5 fingers. Thanks to its key rocks configurable, B-Key allows you to press all the keys of a standard keyboard, with the assistance of only one hand. You will gain thus in effectiveness, of keying speed, but also and of course in fatigue it, because your wrist will remain quasi-motionless!\nProject carried out by the Northwind Access Group (NWA), on an original idea of the technical commission.\nProject manager: Luc Berger, data processing specialist of management HES and psychologist, adviser in ergonomic access to the computer.\nDevelopment: Marc Vidal, common lawyer assignment development, engineer EPF into microengineering.",
                                                "B-Key (Bimanual-Keyboard) è un software che è destinato alla gente monomanuale, per dattilografare con 5 dita. Con il suo tasto configurabile ribaltabile, B-Key, è possibile premere tutti i tasti di una tastiera standard, utilizzando una sola mano . Migliorerà così la sua efficienza e la sua velocità di battitura, riducendo naturalmente anche la fatica, perché il suo polso rimarrà quasi immobile!\nProgetto realizzato dal Gruppo Northwind Accessibilità (NWA), da un'idea originale della commissione tecnica.\nDirettore di Progetto: Luc Berger, ingegniere in informatica gestionale  HES e psicologo, consulente nell'accesso ergonomico al computer.\nSviluppo: Marc Vidal, volontario servizio civile assegnato allo sviluppo, laureato EPF in micro ingegneria."};
        public readonly string[] aideAvertissement = { "Avertissement : ce logiciel est protégé par la loi relative au droit d'auteur et par les conventions internationales. Toute reproduction ou distribution partielle ou totale de ce logiciel, par quelque moyen que ce soit, est strictement interdite. Toute personne ne respectant pas ces dispositions se rendra coupable de délit de contrefaçon et sera passible de sanctions pénales prévues par la loi.",
                                                       "Warnung: diese Software ist durch internationalePatentrechte geschützt. Jegliche Vervielfältigung, Abänderung oder teilweise sowie komplette Weitergabe ist strikte untersagt. Zuwiederhandelnde Personen, welche diese Bestimmungen missachten, werden strafrechtlich verfolgt.",
                                                       "Warning: this software is protected by the relative law with the royalty and by international conventions. Any reproduction or distribution partial or total of this software, by some means that it is, is strictly prohibited. Any person not respecting these provisions will make herself guilty of forgery offence and will be liable to penal sanctions envisaged by the law.",
                                                       "Avvertimento: questo software è protetto dal diritto d'autore e dalle convenzioni internazionali in vigore. Qualsiasi copia o distribuzione parziale o totale di questo software, in qualunque modo, è rigorosamente proibita. Chiunque non rispetta queste disposizioni si rende colpevole della violazione  del copyright e andrà in contro alle sanzioni penali prevedute dalla legge."};
        #endregion

        #region [ --------- Program  ---------------------- ]
        /// <summary>
        /// Every entry ends with a space, so text appended after it stays separated. None of the
        /// entries ends with a full stop.
        /// </summary>
        public readonly string[] cannotOpen = { "B-Key n'arrive pas à ouvrir ",
                                                "B-Key kann nicht geöffnet werden ",
                                                "B-Key does not manage to open ",
                                                "B-Key non riesce ad aprire "};
        /// <summary>
        /// This is a one-word "Error" text in each language, short enough to serve as a title.
        /// </summary>
        public readonly string[] erreur = { "Erreur", "Fehler", "Error", "Errore" };
        /// <summary>
        /// This message covers an abbreviation that has no text.
        /// </summary>
        public readonly string[] abrevVide = { "L'abréviation que vous voulez ajouter ne contient pas de texte.",
                                               "Die Abkürzung, welche Sie hinzufügen möchten, enthält keinen Text.",
                                               "The abbreviation that you want to add does not contain any text.",
                                               "L'abbreviazione che vuole aggiungere non contiene testo." };
        /// <summary>
        /// All four entries end with a space before the question mark.
        /// </summary>
        public readonly string[] questionTuto = { "Voulez-vous afficher le didacticiel ?",
                                                  "Wollen Sie das Lehrprogramm anschlagen ?",
                                                  "Do you want to start the tutorial ?",
                                                  "Poteste pubblicare l'istruzione ?" };
        /// <summary>
        /// The same sentence, in each language, is also the second line of cannotControl. Editing
        /// one of them leaves the other unchanged.
        /// </summary>
        public readonly string[] controlConnection = { "Veuillez vérifier votre connexion internet.",
                                                       "Überprüfen Sie bitte Ihren Internetanschluss.",
                                                       "Please check your Internet connection.",
                                                       "Verifichi prego la vostar connessione ad Internet." };
        /// <summary>
        /// A continuation meant to follow another text, such as the program name. It has no leading
        /// capital, and it starts with a space for the join.
        /// </summary>
        public readonly string[] cannotDownload2 = { " n'arrive pas à télécharger l'exécutable.",
                                                    " kann die ausfuhrbare Datei nicht herunterzuladen.",
                                                    " does not manage to download the executable.",
                                                    " non arriva a scaricare l'eseguibile." };
        /// <summary>
        /// The figure of 200 characters is written into the text of every entry, not inserted from
        /// a value. A different limit therefore means editing all four strings.
        /// </summary>
        public readonly string[] demoText1 = { "B-Key n'est pas activé! Vous avez choisi d'exécuter B-Key en version de démonstration. Vous pouvez utiliser B-Key de manière limitée pour la saisie de 200 caractères, après lesquelles B-Key se fermera automatiquement.",
                                               "B-Key ist nicht aktiviert! Sie haben die Option B-Key als Demoversion ausgewählt. Sie können B-Key in der Demoversion benutzen, können aber nur 200 Zeichen erfassen. Danach wir B-Key autotmatisch beendet.",
                                               "B-Key is not activated! You chose to carry out B-Key in demonstration version. You can use B-Key in manner limited for the seizure of 200 characters, after which B-Key will be closed automatically.",
                                               "B-Key non è attivata! Ha scelto di utilizzarre il B-Key nella sua versione di dimostrazione. Può utilizzare B-Key nel modo limitato perdattilografare solo 200 caratteri, dopo di che B-Key si chiuderà automaticamente."};
        /// <summary>
        /// This is a short title-style name for the demonstration mode, in the same four-language
        /// order.
        /// </summary>
        public readonly string[] versionDemo = { "Version de démonstration",
                                                 "Demoversion",
                                                 "Demonstration version",
                                                 "Versione di dimostrazione" };
        /// <summary>
        /// The wording says the 200 allowed characters have been used and the program will close.
        /// It repeats the figure from demoText1, so the two must be kept in step by hand.
        /// </summary>
        public readonly string[] demoText2 = { "Vous utilisez la version de démonstration de B-Key. Les 200 caractères autorisés on été saisis, B-Key va se fermer automatiquement. Pour utilisez la version complète, veuillez acquérir votre clé d'activation.",
                                               "Sie haben die Option B-Key als Demoversion ausgewählt. Sie können B-Key in der Demoversion benutzen, können aber nur 200 Zeichen erfassen. Danach wir B-Key autotmatisch beendet.Um die Vollversion zu verwenden, erwerben Sie bitte Ihren Aktivierungsschlüssel.",
                                               "You use the demonstration version of B-Key. The 200 authorized characters were seized, B-Key will be closed automatically. To use the full version, please acquire your activation key.",
                                               "Sta utilizzando la versione di dimostrazione del B-KEy. I 200 caratteri autorizzati sono stati dattilografati, B-Key sta per chiudersi automaticamente. Per usare la versione completa, acquisti prego la sua chiave di attivazione."};
        /// <summary>
        /// The name of the C# type int appears inside escaped double quotes, so the message refers
        /// to converting the key to that integer type.
        /// </summary>
        public readonly string[] clePasConvertible = { "La clé d'activation n'est pas convertible en \"int\".",
                                                       "Der Aktivierungsschlüssel ist nicht in \"int\" umwandelbar.",
                                                       "The activation key is not convertible in \"int\".",
                                                       "La chiave di attivazione non è convertibil in \"int\"." };
        /// <summary>
        /// Every entry ends with a space. The German one ends with "Datei : ", a caption form,
        /// while the others end mid-sentence before the file name position.
        /// </summary>
        public readonly string[] cannotWrite = { "B-Key n'arrive pas à écrire dans le fichier ",
                                                 "B-Key kann nicht in die Datei schreiben. Datei : ",
                                                 "B-Key does not manage to write in the file ",
                                                 "B-Key non riesce a scrivere nel file " };
        /// <summary>
        /// This states the rule for the activation key: digits only.
        /// </summary>
        public readonly string[] cleQueChiffres = { "La clé d'activation ne doit contenir que des chiffres.",
                                                    "Der Aktivierungsschlüssel kann nur Ziffern enthalten.",
                                                    "The activation key should contain only numerals.",
                                                    "La chiave di attivazione deve contenere soltanto cifre." };
        /// <summary>
        /// This reports that the entered key is wrong, as distinct from cleQueChiffres, which is
        /// about its form.
        /// </summary>
        public readonly string[] cleFausse = { "La clé que vous avez entrée est erronée.",
                                               "Der eingegebene Schlüssel ist ungültig.",
                                               "The key that you entered is erroneous.",
                                               "La chiave che ha digitata è sbagliata."};
        /// <summary>
        /// The French, German and English entries have three lines separated by \n. The Italian
        /// entry joins its first two sentences on one line and breaks only before the closing
        /// question. Each entry ends with a yes/no question about starting the limited version.
        /// </summary>
        public readonly string[] noAdmin = { "La licence n'est pas activée et vous n'êtes pas administrateur de l'ordinateur.\nVous pouvez seulement utiliser la version limitée ou quitter B-Key.\nVoulez vous démarrer la version limitée ?",
                                             "Die B-Key Lizenz ist nicht aktiviert und Sie sind nicht als Administrator angemeldet.\nSie haben die Wahl B-Key als Demoversion zu benutzen oder zu beenden.\nMöchten Sie die B-Key Demoversion starten?",
                                             "The licence is not activated and you are not administrator of the computer.\nYou can only use the limited version or quit B-Key.\nDo you want to start the limited version?",
                                             "La Licenza non è attivata e non siete amministratore del computer. Potete usare soltanto la versione limitata o lasciare il B-Key.\nVolete iniziare la versione limitata ?" };
        /// <summary>
        /// The message points to a manual chapter and subchapter by their quoted titles, written
        /// with escaped quotes. Those titles have to match the manual's headings in each language.
        /// </summary>
        public readonly string[] winVista = { "Vous utilisez Windows Vista, ce programme ne fonctionne que si l'UAC est désactivé.\nLa marche à suivre pour désactiver l'UAC se trouve dans le manuel de B-Key dans le sous chapitre \"Windows Vista\" du chapitre \"Installation\".",
                                              "Sie benutzen Windows Vista und dieses Programm funktioniert nur, wenn die UAC desaktiviert ist. Die Vorgehensweise zur Deaktivierung der UAC wird im Handbuch des B-Keys im Unterkapitel \"Windows Vista\" des Kapitels \"Installation\" erläutert.",
                                              "You are using Windows Vista and this software works only if UAC is disable. The procedure to follow to disable UAC is in the manual of B-Key in minor-chapter \"Windows Vista\" of chapter \"Installation\".",
                                              "Lei utilizza Windows Vista e questo programma funziona esclusivamente se UAC è disattivato. Le indicazioni per disattivarlo si trovano nel manuale \"B-Key\" al paragrafo \"Windows Vista\" nel capitolo \"Installazione\"."};
        /// <summary>
        /// Unlike cannotDownload2, this one starts with the program's own name and ends with a full
        /// stop, so it is a complete sentence.
        /// </summary>
        public readonly string[] cannotDownload = { "B-Key n'arrive pas à télécharger l'exécutable.",
                                                    "B-Key kann die ausfuhrbare Datei nicht herunterzuladen.",
                                                    "B-Key does not manage to download the executable.",
                                                    "B-Key non arriva a scaricare l'eseguibile." };
        /// <summary>
        /// This has two lines. The second line, after \n, is the same sentence as controlConnection
        /// in each language.
        /// </summary>
        public readonly string[] cannotControl = { "B-Key n'arrive pas à contrôler s'il y a de nouvelles mises à jour.\nVeuillez vérifier votre connexion internet.",
                                                        "B-Key kann nicht prüfen, ob neue Updates zu Verfügung stehen.\nÜberprüfen Sie bitte Ihren Internetanschluss.",
                                                        "B-Key does not manage to control if there are new updates.\nPlease check your Internet connection.",
                                                        "B-Key non riesce a controllare se ci sono nuovi aggiornamenti disponibili.\nVerifichi prego la vostar connessione ad Internet." };
        /// <summary>
        /// This is the notice for the case where an update check finds nothing newer.
        /// </summary>
        public readonly string[] noUpdateAvailable = { "Il n'y a pas de nouvelles mises à jour disponibles.",
                                                       "Es liegen keine neuen Updates vor.",
                                                       "There are no new updates available.",
                                                       "Non ci sono nuovi aggiornamenti disponibili." };
        /// <summary>
        /// This reports an abbreviation that is already in the list.
        /// </summary>
        public readonly string[] abrevExisteDeja = { "Cette abréviation existe déjà dans votre liste.",
                                                     "Diese Abkürzung besteht bereits in Ihrer Liste.",
                                                     "This abbreviation already exists in your list.",
                                                     "Questa abbreviazione è già registrata nella sua lista." };
        /// <summary>
        /// This states the rule for abbreviation characters: the 26 letters of the alphabet in
        /// lower and upper case, which gives 52 allowed characters. The French, English and Italian
        /// entries also name digits and accented letters as excluded, while the German entry names
        /// only special characters.
        /// </summary>
        public readonly string[] limiteAlphabete = { "Les abréviations sont limitées aux 26 lettres de l'alphabet en minuscule et majuscule.\nLes chiffres, les lettres accentuées ou autres caractères spéciaux ne peuvent pas être utilisés.",
                                                     "Die Abkürzungen sind auf 26 Buchstaben des Alphabetes in Klein- und Grossschreibweise begrenzt.\nSonderzeichen können nicht benutzt werden.",
                                                     "The abbreviations are limited to the 26 letters of the alphabet into lower-case and capital.\nNumerals, accentuated letters or other special characters cannot be used.",
                                                     "Le abbreviazioni sono limitate alle 26 lettere dell'alfabeto in lettere minuscole ed maiuscole.\nLe cifre, le lettere con accento o gli altri caratteri speciali non possono essere utilizzati." };
        /// <summary>
        /// This is a short heading-style text on the same subject as limiteAlphabete. Of all four
        /// entries, only the German one is a single compound word.
        /// </summary>
        public readonly string[] abreviationLimitation = { "Abréviation - limitation",
                                                           "Abkürzungsbegrenzung",
                                                           "Abbreviation - limitation",
                                                           "Abbreviazione - limitazione" };
        #endregion
    }
}
