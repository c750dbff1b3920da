/*
 * Checks a web server for a newer version and, with the user's consent, opens the setup file's
 * address. The constructor joins a base URL with the version-file and setup names. control
 * downloads the version text, compares it as a number with the running version and, if it is
 * newer, asks the user before getUpdate hands the setup URL to the shell. Every message picks its
 * text by casting the langue value to an array index, so each array lists French, German, English
 * and Italian in enum order. In auto mode, nothing is shown unless an update exists.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.Diagnostics;
using System.IO;
using System.Globalization;

namespace B_Key
{
    class update
    {
        /// <summary>
        /// Values 0 to 3 index the message arrays below, so this order must match theirs.
        /// </summary>
        public enum langue
        {
            francais,
            allemand,
            anglais,
            italien
        }

        /// <summary>
        /// auto suppresses the connection-error and no-update messages; manual shows both.
        /// </summary>
        public enum updateType
        {
            manual,
            auto
        }
        /// <summary>
        /// The connection and download texts start with a space because appName is placed in front
        /// of them.
        /// </summary>
        private readonly string[] txtNotConnected = { " n'arrive pas à contrôler s'il y a de nouvelles mises à jour.\nVeuillez vérifier votre connexion internet.",
                                               " kann nicht prüfen, ob neue Updates zu Verfügung stehen.\nÜberprüfen Sie bitte Ihren Internetanschluss.",
                                               " does not manage to control if there are new updates.\nPlease check your Internet connection.",
                                               " non riesce a controllare se ci sono nuovi aggiornamenti disponibili.\nVerifichi prego la vostar connessione ad Internet." },
                        txtNewUpdateDispo = { "Une nouvelle mise à jour est disponible.\n",
                                              "Ein neues Update ist vorhanden.\n",
                                              "A new update is available.\n",
                                              "Un nouvo aggiornamento è disponibile.\n" },
                        txtNewVersionDispo = { "Nouvelle version disponible : ",
                                               "Neu verfügbare Version : ",
                                               "New version available : ",
                                               "Nuova versione disponibile : " },
                        txtActualVersion = { "Version actuelle : ",
                                               "Aktuelle Version : ",
                                               "Current version : ",
                                               "Versione attuale : " },
                        txtDownload = { "Voulez-vous la télécharger?",
                                        "Möchten Sie es herunterladen?",
                                        "Do you want to download it?",
                                        "Desidera scaricarla ?" },
                        txtAJour = { "Il n'y a pas de nouvelles mises à jour disponibles.",
                                     "Es liegen keine neuen Updates vor.",
                                     "There are no new updates available.",
                                     "Non ci sono nuovi aggiornamenti disponibili." },
                        txtUpdate = { "Mise à jour",
                                      "Update",
                                      "Update",
                                      "Aggiornamento" },
                        txtCannotDownload = { " n'arrive pas à télécharger l'exécutable.",
                                              " kann die ausfuhrbare Datei nicht herunterzuladen.",
                                              " does not manage to download the executable.",
                                              " non arriva a scaricare l'eseguibile." };
        private string urlText, urlSetup, appName;

        /// <summary>
        /// Both URLs share the base plus at most one added slash, so a base of "dl" or "dl/" with
        /// "ver.txt" gives "dl/ver.txt" either way.
        /// </summary>
        public update(string url, string fileName, string setupName, string applicationName)
        {    
            if (url[url.Length - 1] != '/')
            {
                urlText = url + "/";
                urlSetup = urlText;
            }
            else
            {
                urlText = url;
                urlSetup = url;
            }

            urlText += fileName;
            urlSetup += setupName;
            appName = applicationName;
        }

        /// <summary>
        /// Returns true only when a newer version was found, the user chose Yes and the setup URL
        /// was launched.
        /// </summary>
        public bool control(string actualVersion, updateType type, langue lan)
        {
            
            string versionTxt;
            // The whole response body, decoded as code page 850, is taken as the version number.
            try
            {
                // Create a request for the URL. 		
                HttpWebRequest WebRequestObject = (HttpWebRequest)HttpWebRequest.Create(urlText); WebRequestObject.Method = "GET";
                // Get the response.
                HttpWebResponse WebResponseObject = (HttpWebResponse)WebRequestObject.GetResponse();
                // Get the stream containing all content returned by the requested server.
                System.IO.Stream streamObject = WebResponseObject.GetResponseStream();
                // Open the stream using a StreamReader for easy access.
                System.IO.StreamReader streamReader = new System.IO.StreamReader(streamObject, Encoding.GetEncoding(850));
                // Read the entire stream content.
                versionTxt = streamReader.ReadToEnd();
                // Cleanup
                streamReader.Close();
                streamObject.Close();
                WebResponseObject.Close();
            }
            catch 
            {
                // In auto mode a failed request falls through with version 0.0. That is not
                // greater than any non-negative current version, so the check ends silently in the
                // else branch.
                versionTxt = "0.0";
                if (type != updateType.auto)
                {
                    MessageBox.Show(appName + txtNotConnected[(int)lan], txtUpdate[(int)lan], MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }


            // Both versions are parsed as doubles with the invariant culture, so '.' is the
            // decimal mark on any locale. For example, "2.1" against "2.0" offers the update.
            if (Convert.ToDouble(versionTxt, CultureInfo.InvariantCulture) > Convert.ToDouble(actualVersion, CultureInfo.InvariantCulture))
            {
                string message = txtNewUpdateDispo[(int)lan];
                message += txtNewVersionDispo[(int)lan] + appName + " " + versionTxt + "\n";
                message += txtActualVersion[(int)lan] + appName + " " + actualVersion + "\n";
                message += txtDownload[(int)lan];

                // Yes is the default button.
                DialogResult result1 = MessageBox.Show(message, txtUpdate[(int)lan], MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (result1 == DialogResult.Yes)
                    return getUpdate(urlSetup, lan);
                else
                    return false;
            }
            else
            {
                if (type != updateType.auto)
                    MessageBox.Show(txtAJour[(int)lan], txtUpdate[(int)lan], MessageBoxButtons.OK, MessageBoxIcon.Information);

                return false;
            }
        }

        /// <summary>
        /// Starting a URL through ProcessStartInfo lets the shell open it with its associated
        /// program. Any failure is reported with appName and returns false.
        /// </summary>
        private bool getUpdate(string url, langue lan)
        {
            try
            {
                ProcessStartInfo download = new ProcessStartInfo(url);
                Process.Start(download);
            }
            catch
            {
                MessageBox.Show(appName + txtCannotDownload[(int)lan], "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
    }
}
