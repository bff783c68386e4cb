/*
 * Drives the main window: it gathers an RPS file, an RPA file and two chaining files with a status
 * and a processing period, runs the service-layer processing on them, and packs the results into
 * an archive, a backup zip and viewable reports. Load works out the installation and working
 * directories, checks six installed binaries against the configured signature, fills the period
 * combos and restores saved choices. The process button runs the RPS step, then the RPA step, and,
 * when neither threw, the log, archive and backup steps. Export and e-POP then reuse the archive
 * that run left behind, gated by a shared validity flag. Working-folder paths are built by
 * appending configuration-keyed suffixes to the working directory.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Configuration;
using System.Collections;
using System.IO;
using Quatevia.PIVOINE.COMMON;
using Quatevia.PIVOINE.SERVICE;
using Quatevia.PIVOINE.Properties;
using GestionArchivePop;
using UtilPOP;
using Quatevia.Commun.ParametrageRepertoire;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace Quatevia.PIVOINE
{
    public partial class frmPivoine : Form
    {
        #region VARIABLES PRIVEES
        /// <summary>
        /// Error dataset from the last RPS run. It starts empty, so the CTLS report can open before
        /// any processing, and it is replaced by rps.CtlsLog only when the whole RPS chain
        /// completes without throwing.
        /// </summary>
        dsCtls _CtlsLog = new dsCtls();
        /// <summary>
        /// Error dataset from the last RPA run. It starts empty and is replaced by rpa.CtlaLog only
        /// when both RPA steps complete without throwing.
        /// </summary>
        dsCtla _CtlaLog = new dsCtla();
        /// <summary>
        /// Set to true at the start of each run and cleared when the RPS or RPA chain throws.
        /// Export and e-POP refuse to act while it is false, and it stays false after load until a
        /// run takes place.
        /// </summary>
        private bool _bTt_Valid;
        /// <summary>
        /// Full path of the .rimp.zip archive written by GenExp. Export copies from this path, so
        /// it only holds a value after a run that reached GenExp.
        /// </summary>
        private string _cheminArchive;
        /// <summary>
        /// Directory of the running executable. It is the source of the bundled bd, doc, sys and
        /// ref files, the location of the files hashed for the signature, and a forbidden export
        /// destination.
        /// </summary>
        private string _repInst;
        /// <summary>
        /// Root of the working tree. Every configured subfolder is appended to it as a plain string
        /// suffix with no separator added, so those settings must carry their own leading
        /// separators.
        /// </summary>
        private string _repTrav;
        #endregion

        #region CONSTRUCTEUR
        public frmPivoine()
        {
            InitializeComponent();
        }
        #endregion

        #region LOAD
        /// <summary>
        /// Startup sequence. Any exception aborts the remaining steps and is only shown in a
        /// message box, which leaves the form open with whatever had been set up so far.
        /// </summary>
        private void frmPivoine_Load(object sender, EventArgs e)
        {
            try
            {
                // The installation directory comes from the executable's own path, not from the
                // current directory.
                FileInfo fi = new FileInfo(Application.ExecutablePath);
                _repInst = fi.DirectoryName;
                // When no working directory has been saved, it falls back to the roaming
                // application-data folder plus the REP_TRAVAIL suffix.
                if (string.IsNullOrEmpty(Quatevia.Commun.ParametrageRepertoire.Properties.Settings.Default.RepertoireTravail))
                {
                    _repTrav = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + ConfigurationSettings.AppSettings["REP_TRAVAIL"];
                }
                else
                {
                    _repTrav = Quatevia.Commun.ParametrageRepertoire.Properties.Settings.Default.RepertoireTravail;
                }

                // Assigned before the version check and InitParams, so the Utils calls made during
                // the rest of load see this working directory.
                Utils.RepTrav = _repTrav;

                // The hash of the installed binaries must equal the SIGNATURE setting. A mismatch
                // throws here, so the combos, the directories and the saved parameters are never
                // set up.
                if (CalcCtlVersion() != ConfigurationSettings.AppSettings["SIGNATURE"]) throw new Exception(Message.VERSION_INCORRECT);
                // Both combos are filled before InitParams, because InitParams selects items in
                // them by index and by text.
                RenseigneComboMois();
                RenseigneComboAnnee();
                // No run has been validated yet, so export and e-POP are refused until Traiter
                // succeeds.
                _bTt_Valid = false;
                // Creates the working folders that Traiter, the reports and the manual lookup
                // later rely on.
                InitDir();
                InitParams();
                // Affiche FINESS et statut dans titre Pivoine
                MAJ_InfoTitre();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Message.ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region BOUTONS
        /// <summary>
        /// Choosing an RPS file also reads the FINESS from its first record. If that read fails,
        /// the path is cleared; File.Exists is false for an empty path, so Traiter then skips the
        /// RPS step.
        /// </summary>
        private void btnExploreFichierRPS_Click(object sender, EventArgs e)
        {
            try
            {
                if (ofdFichier.ShowDialog() == DialogResult.OK)
                {
                    txtFichierRPS.Text = ofdFichier.FileName;
                    // The status radio button must already be set, because GetFINESS uses it to
                    // choose between the establishment FINESS and the geographic FINESS.
                    GetFINESS(txtFichierRPS.Text);
                }
            }
            catch (Exception ex)
            {
                txtFichierRPS.Clear();
                MessageBox.Show(ex.Message, Message.ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnExploreFichierRPA_Click(object sender, EventArgs e)
        {
            try
            {
                if (ofdFichier.ShowDialog() == DialogResult.OK)
                {
                    txtFichierRPA.Text = ofdFichier.FileName;
                    // The RPA file goes through the same first-line FINESS extraction as the RPS
                    // file, and its result overwrites the saved FINESS.
                    GetFINESS(txtFichierRPA.Text);

                }
            }
            catch (Exception ex)
            {
                txtFichierRPA.Clear();
                MessageBox.Show(ex.Message, Message.ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The chaining files are only stored as paths here; nothing reads them until Traiter hands
        /// them to the RPS processing.
        /// </summary>
        private void btnExploreFichierAnoHosp_Click(object sender, EventArgs e)
        {
            try
            {
                if (ofdFichier.ShowDialog() == DialogResult.OK)
                {
                    txtFichierAnoHosp.Text = ofdFichier.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Message.ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// If this path is left empty or points to no file, Traiter offers to generate the file
        /// after the preliminary RPS control.
        /// </summary>
        private void btnExploreFichierHospPmsi_Click(object sender, EventArgs e)
        {
            try
            {
                if (ofdFichier.ShowDialog() == DialogResult.OK)
                {
                    txtFichierHospPmsi.Text = ofdFichier.FileName;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Message.ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Full processing run. It cleans the working folders, saves the chosen parameters, runs
        /// the RPS chain and then the RPA chain, and builds outputs only when neither chain threw.
        /// Each chain has its own catch, so a failing RPS step still lets the RPA step run, and the
        /// reports are opened in every case.
        /// </summary>
        private void btnTraiter_Click(object sender, EventArgs e)
        {
            try
            {
                // Empties the files, export and log folders first, so that outputs left by a
                // previous run cannot end up in this run's archive or reports.
                Clean_All();
                // Parameters are saved before processing, because the archive name and header are
                // later read back through Utils (ReturnParams, LireANNEE, LireTRIMESTRE,
                // LireFINESS).
                MAJ_Params();
                // The run counts as valid until one of the chains throws.
                _bTt_Valid = true;

                this.Cursor = Cursors.AppStarting;
                // Starts as success; any failing block below overwrites it with TRAIT_ERRONE.
                string resultat = Message.TRAITEMENT_OK;

                #region RPS
                try
                {
                    // A missing or empty RPS path skips the whole RPS chain silently and leaves
                    // _bTt_Valid untouched.
                    if (File.Exists(txtFichierRPS.Text))
                    {
                        TraitementRPS rps = new TraitementRPS();
                        rps.BDgf = rdbDGF.Checked;
                        // Convert.ToInt32 turns a null SelectedItem, meaning no year was chosen,
                        // into 0.
                        rps.Annee = Convert.ToInt32(cbxAnneeTraitement.SelectedItem);
                        rps.FichierAnoHosp = txtFichierAnoHosp.Text;
                        rps.FichierHospPmsi = txtFichierHospPmsi.Text;
                        rps.FichierRPS = txtFichierRPS.Text;
                        // The raw combo index is passed on, not a computed quarter number.
                        rps.IndexCombo = cbxMoisTraitement.SelectedIndex;
                        rps.RepTrav = _repTrav;

                        // The preliminary control runs before the user is asked about the
                        // HOSP-PMSI file, so it happens whatever the user answers.
                        rps.Tt_Preli_RPS();

                        // VERIFIER L'EXISTANCE DU FICHIER HOSP_PSMI #
                        // Si : le fichier n'existe pas, on demande : confirmation de la création de ce fichier HOSP_PMSI
                        if (File.Exists(txtFichierHospPmsi.Text) == false)
                        {
                            // Yes makes the processing generate the file and writes the new path
                            // back into the text box. No keeps whatever path the box held, which
                            // may be empty.
                            DialogResult res = MessageBox.Show(Message.HOSP_PMSI_NON_TROUVE, Message.CONF_OPERATION, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (res == DialogResult.Yes)
                            {
                                rps.Creer_HOSP_PMSI();
                                txtFichierHospPmsi.Text = rps.FichierHospPmsi;
                            }
                            else
                            {
                                rps.FichierHospPmsi = txtFichierHospPmsi.Text;
                            }
                        }
                        // Anonymisation runs before chaining, and _CtlsLog is replaced only after
                        // both have finished.
                        rps.Anonymiser_RPS();
                        rps.Chainer_RPS();
                        _CtlsLog = rps.CtlsLog;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Message.PROB_TRAITEMENT + Environment.NewLine + ex.Message, Message.INFO,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    resultat = Message.TRAIT_ERRONE;
                    _bTt_Valid = false;
                }
                #endregion

                #region RPA
                try
                {
                    // The RPA chain runs whatever the outcome of the RPS chain, and a missing RPA
                    // path skips it silently.
                    if (File.Exists(txtFichierRPA.Text))
                    {
                        TraitementRPA rpa = new TraitementRPA();
                        rpa.RepTrav = _repTrav;
                        rpa.FichierRPA = txtFichierRPA.Text;
                        rpa.Annee = Convert.ToInt32(cbxAnneeTraitement.SelectedItem);
                        rpa.BDgf = rdbDGF.Checked;
                        // The same month combo index is passed on, here as the quarter index.
                        rpa.IndexComboTrimestre = cbxMoisTraitement.SelectedIndex;
                        rpa.RepTrav = _repTrav;
                        rpa.Tt_Preli_RPA();
                        rpa.Anonymiser_RPA();

                        // _CtlaLog is replaced only when preliminary control and anonymisation
                        // both completed.
                        _CtlaLog = rpa.CtlaLog;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Message.PROB_TRAITEMENT + Environment.NewLine + ex.Message, Message.INFO,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    resultat = Message.TRAIT_ERRONE;
                    _bTt_Valid = false;
                }
                #endregion

                try
                {
                    // Log handling, the archive and the backup run only when neither chain threw.
                    // With neither input file present the flag stays true, so these steps still
                    // run and GenExp finds nothing to move.
                    if (_bTt_Valid)
                    {
                        GestLogGen();
                        GenExp();
                        GestFicSauv();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Message.PROB_TRAITEMENT + Environment.NewLine + ex.Message, Message.INFO, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Failures in these three steps mark the result as erroneous but leave
                    // _bTt_Valid as it was.
                    resultat= Message.TRAIT_ERRONE;
                }
                finally
                {
                    //VISUALISATION
                    GestLogGen();

                    // Removes every non-.zip file from the export folder, leaving the archive for
                    // export and e-POP. This also runs after a failed run.
                    SupprFicExp();
                    // Reports are opened by simulating menu clicks. A non-blank path is enough to
                    // trigger them even if the file did not exist; in that case each file-based
                    // report shows the "not generated" message.
                    if (txtFichierRPS.Text.Trim() != "")
                    {
                        mniRapportFormatRPS.PerformClick();
                        mniRapportPreliminaireRPS.PerformClick();
                        mniRapportChainageSejour.PerformClick();
                        mniControleSequenceCTLS.PerformClick();

                    }

                    if (txtFichierRPA.Text.Trim() != "")
                    {
                        mniRapportFormatRPA.PerformClick();
                        mniRapportPreliminaireRPA.PerformClick();
                        mniControleActeCTLA.PerformClick();
                    }
                }
                // The final message reflects whichever failure was last recorded by the three try
                // blocks above.
                MessageBox.Show(resultat, Message.INFO, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Message.ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void aProposToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows the about box modally.
                APropos f = new APropos();
                f.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Message.ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies the archive left by the last valid run to a folder the user picks; the archive is
        /// not rebuilt here.
        /// </summary>
        private void btnExporter_Click(object sender, EventArgs e)
        {
            string cheminArchive = _cheminArchive;

            try
            {
                if (_bTt_Valid == true)
                {
                    // Only the archive's file name is used, so the copy keeps the same name in the
                    // destination folder.
                    FileInfo ficAr = new FileInfo(cheminArchive);
                    fbdExport.Description = Message.ENREGISTREMENT_EXPORT;
                    switch (fbdExport.ShowDialog(this))
                    {
                        case DialogResult.Cancel:
                            MessageBox.Show(Message.EXPORT_ANNULE);
                            return;
                        case DialogResult.OK:
                            DirectoryInfo selectedDir = new DirectoryInfo(fbdExport.SelectedPath);
                            // Refuses any destination whose full path begins with the installation
                            // directory, for example a subfolder of the installed application.
                            if (selectedDir.FullName.StartsWith(_repInst))
                            {
                                MessageBox.Show(Message.ENREGISTREMENT_INCORRECT_REP_INST, Message.INFO, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            // An existing file of the same name is overwritten only if the user
                            // answers Yes. No abandons the export without the closing message.
                            if (File.Exists(selectedDir.FullName + "\\" + ficAr.Name) && MessageBox.Show(Message.REMPLACE_FICHIER_EXPORT, Message.EXPORT, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                return;

                            // The copy source is the archive that the last processing built.
                            File.Copy(cheminArchive, selectedDir.FullName + "\\" + ficAr.Name, true);
                            MessageBox.Show(string.Format(Message.EXPORT_OK, ficAr.Name, selectedDir.FullName), Message.EXPORT, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            break;
                    }
                    // Reached after a successful copy; Cancel returns before reaching it.
                    MessageBox.Show(Message.EXPORT_TERMINE, Message.INFO, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // Without a valid run, both the warning and the closing message are shown.
                    MessageBox.Show(Message.TRAIT_EXPORT_INVALIDE, Message.AVERTISSEMENT, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MessageBox.Show(Message.EXPORT_TERMINE, Message.INFO, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(Message.PROB_EXPORT + Environment.NewLine + ex.Message, Message.ERREUR, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        private void btnFermer_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Hands the last archive to the e-POP application: it finds the archive, locates
        /// e-POP.exe, writes both locations into ini files and starts the program.
        /// </summary>
        private void btnAjoutPanierEPop_Click(object sender, EventArgs e)
        {
            string NomEpop = string.Empty;
            string pathEpop = string.Empty;

            try
            {
                if (_bTt_Valid == true)
                {
                    string repExport = _repTrav + "\\export";
                    // Uses the literal export subfolder and takes the first .rimp.zip found there.
                    // After a run, SupprFicExp has left only zip files in that folder.
                    string[] FicExport = Directory.GetFiles(repExport, "*.rimp.zip");
                    if (FicExport.Length > 0)
                    {
                        // Rebuilds the full path from the file name; the existence check below
                        // catches a file that vanished since the listing.
                        NomEpop = new FileInfo(FicExport[0]).Name;
                        NomEpop = repExport + "\\" + NomEpop;
                        if (File.Exists(NomEpop) == false)
                        {
                            MessageBox.Show(Message.FICHIER_EXPORT_NON_EXIST, Message.EXPORT_EPOP, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else
                    {
                        MessageBox.Show(Message.FICHIER_EXPORT_NON_EXIST, Message.EXPORT_EPOP, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // pathEpop starts empty, so the EMPLACEMENT_EPOP setting is always the first
                    // location tried.
                    if (pathEpop == string.Empty || pathEpop == @"C:\Program Files\POP-PSY\e-POP\")
                        pathEpop = ConfigurationSettings.AppSettings["EMPLACEMENT_EPOP"];
                    FileInfo fileEpop = new FileInfo(pathEpop + "\\e-POP.exe");
                    // If e-POP.exe is not found there, the user is asked for its folder once. A
                    // chosen folder without e-POP.exe ends the operation with an error.
                    if (fileEpop.Exists == false)
                    {
                        MessageBox.Show(Message.REP_DEFAUT_EPOP_NON_EXIST, Message.AVERTISSEMENT, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        //Demander l'emplacement de l'installation d'epop
                        fbdExport.Description = Message.EMPLACEMENT_EPOP;
                        // These settings stay on the shared dialog for every later use of
                        // fbdExport in this form.
                        fbdExport.ShowNewFolderButton = false;
                        if (fbdExport.ShowDialog() == DialogResult.Cancel)
                        {
                            MessageBox.Show(Message.EXPORT_ANNULE);
                            return;
                        }
                        else
                        {
                            pathEpop = fbdExport.SelectedPath;
                            FileInfo fileEPop2 = new FileInfo(pathEpop + "\\e-POP.exe");
                            if (fileEPop2.Exists == false)
                            {
                                MessageBox.Show(Message.EPOP_REP_NON_EXIST + pathEpop, Message.EXPORT_EPOP, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                    }
                    #region Préparation lancement EPOP
                    DirectoryInfo diTravail = new DirectoryInfo(_repTrav);
                    IniFile ini;
                    // Reuses the first .ini file in the working directory. When there is none, a
                    // path is formed from the FICHIER_INI setting.
                    FileInfo[] fiIni = diTravail.GetFiles("*.ini");
                    if (fiIni.Length > 0)
                        ini = new IniFile(fiIni[0].FullName);
                    else
                        ini = new IniFile(_repTrav + ConfigurationSettings.AppSettings["FICHIER_INI"]);

                    // Stores the chosen e-POP folder in the application's ini under Param/RepEpop.
                    ini.IniWriteValue("Param", "RepEpop", pathEpop);
                    IniFile iniEpop = new IniFile(pathEpop + "\\epop.ini");
                    // Writes the archive path into e-POP's own epop.ini under export/nomfic before
                    // the process is started.
                    iniEpop.IniWriteValue("export", "nomfic", NomEpop);
                    Process.Start(pathEpop + "\\e-POP.exe");
                    #endregion
                }
                else
                {
                    MessageBox.Show(Message.EXPORT_POP_IMPOSSIBLE, Message.AVERTISSEMENT, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                // Any failure in this sequence is reported under the e-POP export title.
                MessageBox.Show("Exportation" + Environment.NewLine + ex.Message, Message.EXPORT_EPOP, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }


        #endregion

        #region MENU
        #region Visualiser
        private void mniRapportChainageSejour_Click(object sender, EventArgs e)
        {
            // Each file-based Visualiser entry passes a configured log file name to VisuLog, which
            // opens it from the log folder.
            VisuLog(ConfigurationSettings.AppSettings["RAPPORT_CHAINAGE_SEJOUR"]);
        }

        private void mniErreurAnoHospChainageSejour_Click(object sender, EventArgs e)
        {
            VisuLog(ConfigurationSettings.AppSettings["ERREUR_ANO_HOSP_CHAINAGE_SEJOUR"]);
        }

        private void mniErreurHospPmsiChainageSejour_Click(object sender, EventArgs e)
        {
            VisuLog(ConfigurationSettings.AppSettings["ERREUR_HOSP_PMSI_CHAINAGE_SEJOUR"]);
        }

        private void mniRapportPreliminaireRPS_Click(object sender, EventArgs e)
        {
            VisuLog(ConfigurationSettings.AppSettings["RAPPORT_PRELIMINAIRE_RPS"]);
        }

        private void mniListeErreurEnregistrementPreliminaireRPS_Click(object sender, EventArgs e)
        {
            VisuLog(ConfigurationSettings.AppSettings["RAPPORT_LISTE_ERREUR_ENREGIST_PRE_RPS"]);
        }

        private void mniRapportFormatRPS_Click(object sender, EventArgs e)
        {
            VisuLog(ConfigurationSettings.AppSettings["RAPPORT_FORMAT_RPS"]);
        }

        private void mniEnregistrementErreurFormatRPS_Click(object sender, EventArgs e)
        {
            VisuLog(ConfigurationSettings.AppSettings["ENREGISTREMENT_ERREUR_FORMAT_RPS"]);
        }

        /// <summary>
        /// Unlike the file-based logs, CTLS errors come from the in-memory dataset of the last RPS
        /// run (table ERREUR) and open in a non-modal viewer. The cursor is reset even when opening
        /// fails.
        /// </summary>
        private void mniControleSequenceCTLS_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                frmReportView f = new frmReportView();
                f.ModuleRapport = frmReportView.Module.Ctls;
                f.RepertoireTravail = _repTrav;
                f.TitreReport = Message.RAPPORT_CTLS;
                f.DataSetXml = _CtlsLog;
                f.NomDataTable = "ERREUR";
                f.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message,"Erreur",MessageBoxButtons.OK);
            }
            this.Cursor = Cursors.Default;
        }

        private void mniRapportPreliminaireRPA_Click(object sender, EventArgs e)
        {
            VisuLog(ConfigurationSettings.AppSettings["RAPPORT_PRELIMINAIRE_RPA"]);
        }

        private void mniListeEnregistrementErreurPreliminaireRPA_Click(object sender, EventArgs e)
        {
            VisuLog(ConfigurationSettings.AppSettings["LISTE_ERREUR_ENREGIST_PRE_RPA"]);
        }

        private void mniRapportFormatRPA_Click(object sender, EventArgs e)
        {
            VisuLog(ConfigurationSettings.AppSettings["RAPPORT_FORMAT_RPA"]);
        }

        private void mniListeEnregistrementErreurFormatRPA_Click(object sender, EventArgs e)
        {
            VisuLog(ConfigurationSettings.AppSettings["ENREGISTREMENT_ERREUR_FORMAT_RPA"]);
        }

        /// <summary>
        /// Same as the CTLS view, but built from the RPA dataset of the last run.
        /// </summary>
        private void mniControleActeCTLA_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                frmReportView f = new frmReportView();
                f.ModuleRapport = frmReportView.Module.Ctla;
                f.RepertoireTravail = _repTrav;
                f.TitreReport = Message.RAPPORT_CTLA;
                f.DataSetXml = _CtlaLog;
                f.NomDataTable = "ERREUR";
                f.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Erreur", MessageBoxButtons.OK);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the directory settings form non-modally with the current working directory. This
        /// form reads the saved working directory only at load, so a change made there does not
        /// alter _repTrav in the current session.
        /// </summary>
        private void mniParamRep_Click(object sender, EventArgs e)
        {
            Parametrage p = new Parametrage();
            p.RepAncien = _repTrav;
            p.Show();
        }

        private void mniExportParam_Click(object sender, EventArgs e)
        {
            // Parameters are exported under the name PIVOINE to export.zip in the chosen folder.
            // The boolean result of ExporterParametre decides which message is shown.
            if (fbdExport.ShowDialog() == DialogResult.OK)
            {
                if (Quatevia.Commun.ParametrageRepertoire.ParamRepertoire.ExporterParametre("PIVOINE", fbdExport.SelectedPath + "\\export.zip"))
                    MessageBox.Show(string.Format(Message.EXPORT_PARAM_OK, fbdExport.SelectedPath + "\\export.zip"), "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show(Message.EXPORT_PARAM_KO, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mniImportParam_Click(object sender, EventArgs e)
        {
            // Reuses the same open-file dialog as the input-file buttons.
            if (ofdFichier.ShowDialog() == DialogResult.OK)
            {
                // Imported parameters are unpacked under the local application data QUATEVIA
                // folder. They take effect through the settings read at load, so a restart may be
                // needed.
                if (Quatevia.Commun.ParametrageRepertoire.ParamRepertoire.ImporterParametre(ofdFichier.FileName, Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\QUATEVIA\\"))
                    MessageBox.Show(Message.IMPORT_PARAM_OK, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show(Message.IMPORT_PARAM_KO, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion
        #region ?
        /// <summary>
        /// The manual is looked up in the working directory's doc folder, where InitDir copies the
        /// installed doc files. Any exception while opening it is reported as a missing PDF viewer.
        /// </summary>
        private void manuelDutilisationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                if (File.Exists(_repTrav + "\\doc\\pivoine.pdf") == true)
                    Utils.OuvrirDocument(_repTrav + "\\doc\\pivoine.pdf");
                else
                    MessageBox.Show("La documentation n'est pas présente, votre installation doit être incomplète.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch
            {
                MessageBox.Show("Vous n'avez pas l'application pour visualiser le manuel d'utilisation" + Environment.NewLine + "Veuillez installer l'application Acrobat Reader", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }
        #endregion

        #endregion

        #region METHODES PRIVEES

        /// <summary>
        /// Builds the log path as working directory + REP_LOG + file name and opens it with its
        /// associated program. A missing file shows the "report not generated" message instead.
        /// </summary>
        private void VisuLog(string sNomFicLog)
        {
            if (File.Exists(_repTrav +ConfigurationSettings.AppSettings["REP_LOG"] + sNomFicLog))
            {
                Utils.OuvrirDocument(_repTrav +ConfigurationSettings.AppSettings["REP_LOG"] + sNomFicLog);
            }
            else
            {
                MessageBox.Show(Message.RAPPORT_NON_GENERER, Message.INFO, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Years come from the ComboAnnee group of the embedded parameter resource and are added as
        /// strings in resource order. InitParams later matches the saved year against this text.
        /// </summary>
        private void RenseigneComboAnnee()
        {
            try
            {
                UtileConfig conf = new UtileConfig(Resources.Parametre);
                string[] postes = conf.GetGroupeValeur("ComboAnnee");
                foreach (string s in postes)
                {
                    cbxAnneeTraitement.Items.Add(s);
                }
            }
            catch (Exception exp)
            {
                throw new PivoineException(exp.Message, exp, "RenseigneComboMois");
            }
        }

        /// <summary>
        /// Entries come from the ComboMois group. Their order defines the index that InitParams
        /// restores and that TraitementRPS and TraitementRPA receive.
        /// </summary>
        private void RenseigneComboMois()
        {
            try
            {
                UtileConfig conf = new UtileConfig(Quatevia.PIVOINE.Properties.Resources.Parametre);
                string[] postes = conf.GetGroupeValeur("ComboMois");
                foreach (string s in postes)
                {
                    cbxMoisTraitement.Items.Add(s);
                }
            }
            catch (Exception exp)
            {
                throw new PivoineException(exp.Message, exp, "RenseigneComboMois");
            }
        }

        /// <summary>
        /// Makes sure each configured working subfolder exists, then refreshes bd, doc, sys and ref
        /// from the installation directory. Both branches end with a fresh copy, so at every start
        /// the working copies are replaced by the installed files and local edits there are lost.
        /// </summary>
        private void InitDir()
        {
            FileInfo fi;
            string repAppli;

            // Create directorys if not exist
            try
            {
                if (!Directory.Exists(_repTrav))
                {
                    Directory.CreateDirectory(_repTrav);
                }
                if (!Directory.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIERS"]))
                {
                    Directory.CreateDirectory(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIERS"]);
                }
                if (!Directory.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_SAUVEGARDE"]))
                {
                    Directory.CreateDirectory(_repTrav + ConfigurationSettings.AppSettings["REP_SAUVEGARDE"]);
                }
                if (!Directory.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_LOG"]))
                {
                    Directory.CreateDirectory(_repTrav + ConfigurationSettings.AppSettings["REP_LOG"]);
                }
                if (!Directory.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_EXPORT"]))
                {
                    Directory.CreateDirectory(_repTrav + ConfigurationSettings.AppSettings["REP_EXPORT"]);
                }
                if (!Directory.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_BD"]))
                {
                    Directory.CreateDirectory(_repTrav + ConfigurationSettings.AppSettings["REP_BD"]);
                }
                if (!Directory.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_DOC"]))
                {
                    Directory.CreateDirectory(_repTrav + ConfigurationSettings.AppSettings["REP_DOC"]);
                }
                if (!Directory.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_SYS"]))
                {
                    Directory.CreateDirectory(_repTrav + ConfigurationSettings.AppSettings["REP_SYS"]);
                }
                if (!Directory.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_REF"]))
                {
                    Directory.CreateDirectory(_repTrav + ConfigurationSettings.AppSettings["REP_REF"]);
                }
                if (!Directory.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_TEMP"]))
                {
                    Directory.CreateDirectory(_repTrav + ConfigurationSettings.AppSettings["REP_TEMP"]);
                }

                // Only top-level files are copied; subfolders of the installed directories are
                // ignored.
                repAppli = _repInst + "\\bd";
                if (Directory.Exists(repAppli))
                {
                    string[] txtFiles = Directory.GetFiles(repAppli);
                    foreach (string txtFile in txtFiles)
                    {
                        fi = new FileInfo(txtFile);
                        if (!File.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_BD"] + fi.Name))
                        {
                            File.Copy(fi.FullName, _repTrav + ConfigurationSettings.AppSettings["REP_BD"] + fi.Name, true);
                        }
                        else
                        {
                            File.Delete(_repTrav + ConfigurationSettings.AppSettings["REP_BD"] + fi.Name);
                            File.Copy(fi.FullName, _repTrav + ConfigurationSettings.AppSettings["REP_BD"] + fi.Name, true);
                        }
                    }
                }
                repAppli = _repInst + "\\doc";
                if (Directory.Exists(repAppli))
                {
                    string[] docs = Directory.GetFiles(repAppli);
                    foreach (string docF in docs)
                    {
                        fi = new FileInfo(docF);
                        if (!File.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_DOC"] + fi.Name))
                        {
                            File.Copy(fi.FullName, _repTrav + ConfigurationSettings.AppSettings["REP_DOC"] + fi.Name, true);
                        }
                        else
                        {
                            File.Delete(_repTrav + ConfigurationSettings.AppSettings["REP_DOC"] + fi.Name);
                            File.Copy(fi.FullName, _repTrav + ConfigurationSettings.AppSettings["REP_DOC"] + fi.Name, true);
                        }
                    }
                }

                repAppli = _repInst + "\\sys";
                if (Directory.Exists(repAppli))
                {
                    string[] txtFiles = Directory.GetFiles(repAppli);
                    foreach (string txtFile in txtFiles)
                    {
                        fi = new FileInfo(txtFile);
                        if (!File.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_SYS"] + fi.Name))
                        {
                            File.Copy(fi.FullName, _repTrav + ConfigurationSettings.AppSettings["REP_SYS"] + fi.Name, true);
                        }
                        else
                        {
                            File.Delete(_repTrav + ConfigurationSettings.AppSettings["REP_SYS"] + fi.Name);
                            File.Copy(fi.FullName, _repTrav + ConfigurationSettings.AppSettings["REP_SYS"] + fi.Name, true);
                        }
                    }
                }

                repAppli = _repInst + "\\ref";
                if (Directory.Exists(repAppli))
                {
                    string[] txtFiles = Directory.GetFiles(repAppli);
                    foreach (string txtFile in txtFiles)
                    {
                        fi = new FileInfo(txtFile);
                        if (!File.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_REF"] + fi.Name))
                        {
                            File.Copy(fi.FullName, _repTrav + ConfigurationSettings.AppSettings["REP_REF"] + fi.Name, true);
                        }
                        else
                        {
                            File.Delete(_repTrav + ConfigurationSettings.AppSettings["REP_REF"] + fi.Name);
                            File.Copy(fi.FullName, _repTrav + ConfigurationSettings.AppSettings["REP_REF"] + fi.Name, true);
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                throw new PivoineException(exp.Message, exp, "InitDir");
            }
        }

        /// <summary>
        /// Restores the status, period and year saved by earlier sessions, clears the saved FINESS,
        /// and writes the period back in the same form MAJ_Params uses.
        /// </summary>
        private void InitParams()
        {
            try
            {
                // Le statut, le trimestre, l'année et le FINESS sont sauvegardé d'une utilisation sur l'autre
                // On récupère depuis le fichier .ini ces données d'une utilisation précédente

                string sComboIndex = Utils.LireTRIMESTRE();
                // A stored quarter of "0" selects index 4, and any other value n selects index
                // n-1; for example "3" selects index 2. A non-numeric value throws and aborts
                // load.
                if (string.IsNullOrEmpty(sComboIndex))
                {
                    // Si getIni = Blanc ALORS ComboIndex = -1
                    cbxMoisTraitement.SelectedIndex = -1;
                }
                else
                {
                    // Sinon c'est un trimestre
                    if (sComboIndex == "0")
                        cbxMoisTraitement.SelectedIndex = 4;
                    else
                        cbxMoisTraitement.SelectedIndex = Convert.ToInt32(sComboIndex) - 1;
                }

                string sAnneeCourante = Utils.LireANNEE();
                if (string.IsNullOrEmpty(sAnneeCourante))
                {
                    // Si getIni = Blanc ALORS ComboAnnee = -1
                    cbxAnneeTraitement.SelectedIndex = -1;
                }
                else
                {
                    // Sinon c'est l'année courante
                    int i = 0;
                    // Exact text search. A saved year missing from the list falls back to the
                    // first entry.
                    while (i < cbxAnneeTraitement.Items.Count && string.Compare(sAnneeCourante, cbxAnneeTraitement.Items[i].ToString()) != 0)
                    {
                        i++;
                    }
                    if (i < cbxAnneeTraitement.Items.Count)
                        cbxAnneeTraitement.SelectedIndex = i;
                    else
                        cbxAnneeTraitement.SelectedIndex = 0;
                }

                //Statut
                int statut = Utils.LireStatut();
                // The status integer is compared as text with the two status constants. Any other
                // value leaves both radio buttons unchanged, and the designer leaves them
                // unchecked.
                if (statut.ToString() == Parametre.STATUT_DGF)
                {
                    rdbDGF.Checked = true;
                    rdbOQN.Checked = false;
                }
                else if (statut.ToString() == Parametre.STATUT_OQN)
                {
                    rdbDGF.Checked = false;
                    rdbOQN.Checked = true;
                }

                // The saved FINESS is cleared at each start, so it only reappears once an RPS or
                // RPA file is picked.
                Utils.RAZ_FINESS();
                MAJ_InfoTitre();
                // The quarter is stored as MAJ_Params stores it. With no quarter selected nothing
                // is stored, so that the next start does not select the period stored as 0.
                if (cbxMoisTraitement.SelectedIndex != -1)
                {
                    int iPeriode;
                    Utils.CalcNoTrimestre(out iPeriode, cbxMoisTraitement.SelectedIndex);
                    // Saves the status read from storage, not the state of the radio buttons.
                    Utils.SaveParams(iPeriode, Convert.ToInt32(cbxAnneeTraitement.SelectedItem), statut);
                }
            }
            catch (Exception exp)
            {
                throw new PivoineException(exp.Message, exp, "InitParam");
            }
        }


        /// <summary>
        /// The title shows the product name and version, plus the saved FINESS in brackets when one
        /// exists. txtFINESS is only updated in that case.
        /// </summary>
        private void MAJ_InfoTitre()
        {
            // Affiche FINESS et statut dans titre Pivoine
            string sFINESS = Utils.LireFINESS();
            if (sFINESS.Trim() == "" || sFINESS == null)
                this.Text = Application.ProductName + " " + Application.ProductVersion;
            else
            {
                this.Text = Application.ProductName + " " + Application.ProductVersion + "  ["  + sFINESS  + "]";
                txtFINESS.Text = sFINESS;
            }

        }


        /// <summary>
        /// Reads the first line: characters 0-8 hold the establishment FINESS and 9-17 the
        /// geographic FINESS. DGF uses the first, otherwise the second. The value must be two
        /// digits or 2A/2B followed by seven digits; "2A1234567" passes and "2C1234567" fails. A
        /// valid value is saved with both raw codes and shown in the title.
        /// </summary>
        private void GetFINESS(string FileName)
        {
            // FINESS ETAB déterminé à partir du FICHIER RPS (Statut DGF : FINESS ETAB  -  Statut OQN : FINESS GEO)
            StreamReader file = new StreamReader(FileName, Encoding.Default);

            try
            {
                string FINESSEtab, FinessGeo, sFINESS = string.Empty;
                // An empty file yields a null line, and a first line shorter than 18 characters
                // makes Substring throw. Both surface as PivoineException, and the calling button
                // clears its path.
                string line = file.ReadLine();
                // Lecture des 18 premiers caracteres d'enregistrement 1
                FINESSEtab = line.Substring(0, 9);
                FinessGeo = line.Substring(9, 9);
                if (rdbDGF.Checked == true)
                    sFINESS = FINESSEtab;
                else
                    sFINESS = FinessGeo;

                if (System.Text.RegularExpressions.Regex.IsMatch(sFINESS, @"^(\d{2}|[2][AB])\d{7}$") == false)
                {
                    throw new Exception(string.Format(Message.FORMAT_FINESS_INCORRECT, sFINESS) + Environment.NewLine + FileName);
                }
                Utils.SaveFINESS(sFINESS,FINESSEtab,FinessGeo);
                MAJ_InfoTitre();
            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, Message.DETERMINATION_FINESS_IMP);
            }
            finally
            {
                // The reader is opened before the try and closed in finally, so it is closed on
                // success and on failure.
                file.Close();
            }
        }

        /// <summary>
        /// Empties the files and export folders, reconfigures PivoineManager with the working
        /// directory, then empties the log folder.
        /// </summary>
        private void Clean_All()
        {
            try
            {
                Clean_Dossier(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIERS"]);
                Clean_Dossier(_repTrav + ConfigurationSettings.AppSettings["REP_EXPORT"]);
                PivoineManager.RepTrav = _repTrav;
                PivoineManager.ReConfigure();
                Clean_Dossier(_repTrav + ConfigurationSettings.AppSettings["REP_LOG"]);
            }
            catch (Exception exp)
            {
                throw new PivoineException(exp.Message, exp, "Clean_All");
            }
        }

        /// <summary>
        /// Deletes only the files directly in the folder; subfolders and their contents are kept.
        /// The first failing delete stops the loop and leaves the remaining files.
        /// </summary>
        private void Clean_Dossier(string sDir)
        {
            DirectoryInfo di = new DirectoryInfo(sDir);
            FileInfo[] fi = di.GetFiles();
            try
            {
                for (int i = 0; i < fi.Length; i++)
                {
                    fi[i].Delete();
                }
            }
            catch (Exception exp)
            {
                throw new PivoineException(exp.Message, exp, "Clean Dossier");
            }
        }

        private void MAJ_Params()
        {
            // The status defaults to DGF and switches to OQN only when that radio button is
            // checked, so having no selection is saved as DGF.
            Int32 iPeriode, iStatut;
            // Sauvegarde le statut, le trimestre, l'année et le FINESS d'une utilisation sur l'autre
            try
            {
                iStatut = Convert.ToInt32(Parametre.STATUT_DGF);
                if (rdbOQN.Checked == true) iStatut = Convert.ToInt32(Parametre.STATUT_OQN);

                // Utils derives the period number from the combo index and saves it with the year
                // and status. GenExp and GestFicSauv later read these values back through Utils.
                Utils.CalcNoTrimestre(out iPeriode , cbxMoisTraitement.SelectedIndex);
                Utils.SaveParams(iPeriode, Convert.ToInt32(cbxAnneeTraitement.SelectedItem), iStatut);
                MAJ_InfoTitre();
            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, "Maj Params");
            }
        }

        private void GestLogGen()
        {
            // The return value is not used here. For each of the four error files present under
            // REP_FICHIER, a move is done whose source and destination are built from the same
            // settings.
            Utils.ReturnParams();

            // ANO-HOSP
            if (File.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] +ConfigurationSettings.AppSettings["ERREUR_ANO_HOSP_CHAINAGE_SEJOUR"]))
            {
                File.Move(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + ConfigurationSettings.AppSettings["ERREUR_ANO_HOSP_CHAINAGE_SEJOUR"], _repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + ConfigurationSettings.AppSettings["ERREUR_ANO_HOSP_CHAINAGE_SEJOUR"]);
            }

            // HOSP-PMSI
            if (File.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + ConfigurationSettings.AppSettings["ERREUR_HOSP_PMSI_CHAINAGE_SEJOUR"]))
            {
                File.Move(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + ConfigurationSettings.AppSettings["ERREUR_HOSP_PMSI_CHAINAGE_SEJOUR"], _repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + ConfigurationSettings.AppSettings["ERREUR_HOSP_PMSI_CHAINAGE_SEJOUR"]);
            }

            // RPA
            if (File.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + ConfigurationSettings.AppSettings["ENREGISTREMENT_ERREUR_FORMAT_RPA"]))
            {
                File.Move(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + ConfigurationSettings.AppSettings["ENREGISTREMENT_ERREUR_FORMAT_RPA"], _repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + ConfigurationSettings.AppSettings["ENREGISTREMENT_ERREUR_FORMAT_RPA"]);
            }

            // RPS
            if (File.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + ConfigurationSettings.AppSettings["ENREGISTREMENT_ERREUR_FORMAT_RPS"]))
            {
                File.Move(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + ConfigurationSettings.AppSettings["ENREGISTREMENT_ERREUR_FORMAT_RPS"], _repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + ConfigurationSettings.AppSettings["ENREGISTREMENT_ERREUR_FORMAT_RPS"]);
            }
        }

        /// <summary>
        /// Builds the .rimp.zip archive. It empties the export folder, fills the archive header
        /// from saved parameters, moves each of up to five produced files from the files folder
        /// into export under the common base name, computes an ID over them, then builds and
        /// verifies the archive.
        /// </summary>
        private void GenExp()
        {
            string strNomFicZIP = Utils.ReturnParams();
            string ficIN = string.Empty;
            string ficOUT = string.Empty;
            string[] tabFichiers = new string[5] { "rps.rpsa", "rps.ctls", "chainage.ano.txt", "rpa.r3a", "rpa.ctla" };
            // The base name comes from Utils.ReturnParams, so the saved parameters must be
            // current. The path is recorded for btnExporter.
            string fileOut = _repTrav + ConfigurationSettings.AppSettings["REP_EXPORT"] + strNomFicZIP + ".rimp.zip";
            _cheminArchive = fileOut;
            string statut = "dgf";
            string typeArch = "rimp";

            // When neither radio button is checked, the status stays "dgf".
            if (rdbDGF.Checked == true)
                statut = "dgf";
            else if (rdbOQN.Checked == true)
                statut = "oqn";

            #region Variables locales
            string extension;
            try
            {
                Clean_Dossier(_repTrav + ConfigurationSettings.AppSettings["REP_EXPORT"]);

                ePOPArchive epopAr = new ePOPArchive();
                epopAr.Annee = Utils.LireANNEE();
                epopAr.Finess = Utils.LireFINESS();
                // The period is the saved quarter times three, padded to two digits: "2" gives
                // "06" and "4" gives "12". A non-numeric saved quarter throws here.
                epopAr.Periode = Convert.ToString(Convert.ToInt32(Utils.LireTRIMESTRE()) * 3).PadLeft(2, '0');
                epopAr.ArchiveFilePath = fileOut;
                epopAr.Statut = statut;
                epopAr.ApplicationCible = "mat2a";
                epopAr.ChampPMSI = "psy";
                epopAr.TypeArchive = typeArch;
                epopAr.ApplicationGeneratrice = Application.ProductName + " " + Application.ProductVersion;
                // The same installed-binaries hash checked at load is recorded as the generator
                // signature.
                epopAr.SignatureApplicationGeneratrice = CalcCtlVersion();
                epopAr.NbPartiesArchive = "1";
                epopAr.NumeroArchive = "0";
                epopAr.DatafileName = "Data.zip";

                // Génération des fichiers avec l'extension .ano  : txt
                #region Remplacement des txt par des .ano dans le repertoire export
                // Liste des fichiers qui composent l'archive après renommage et déplacement dans le répertoire d'export.
                System.Collections.ArrayList LstFichier = new System.Collections.ArrayList(tabFichiers.Length);
                // Remplacement de l'extension txt par la .ano dans les noms de fichiers.
                foreach (string FichierIn in tabFichiers)
                {
                    extension = "";
                    FileInfo fi = new FileInfo(FichierIn);
                    // Sources are looked up in REP_FICHIERS. Absent files are skipped and do not
                    // enter the archive.
                    ficIN = _repTrav + ConfigurationSettings.AppSettings["REP_FICHIERS"] + FichierIn;
                    if (File.Exists(ficIN) == true)
                    {
                        //Modifier nom des fichiers txt (extension txt->ano) dans le repertoire tmp
                        if (fi.Extension == ".txt")
                        {
                            // FileInfo.Extension keeps only the last suffix, so "chainage.ano.txt"
                            // gives ".txt" and becomes base + ".ano", while "rps.rpsa" keeps
                            // ".rpsa". The five resulting extensions are all different, so the
                            // files do not collide under the common base name.
                            extension = ".ano";
                        }
                        else
                        {
                            extension = fi.Extension;
                        }
                        ficOUT = _repTrav + ConfigurationSettings.AppSettings["REP_EXPORT"] + strNomFicZIP + extension;
                        // Files are moved, not copied, so they no longer exist in REP_FICHIERS
                        // after this step.
                        File.Move(ficIN, ficOUT);
                        LstFichier.Add(ficOUT);
                        // Ajout du fichier à l'archive courante
                        epopAr.ajoutFichier(ficOUT);
                    }
                }
                #endregion

                #region Tableau de string des Fichiers qui composent l'archive
                // Copie de la liste vers un tableau de string.
                LstFichier.TrimToSize();
                // The moved paths are copied into a string array, the form CalculVersion takes for
                // the archive ID.
                string[] FichierArchive = new string[LstFichier.Count];
                int j = 0;
                foreach (string s in LstFichier)
                {
                    FichierArchive[j] = s;
                    j++;
                }
                // Fin copie 
                LstFichier.Clear();
                #endregion

                #region Calcul de la signature du package
                // The ID is computed from the moved files before the archive is built from them.
                epopAr.ArchiveID = ControlIntegrite.CalculVersion(FichierArchive);
                epopAr.RepertoireTemporaire = _repTrav + ConfigurationSettings.AppSettings["REP_TEMP"];
                //Construction
                epopAr.construitArchive();
                //Vérification
                epopAr.verifieArchive(fileOut);
                //Razser l'objet
                epopAr.razArchive();
                #endregion

            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, "Création de l'archive");
            }
            finally
            {
                strNomFicZIP = null; ficIN = null; ficOUT = null; tabFichiers = null;
            }
            #endregion

        }

        /// <summary>
        /// Hashes six fixed files in the installation directory with
        /// ControlIntegrite.CalculVersion. Load compares the result with the SIGNATURE setting and
        /// GenExp stores it in the archive, so both depend on exactly these six files.
        /// </summary>
        private string CalcCtlVersion()
        {
            string[] tabFichiers = new string[6];
            int i = 0;
            try
            {
                tabFichiers[i++] = _repInst + "\\atihutils.dll";
                tabFichiers[i++] = _repInst + "\\ControlIntegrite.dll";
                tabFichiers[i++] = _repInst + "\\crcmagic.dll";
                tabFichiers[i++] = _repInst + "\\GestionArchivePOP.dll";
                tabFichiers[i++] = _repInst + "\\pivoine.exe";
                tabFichiers[i++] = _repInst + "\\verifCRC.dll";
                return ControlIntegrite.CalculVersion(tabFichiers);
            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, "Signature de l'application");
            }
            finally
            {
                tabFichiers = null;
            }
        }

        /// <summary>
        /// Writes a backup zip under REP_SAUVEGARDE, named from the saved parameters. The input
        /// side gets the chosen files and the generated intermediates; the output side gets the
        /// export files except .sig and all logs. The intermediates are deleted in finally even if
        /// the backup fails.
        /// </summary>
        private void GestFicSauv()
        {
            OSauvegarde zipOut = new OSauvegarde();
            try
            {
                #region SAVE
                // The destination folder and name are set first, from REP_SAUVEGARDE and
                // ReturnParams.
                zipOut.MajParam(_repTrav + ConfigurationSettings.AppSettings["REP_SAUVEGARDE"], Utils.ReturnParams());

                //Fichier in
                if (File.Exists(txtFichierRPS.Text))
                    zipOut.AjoutZipIn(txtFichierRPS.Text);
                if (File.Exists(txtFichierRPA.Text))
                    zipOut.AjoutZipIn(txtFichierRPA.Text);
                if (File.Exists(txtFichierAnoHosp.Text))
                    zipOut.AjoutZipIn(txtFichierAnoHosp.Text);
                if (File.Exists(txtFichierHospPmsi.Text))
                    zipOut.AjoutZipIn(txtFichierHospPmsi.Text);

                if (File.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + "hosp_pmsi.autogen.txt"))
                    zipOut.AjoutZipIn(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + "hosp_pmsi.autogen.txt");

                if (File.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + "rps.ctrl.txt"))
                    zipOut.AjoutZipIn(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + "rps.ctrl.txt");

                if (File.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + "rpa.ctrl.txt"))
                    zipOut.AjoutZipIn(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + "rpa.ctrl.txt");


                //Fichier out
                //Files
                // ajout des fichiers correspondant aux enregistrements en erreur
                foreach (string sFile in Directory.GetFiles(_repTrav + "\\export"))
                    if (sFile.EndsWith(".sig") == false)
                        zipOut.AjoutZipOut(sFile, false);

                //LOG
                // ajout des fichiers correspondant aux log
                foreach (string sFile in Directory.GetFiles(_repTrav + "\\log"))
                    zipOut.AjoutZipOut(sFile, true);

                // The zip is created only after all entries are registered, and zipOut is disposed
                // in finally whatever happens.
                zipOut.CreaSauvegarde();
                #endregion
            }
            catch (Exception ex)
            {
                throw new PivoineException(ex.Message, ex, "Sauvegarde");
            }
            finally
            {
                zipOut.Dispose();

                // The intermediates hosp_pmsi.autogen.txt, rps.ctrl.txt and rpa.ctrl.txt are
                // removed from REP_FICHIER after the backup attempt, so they survive only inside
                // the backup.
                if (File.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + "hosp_pmsi.autogen.txt"))
                {
                    File.Delete(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + "hosp_pmsi.autogen.txt");
                }

                if (File.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + "rps.ctrl.txt"))
                {
                    File.Delete(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + "rps.ctrl.txt");
                }

                if (File.Exists(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + "rpa.ctrl.txt"))
                {
                    File.Delete(_repTrav + ConfigurationSettings.AppSettings["REP_FICHIER"] + "rpa.ctrl.txt");
                }
            }
        }

        /// <summary>
        /// Deletes every file in the export folder whose extension is not exactly ".zip", such as
        /// .sig files and renamed outputs. The archive base.rimp.zip has the extension ".zip" and
        /// is kept; the comparison is case-sensitive.
        /// </summary>
        private void SupprFicExp()
        {
            foreach (string sFile in Directory.GetFiles(_repTrav + ConfigurationSettings.AppSettings["REP_EXPORT"]))
            {
                FileInfo fi = new FileInfo(sFile);
                if (fi.Extension != ".zip")
                    File.Delete(sFile);
            }
        }
        #endregion
    }
}
