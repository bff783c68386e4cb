namespace Quatevia.PIVOINE
{
    partial class frmPivoine
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPivoine));
            this.grbStatut = new System.Windows.Forms.GroupBox();
            this.rdbOQN = new System.Windows.Forms.RadioButton();
            this.rdbDGF = new System.Windows.Forms.RadioButton();
            this.grbPeriodeTraitement = new System.Windows.Forms.GroupBox();
            this.cbxAnneeTraitement = new System.Windows.Forms.ComboBox();
            this.cbxMoisTraitement = new System.Windows.Forms.ComboBox();
            this.grbHospitalisation = new System.Windows.Forms.GroupBox();
            this.btnExploreFichierRPS = new System.Windows.Forms.Button();
            this.txtFichierRPS = new System.Windows.Forms.TextBox();
            this.lblFichierRPS = new System.Windows.Forms.Label();
            this.grbActiviteAmbulatoire = new System.Windows.Forms.GroupBox();
            this.btnExploreFichierRPA = new System.Windows.Forms.Button();
            this.txtFichierRPA = new System.Windows.Forms.TextBox();
            this.lblFichierRPA = new System.Windows.Forms.Label();
            this.grbChainage = new System.Windows.Forms.GroupBox();
            this.btnExploreFichierHospPmsi = new System.Windows.Forms.Button();
            this.txtFichierHospPmsi = new System.Windows.Forms.TextBox();
            this.lblFichierHospPmsi = new System.Windows.Forms.Label();
            this.btnExploreFichierAnoHosp = new System.Windows.Forms.Button();
            this.txtFichierAnoHosp = new System.Windows.Forms.TextBox();
            this.lblFichierAnoHosp = new System.Windows.Forms.Label();
            this.btnTraiter = new System.Windows.Forms.Button();
            this.btnExporter = new System.Windows.Forms.Button();
            this.btnAjoutPanierEPop = new System.Windows.Forms.Button();
            this.btnFermer = new System.Windows.Forms.Button();
            this.ofdFichier = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.visualiserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chaînageDesSéjoursToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mniRapportChainageSejour = new System.Windows.Forms.ToolStripMenuItem();
            this.mniErreurAnoHospChainageSejour = new System.Windows.Forms.ToolStripMenuItem();
            this.mniErreurHospPmsiChainageSejour = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.contrôlePréliminaireDesRPSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mniRapportPreliminaireRPS = new System.Windows.Forms.ToolStripMenuItem();
            this.mniListeErreurEnregistrementPreliminaireRPS = new System.Windows.Forms.ToolStripMenuItem();
            this.contrôleDeFormatDesRPSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mniRapportFormatRPS = new System.Windows.Forms.ToolStripMenuItem();
            this.mniEnregistrementErreurFormatRPS = new System.Windows.Forms.ToolStripMenuItem();
            this.mniControleSequenceCTLS = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.contrôlePréliminaireDesRPAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mniRapportPreliminaireRPA = new System.Windows.Forms.ToolStripMenuItem();
            this.mniListeEnregistrementErreurPreliminaireRPA = new System.Windows.Forms.ToolStripMenuItem();
            this.contrôleDeFormatDesRPAToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mniRapportFormatRPA = new System.Windows.Forms.ToolStripMenuItem();
            this.mniListeEnregistrementErreurFormatRPA = new System.Windows.Forms.ToolStripMenuItem();
            this.mniControleActeCTLA = new System.Windows.Forms.ToolStripMenuItem();
            this.paramétrageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mniParamRep = new System.Windows.Forms.ToolStripMenuItem();
            this.mniExportParam = new System.Windows.Forms.ToolStripMenuItem();
            this.mniImportParam = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.aProposToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manuelDutilisationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fbdExport = new System.Windows.Forms.FolderBrowserDialog();
            this.lblFINESS = new System.Windows.Forms.Label();
            this.txtFINESS = new System.Windows.Forms.TextBox();
            this.grbStatut.SuspendLayout();
            this.grbPeriodeTraitement.SuspendLayout();
            this.grbHospitalisation.SuspendLayout();
            this.grbActiviteAmbulatoire.SuspendLayout();
            this.grbChainage.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbStatut
            // 
            this.grbStatut.Controls.Add(this.rdbOQN);
            this.grbStatut.Controls.Add(this.rdbDGF);
            this.grbStatut.Location = new System.Drawing.Point(12, 66);
            this.grbStatut.Name = "grbStatut";
            this.grbStatut.Size = new System.Drawing.Size(200, 100);
            this.grbStatut.TabIndex = 0;
            this.grbStatut.TabStop = false;
            this.grbStatut.Text = "Statut";
            // 
            // rdbOQN
            // 
            this.rdbOQN.AutoSize = true;
            this.rdbOQN.Location = new System.Drawing.Point(24, 65);
            this.rdbOQN.Name = "rdbOQN";
            this.rdbOQN.Size = new System.Drawing.Size(63, 17);
            this.rdbOQN.TabIndex = 1;
            this.rdbOQN.TabStop = true;
            this.rdbOQN.Text = "ex-OQN";
            this.rdbOQN.UseVisualStyleBackColor = true;
            // 
            // rdbDGF
            // 
            this.rdbDGF.AutoSize = true;
            this.rdbDGF.Location = new System.Drawing.Point(24, 30);
            this.rdbDGF.Name = "rdbDGF";
            this.rdbDGF.Size = new System.Drawing.Size(61, 17);
            this.rdbDGF.TabIndex = 0;
            this.rdbDGF.TabStop = true;
            this.rdbDGF.Text = "ex-DGF";
            this.rdbDGF.UseVisualStyleBackColor = true;
            // 
            // grbPeriodeTraitement
            // 
            this.grbPeriodeTraitement.Controls.Add(this.cbxAnneeTraitement);
            this.grbPeriodeTraitement.Controls.Add(this.cbxMoisTraitement);
            this.grbPeriodeTraitement.Location = new System.Drawing.Point(234, 65);
            this.grbPeriodeTraitement.Name = "grbPeriodeTraitement";
            this.grbPeriodeTraitement.Size = new System.Drawing.Size(244, 100);
            this.grbPeriodeTraitement.TabIndex = 1;
            this.grbPeriodeTraitement.TabStop = false;
            this.grbPeriodeTraitement.Text = "Période de traitement";
            // 
            // cbxAnneeTraitement
            // 
            this.cbxAnneeTraitement.FormattingEnabled = true;
            this.cbxAnneeTraitement.Location = new System.Drawing.Point(159, 45);
            this.cbxAnneeTraitement.Name = "cbxAnneeTraitement";
            this.cbxAnneeTraitement.Size = new System.Drawing.Size(79, 21);
            this.cbxAnneeTraitement.TabIndex = 1;
            // 
            // cbxMoisTraitement
            // 
            this.cbxMoisTraitement.FormattingEnabled = true;
            this.cbxMoisTraitement.Location = new System.Drawing.Point(6, 45);
            this.cbxMoisTraitement.Name = "cbxMoisTraitement";
            this.cbxMoisTraitement.Size = new System.Drawing.Size(147, 21);
            this.cbxMoisTraitement.TabIndex = 0;
            // 
            // grbHospitalisation
            // 
            this.grbHospitalisation.Controls.Add(this.btnExploreFichierRPS);
            this.grbHospitalisation.Controls.Add(this.txtFichierRPS);
            this.grbHospitalisation.Controls.Add(this.lblFichierRPS);
            this.grbHospitalisation.Location = new System.Drawing.Point(12, 172);
            this.grbHospitalisation.Name = "grbHospitalisation";
            this.grbHospitalisation.Size = new System.Drawing.Size(839, 100);
            this.grbHospitalisation.TabIndex = 2;
            this.grbHospitalisation.TabStop = false;
            this.grbHospitalisation.Text = "Hospitalisation";
            // 
            // btnExploreFichierRPS
            // 
            this.btnExploreFichierRPS.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExploreFichierRPS.Image = global::Quatevia.PIVOINE.Properties.Resources.folder_view3;
            this.btnExploreFichierRPS.Location = new System.Drawing.Point(802, 31);
            this.btnExploreFichierRPS.Name = "btnExploreFichierRPS";
            this.btnExploreFichierRPS.Size = new System.Drawing.Size(31, 34);
            this.btnExploreFichierRPS.TabIndex = 2;
            this.btnExploreFichierRPS.UseVisualStyleBackColor = true;
            this.btnExploreFichierRPS.Click += new System.EventHandler(this.btnExploreFichierRPS_Click);
            // 
            // txtFichierRPS
            // 
            this.txtFichierRPS.Location = new System.Drawing.Point(98, 34);
            this.txtFichierRPS.Name = "txtFichierRPS";
            this.txtFichierRPS.Size = new System.Drawing.Size(698, 20);
            this.txtFichierRPS.TabIndex = 1;
            // 
            // lblFichierRPS
            // 
            this.lblFichierRPS.AutoSize = true;
            this.lblFichierRPS.Location = new System.Drawing.Point(7, 42);
            this.lblFichierRPS.Name = "lblFichierRPS";
            this.lblFichierRPS.Size = new System.Drawing.Size(78, 13);
            this.lblFichierRPS.TabIndex = 0;
            this.lblFichierRPS.Text = "Fichier de RPS";
            // 
            // grbActiviteAmbulatoire
            // 
            this.grbActiviteAmbulatoire.Controls.Add(this.btnExploreFichierRPA);
            this.grbActiviteAmbulatoire.Controls.Add(this.txtFichierRPA);
            this.grbActiviteAmbulatoire.Controls.Add(this.lblFichierRPA);
            this.grbActiviteAmbulatoire.Location = new System.Drawing.Point(11, 278);
            this.grbActiviteAmbulatoire.Name = "grbActiviteAmbulatoire";
            this.grbActiviteAmbulatoire.Size = new System.Drawing.Size(840, 100);
            this.grbActiviteAmbulatoire.TabIndex = 3;
            this.grbActiviteAmbulatoire.TabStop = false;
            this.grbActiviteAmbulatoire.Text = "Activité ambulatoire";
            // 
            // btnExploreFichierRPA
            // 
            this.btnExploreFichierRPA.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExploreFichierRPA.Image = global::Quatevia.PIVOINE.Properties.Resources.folder_view3;
            this.btnExploreFichierRPA.Location = new System.Drawing.Point(803, 36);
            this.btnExploreFichierRPA.Name = "btnExploreFichierRPA";
            this.btnExploreFichierRPA.Size = new System.Drawing.Size(31, 34);
            this.btnExploreFichierRPA.TabIndex = 3;
            this.btnExploreFichierRPA.UseVisualStyleBackColor = true;
            this.btnExploreFichierRPA.Click += new System.EventHandler(this.btnExploreFichierRPA_Click);
            // 
            // txtFichierRPA
            // 
            this.txtFichierRPA.Location = new System.Drawing.Point(99, 44);
            this.txtFichierRPA.Name = "txtFichierRPA";
            this.txtFichierRPA.Size = new System.Drawing.Size(698, 20);
            this.txtFichierRPA.TabIndex = 3;
            // 
            // lblFichierRPA
            // 
            this.lblFichierRPA.AutoSize = true;
            this.lblFichierRPA.Location = new System.Drawing.Point(6, 47);
            this.lblFichierRPA.Name = "lblFichierRPA";
            this.lblFichierRPA.Size = new System.Drawing.Size(78, 13);
            this.lblFichierRPA.TabIndex = 1;
            this.lblFichierRPA.Text = "Fichier de RPA";
            // 
            // grbChainage
            // 
            this.grbChainage.Controls.Add(this.btnExploreFichierHospPmsi);
            this.grbChainage.Controls.Add(this.txtFichierHospPmsi);
            this.grbChainage.Controls.Add(this.lblFichierHospPmsi);
            this.grbChainage.Controls.Add(this.btnExploreFichierAnoHosp);
            this.grbChainage.Controls.Add(this.txtFichierAnoHosp);
            this.grbChainage.Controls.Add(this.lblFichierAnoHosp);
            this.grbChainage.Location = new System.Drawing.Point(12, 384);
            this.grbChainage.Name = "grbChainage";
            this.grbChainage.Size = new System.Drawing.Size(839, 143);
            this.grbChainage.TabIndex = 3;
            this.grbChainage.TabStop = false;
            this.grbChainage.Text = "Chaînage";
            // 
            // btnExploreFichierHospPmsi
            // 
            this.btnExploreFichierHospPmsi.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExploreFichierHospPmsi.Image = global::Quatevia.PIVOINE.Properties.Resources.folder_view3;
            this.btnExploreFichierHospPmsi.Location = new System.Drawing.Point(802, 82);
            this.btnExploreFichierHospPmsi.Name = "btnExploreFichierHospPmsi";
            this.btnExploreFichierHospPmsi.Size = new System.Drawing.Size(31, 34);
            this.btnExploreFichierHospPmsi.TabIndex = 7;
            this.btnExploreFichierHospPmsi.UseVisualStyleBackColor = true;
            this.btnExploreFichierHospPmsi.Click += new System.EventHandler(this.btnExploreFichierHospPmsi_Click);
            // 
            // txtFichierHospPmsi
            // 
            this.txtFichierHospPmsi.Location = new System.Drawing.Point(98, 90);
            this.txtFichierHospPmsi.Name = "txtFichierHospPmsi";
            this.txtFichierHospPmsi.Size = new System.Drawing.Size(698, 20);
            this.txtFichierHospPmsi.TabIndex = 6;
            // 
            // lblFichierHospPmsi
            // 
            this.lblFichierHospPmsi.AutoSize = true;
            this.lblFichierHospPmsi.Location = new System.Drawing.Point(7, 93);
            this.lblFichierHospPmsi.Name = "lblFichierHospPmsi";
            this.lblFichierHospPmsi.Size = new System.Drawing.Size(88, 13);
            this.lblFichierHospPmsi.TabIndex = 5;
            this.lblFichierHospPmsi.Text = "Fichier hosp-pmsi";
            // 
            // btnExploreFichierAnoHosp
            // 
            this.btnExploreFichierAnoHosp.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnExploreFichierAnoHosp.Image = global::Quatevia.PIVOINE.Properties.Resources.folder_view3;
            this.btnExploreFichierAnoHosp.Location = new System.Drawing.Point(802, 15);
            this.btnExploreFichierAnoHosp.Name = "btnExploreFichierAnoHosp";
            this.btnExploreFichierAnoHosp.Size = new System.Drawing.Size(31, 34);
            this.btnExploreFichierAnoHosp.TabIndex = 4;
            this.btnExploreFichierAnoHosp.UseVisualStyleBackColor = true;
            this.btnExploreFichierAnoHosp.Click += new System.EventHandler(this.btnExploreFichierAnoHosp_Click);
            // 
            // txtFichierAnoHosp
            // 
            this.txtFichierAnoHosp.Location = new System.Drawing.Point(98, 23);
            this.txtFichierAnoHosp.Name = "txtFichierAnoHosp";
            this.txtFichierAnoHosp.Size = new System.Drawing.Size(698, 20);
            this.txtFichierAnoHosp.TabIndex = 4;
            // 
            // lblFichierAnoHosp
            // 
            this.lblFichierAnoHosp.AutoSize = true;
            this.lblFichierAnoHosp.Location = new System.Drawing.Point(7, 30);
            this.lblFichierAnoHosp.Name = "lblFichierAnoHosp";
            this.lblFichierAnoHosp.Size = new System.Drawing.Size(85, 13);
            this.lblFichierAnoHosp.TabIndex = 4;
            this.lblFichierAnoHosp.Text = "Fichier ano-hosp";
            // 
            // btnTraiter
            // 
            this.btnTraiter.Location = new System.Drawing.Point(11, 533);
            this.btnTraiter.Name = "btnTraiter";
            this.btnTraiter.Size = new System.Drawing.Size(75, 23);
            this.btnTraiter.TabIndex = 4;
            this.btnTraiter.Text = "Traiter";
            this.btnTraiter.UseVisualStyleBackColor = true;
            this.btnTraiter.Click += new System.EventHandler(this.btnTraiter_Click);
            // 
            // btnExporter
            // 
            this.btnExporter.Location = new System.Drawing.Point(92, 533);
            this.btnExporter.Name = "btnExporter";
            this.btnExporter.Size = new System.Drawing.Size(75, 23);
            this.btnExporter.TabIndex = 5;
            this.btnExporter.Text = "Exporter";
            this.btnExporter.UseVisualStyleBackColor = true;
            this.btnExporter.Click += new System.EventHandler(this.btnExporter_Click);
            // 
            // btnAjoutPanierEPop
            // 
            this.btnAjoutPanierEPop.Location = new System.Drawing.Point(173, 533);
            this.btnAjoutPanierEPop.Name = "btnAjoutPanierEPop";
            this.btnAjoutPanierEPop.Size = new System.Drawing.Size(120, 23);
            this.btnAjoutPanierEPop.TabIndex = 6;
            this.btnAjoutPanierEPop.Text = "Ajouter panier EPop";
            this.btnAjoutPanierEPop.UseVisualStyleBackColor = true;
            this.btnAjoutPanierEPop.Click += new System.EventHandler(this.btnAjoutPanierEPop_Click);
            // 
            // btnFermer
            // 
            this.btnFermer.Location = new System.Drawing.Point(776, 533);
            this.btnFermer.Name = "btnFermer";
            this.btnFermer.Size = new System.Drawing.Size(75, 23);
            this.btnFermer.TabIndex = 7;
            this.btnFermer.Text = "Fermer";
            this.btnFermer.UseVisualStyleBackColor = true;
            this.btnFermer.Click += new System.EventHandler(this.btnFermer_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.visualiserToolStripMenuItem,
            this.paramétrageToolStripMenuItem,
            this.toolStripMenuItem1});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(864, 24);
            this.menuStrip1.TabIndex = 11;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // visualiserToolStripMenuItem
            // 
            this.visualiserToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.chaînageDesSéjoursToolStripMenuItem,
            this.toolStripMenuItem2,
            this.contrôlePréliminaireDesRPSToolStripMenuItem,
            this.contrôleDeFormatDesRPSToolStripMenuItem,
            this.mniControleSequenceCTLS,
            this.toolStripMenuItem3,
            this.contrôlePréliminaireDesRPAToolStripMenuItem,
            this.contrôleDeFormatDesRPAToolStripMenuItem,
            this.mniControleActeCTLA});
            this.visualiserToolStripMenuItem.Name = "visualiserToolStripMenuItem";
            this.visualiserToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            this.visualiserToolStripMenuItem.Text = "&Visualiser";
            // 
            // chaînageDesSéjoursToolStripMenuItem
            // 
            this.chaînageDesSéjoursToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniRapportChainageSejour,
            this.mniErreurAnoHospChainageSejour,
            this.mniErreurHospPmsiChainageSejour});
            this.chaînageDesSéjoursToolStripMenuItem.Name = "chaînageDesSéjoursToolStripMenuItem";
            this.chaînageDesSéjoursToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.chaînageDesSéjoursToolStripMenuItem.Text = "Chaînage des séjours";
            // 
            // mniRapportChainageSejour
            // 
            this.mniRapportChainageSejour.Name = "mniRapportChainageSejour";
            this.mniRapportChainageSejour.Size = new System.Drawing.Size(178, 22);
            this.mniRapportChainageSejour.Text = "Rapport";
            this.mniRapportChainageSejour.Click += new System.EventHandler(this.mniRapportChainageSejour_Click);
            // 
            // mniErreurAnoHospChainageSejour
            // 
            this.mniErreurAnoHospChainageSejour.Name = "mniErreurAnoHospChainageSejour";
            this.mniErreurAnoHospChainageSejour.Size = new System.Drawing.Size(178, 22);
            this.mniErreurAnoHospChainageSejour.Text = "Erreurs ANO-HOSP";
            this.mniErreurAnoHospChainageSejour.Click += new System.EventHandler(this.mniErreurAnoHospChainageSejour_Click);
            // 
            // mniErreurHospPmsiChainageSejour
            // 
            this.mniErreurHospPmsiChainageSejour.Name = "mniErreurHospPmsiChainageSejour";
            this.mniErreurHospPmsiChainageSejour.Size = new System.Drawing.Size(178, 22);
            this.mniErreurHospPmsiChainageSejour.Text = "Erreurs HOSP-PMSI";
            this.mniErreurHospPmsiChainageSejour.Click += new System.EventHandler(this.mniErreurHospPmsiChainageSejour_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(228, 6);
            // 
            // contrôlePréliminaireDesRPSToolStripMenuItem
            // 
            this.contrôlePréliminaireDesRPSToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniRapportPreliminaireRPS,
            this.mniListeErreurEnregistrementPreliminaireRPS});
            this.contrôlePréliminaireDesRPSToolStripMenuItem.Name = "contrôlePréliminaireDesRPSToolStripMenuItem";
            this.contrôlePréliminaireDesRPSToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.contrôlePréliminaireDesRPSToolStripMenuItem.Text = "Contrôle préliminaire des RPS";
            // 
            // mniRapportPreliminaireRPS
            // 
            this.mniRapportPreliminaireRPS.Name = "mniRapportPreliminaireRPS";
            this.mniRapportPreliminaireRPS.Size = new System.Drawing.Size(256, 22);
            this.mniRapportPreliminaireRPS.Text = "Rapport";
            this.mniRapportPreliminaireRPS.Click += new System.EventHandler(this.mniRapportPreliminaireRPS_Click);
            // 
            // mniListeErreurEnregistrementPreliminaireRPS
            // 
            this.mniListeErreurEnregistrementPreliminaireRPS.Name = "mniListeErreurEnregistrementPreliminaireRPS";
            this.mniListeErreurEnregistrementPreliminaireRPS.Size = new System.Drawing.Size(256, 22);
            this.mniListeErreurEnregistrementPreliminaireRPS.Text = "Liste des enregistrements en erreur";
            this.mniListeErreurEnregistrementPreliminaireRPS.Click += new System.EventHandler(this.mniListeErreurEnregistrementPreliminaireRPS_Click);
            // 
            // contrôleDeFormatDesRPSToolStripMenuItem
            // 
            this.contrôleDeFormatDesRPSToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniRapportFormatRPS,
            this.mniEnregistrementErreurFormatRPS});
            this.contrôleDeFormatDesRPSToolStripMenuItem.Name = "contrôleDeFormatDesRPSToolStripMenuItem";
            this.contrôleDeFormatDesRPSToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.contrôleDeFormatDesRPSToolStripMenuItem.Text = "Contrôle de format des RPS";
            // 
            // mniRapportFormatRPS
            // 
            this.mniRapportFormatRPS.Name = "mniRapportFormatRPS";
            this.mniRapportFormatRPS.Size = new System.Drawing.Size(256, 22);
            this.mniRapportFormatRPS.Text = "Rapport";
            this.mniRapportFormatRPS.Click += new System.EventHandler(this.mniRapportFormatRPS_Click);
            // 
            // mniEnregistrementErreurFormatRPS
            // 
            this.mniEnregistrementErreurFormatRPS.Name = "mniEnregistrementErreurFormatRPS";
            this.mniEnregistrementErreurFormatRPS.Size = new System.Drawing.Size(256, 22);
            this.mniEnregistrementErreurFormatRPS.Text = "Liste des enregistrements en erreur";
            this.mniEnregistrementErreurFormatRPS.Click += new System.EventHandler(this.mniEnregistrementErreurFormatRPS_Click);
            // 
            // mniControleSequenceCTLS
            // 
            this.mniControleSequenceCTLS.Name = "mniControleSequenceCTLS";
            this.mniControleSequenceCTLS.Size = new System.Drawing.Size(231, 22);
            this.mniControleSequenceCTLS.Text = "Contrôles par séquences CTLS";
            this.mniControleSequenceCTLS.Click += new System.EventHandler(this.mniControleSequenceCTLS_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(228, 6);
            // 
            // contrôlePréliminaireDesRPAToolStripMenuItem
            // 
            this.contrôlePréliminaireDesRPAToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniRapportPreliminaireRPA,
            this.mniListeEnregistrementErreurPreliminaireRPA});
            this.contrôlePréliminaireDesRPAToolStripMenuItem.Name = "contrôlePréliminaireDesRPAToolStripMenuItem";
            this.contrôlePréliminaireDesRPAToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.contrôlePréliminaireDesRPAToolStripMenuItem.Text = "Contrôle préliminaire des RPA";
            // 
            // mniRapportPreliminaireRPA
            // 
            this.mniRapportPreliminaireRPA.Name = "mniRapportPreliminaireRPA";
            this.mniRapportPreliminaireRPA.Size = new System.Drawing.Size(256, 22);
            this.mniRapportPreliminaireRPA.Text = "Rapport";
            this.mniRapportPreliminaireRPA.Click += new System.EventHandler(this.mniRapportPreliminaireRPA_Click);
            // 
            // mniListeEnregistrementErreurPreliminaireRPA
            // 
            this.mniListeEnregistrementErreurPreliminaireRPA.Name = "mniListeEnregistrementErreurPreliminaireRPA";
            this.mniListeEnregistrementErreurPreliminaireRPA.Size = new System.Drawing.Size(256, 22);
            this.mniListeEnregistrementErreurPreliminaireRPA.Text = "Liste des enregistrements en erreur";
            this.mniListeEnregistrementErreurPreliminaireRPA.Click += new System.EventHandler(this.mniListeEnregistrementErreurPreliminaireRPA_Click);
            // 
            // contrôleDeFormatDesRPAToolStripMenuItem
            // 
            this.contrôleDeFormatDesRPAToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniRapportFormatRPA,
            this.mniListeEnregistrementErreurFormatRPA});
            this.contrôleDeFormatDesRPAToolStripMenuItem.Name = "contrôleDeFormatDesRPAToolStripMenuItem";
            this.contrôleDeFormatDesRPAToolStripMenuItem.Size = new System.Drawing.Size(231, 22);
            this.contrôleDeFormatDesRPAToolStripMenuItem.Text = "Contrôle de format des RPA";
            // 
            // mniRapportFormatRPA
            // 
            this.mniRapportFormatRPA.Name = "mniRapportFormatRPA";
            this.mniRapportFormatRPA.Size = new System.Drawing.Size(256, 22);
            this.mniRapportFormatRPA.Text = "Rapport";
            this.mniRapportFormatRPA.Click += new System.EventHandler(this.mniRapportFormatRPA_Click);
            // 
            // mniListeEnregistrementErreurFormatRPA
            // 
            this.mniListeEnregistrementErreurFormatRPA.Name = "mniListeEnregistrementErreurFormatRPA";
            this.mniListeEnregistrementErreurFormatRPA.Size = new System.Drawing.Size(256, 22);
            this.mniListeEnregistrementErreurFormatRPA.Text = "Liste des enregistrements en erreur";
            this.mniListeEnregistrementErreurFormatRPA.Click += new System.EventHandler(this.mniListeEnregistrementErreurFormatRPA_Click);
            // 
            // mniControleActeCTLA
            // 
            this.mniControleActeCTLA.Name = "mniControleActeCTLA";
            this.mniControleActeCTLA.Size = new System.Drawing.Size(231, 22);
            this.mniControleActeCTLA.Text = "Contrôles par actes CTLA";
            this.mniControleActeCTLA.Click += new System.EventHandler(this.mniControleActeCTLA_Click);
            // 
            // paramétrageToolStripMenuItem
            // 
            this.paramétrageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mniParamRep,
            this.mniExportParam,
            this.mniImportParam});
            this.paramétrageToolStripMenuItem.Name = "paramétrageToolStripMenuItem";
            this.paramétrageToolStripMenuItem.Size = new System.Drawing.Size(81, 20);
            this.paramétrageToolStripMenuItem.Text = "Paramétrage";
            // 
            // mniParamRep
            // 
            this.mniParamRep.Name = "mniParamRep";
            this.mniParamRep.Size = new System.Drawing.Size(257, 22);
            this.mniParamRep.Text = "Paramétrage des répertoires";
            this.mniParamRep.Click += new System.EventHandler(this.mniParamRep_Click);
            // 
            // mniExportParam
            // 
            this.mniExportParam.Name = "mniExportParam";
            this.mniExportParam.Size = new System.Drawing.Size(257, 22);
            this.mniExportParam.Text = "Exporter le paramétrage utilisateur";
            this.mniExportParam.Click += new System.EventHandler(this.mniExportParam_Click);
            // 
            // mniImportParam
            // 
            this.mniImportParam.Name = "mniImportParam";
            this.mniImportParam.Size = new System.Drawing.Size(257, 22);
            this.mniImportParam.Text = "Importer un paramétrage utilisateur";
            this.mniImportParam.Click += new System.EventHandler(this.mniImportParam_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aProposToolStripMenuItem,
            this.manuelDutilisationToolStripMenuItem});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(24, 20);
            this.toolStripMenuItem1.Text = "?";
            // 
            // aProposToolStripMenuItem
            // 
            this.aProposToolStripMenuItem.Name = "aProposToolStripMenuItem";
            this.aProposToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.aProposToolStripMenuItem.Text = "A propos";
            this.aProposToolStripMenuItem.Click += new System.EventHandler(this.aProposToolStripMenuItem_Click);
            // 
            // manuelDutilisationToolStripMenuItem
            // 
            this.manuelDutilisationToolStripMenuItem.Name = "manuelDutilisationToolStripMenuItem";
            this.manuelDutilisationToolStripMenuItem.Size = new System.Drawing.Size(175, 22);
            this.manuelDutilisationToolStripMenuItem.Text = "Manuel d'utilisation";
            this.manuelDutilisationToolStripMenuItem.Click += new System.EventHandler(this.manuelDutilisationToolStripMenuItem_Click);
            // 
            // lblFINESS
            // 
            this.lblFINESS.AutoSize = true;
            this.lblFINESS.Location = new System.Drawing.Point(9, 36);
            this.lblFINESS.Name = "lblFINESS";
            this.lblFINESS.Size = new System.Drawing.Size(45, 13);
            this.lblFINESS.TabIndex = 12;
            this.lblFINESS.Text = "FINESS";
            // 
            // txtFINESS
            // 
            this.txtFINESS.Enabled = false;
            this.txtFINESS.Location = new System.Drawing.Point(60, 33);
            this.txtFINESS.MaxLength = 9;
            this.txtFINESS.Name = "txtFINESS";
            this.txtFINESS.Size = new System.Drawing.Size(107, 20);
            this.txtFINESS.TabIndex = 13;
            // 
            // frmPivoine
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(864, 591);
            this.Controls.Add(this.txtFINESS);
            this.Controls.Add(this.lblFINESS);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.btnFermer);
            this.Controls.Add(this.btnAjoutPanierEPop);
            this.Controls.Add(this.btnExporter);
            this.Controls.Add(this.btnTraiter);
            this.Controls.Add(this.grbChainage);
            this.Controls.Add(this.grbActiviteAmbulatoire);
            this.Controls.Add(this.grbHospitalisation);
            this.Controls.Add(this.grbPeriodeTraitement);
            this.Controls.Add(this.grbStatut);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmPivoine";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PIVOINE";
            this.Load += new System.EventHandler(this.frmPivoine_Load);
            this.grbStatut.ResumeLayout(false);
            this.grbStatut.PerformLayout();
            this.grbPeriodeTraitement.ResumeLayout(false);
            this.grbHospitalisation.ResumeLayout(false);
            this.grbHospitalisation.PerformLayout();
            this.grbActiviteAmbulatoire.ResumeLayout(false);
            this.grbActiviteAmbulatoire.PerformLayout();
            this.grbChainage.ResumeLayout(false);
            this.grbChainage.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grbStatut;
        private System.Windows.Forms.GroupBox grbPeriodeTraitement;
        private System.Windows.Forms.GroupBox grbHospitalisation;
        private System.Windows.Forms.GroupBox grbActiviteAmbulatoire;
        private System.Windows.Forms.GroupBox grbChainage;
        private System.Windows.Forms.Button btnTraiter;
        private System.Windows.Forms.Button btnExporter;
        private System.Windows.Forms.Button btnAjoutPanierEPop;
        private System.Windows.Forms.Button btnFermer;
        private System.Windows.Forms.RadioButton rdbOQN;
        private System.Windows.Forms.RadioButton rdbDGF;
        private System.Windows.Forms.ComboBox cbxAnneeTraitement;
        private System.Windows.Forms.ComboBox cbxMoisTraitement;
        private System.Windows.Forms.Label lblFichierRPS;
        private System.Windows.Forms.Button btnExploreFichierRPS;
        private System.Windows.Forms.TextBox txtFichierRPS;
        private System.Windows.Forms.Label lblFichierRPA;
        private System.Windows.Forms.Button btnExploreFichierRPA;
        private System.Windows.Forms.TextBox txtFichierRPA;
        private System.Windows.Forms.Label lblFichierAnoHosp;
        private System.Windows.Forms.Label lblFichierHospPmsi;
        private System.Windows.Forms.Button btnExploreFichierAnoHosp;
        private System.Windows.Forms.TextBox txtFichierAnoHosp;
        private System.Windows.Forms.Button btnExploreFichierHospPmsi;
        private System.Windows.Forms.TextBox txtFichierHospPmsi;
        private System.Windows.Forms.OpenFileDialog ofdFichier;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem visualiserToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chaînageDesSéjoursToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mniRapportChainageSejour;
        private System.Windows.Forms.ToolStripMenuItem mniErreurAnoHospChainageSejour;
        private System.Windows.Forms.ToolStripMenuItem mniErreurHospPmsiChainageSejour;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem contrôlePréliminaireDesRPSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mniRapportPreliminaireRPS;
        private System.Windows.Forms.ToolStripMenuItem mniListeErreurEnregistrementPreliminaireRPS;
        private System.Windows.Forms.ToolStripMenuItem contrôleDeFormatDesRPSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mniRapportFormatRPS;
        private System.Windows.Forms.ToolStripMenuItem mniEnregistrementErreurFormatRPS;
        private System.Windows.Forms.ToolStripMenuItem mniControleSequenceCTLS;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem contrôlePréliminaireDesRPAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mniRapportPreliminaireRPA;
        private System.Windows.Forms.ToolStripMenuItem mniListeEnregistrementErreurPreliminaireRPA;
        private System.Windows.Forms.ToolStripMenuItem contrôleDeFormatDesRPAToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mniRapportFormatRPA;
        private System.Windows.Forms.ToolStripMenuItem mniListeEnregistrementErreurFormatRPA;
        private System.Windows.Forms.ToolStripMenuItem mniControleActeCTLA;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem aProposToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manuelDutilisationToolStripMenuItem;
        private System.Windows.Forms.FolderBrowserDialog fbdExport;
        private System.Windows.Forms.ToolStripMenuItem paramétrageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mniParamRep;
        private System.Windows.Forms.ToolStripMenuItem mniExportParam;
        private System.Windows.Forms.ToolStripMenuItem mniImportParam;
        private System.Windows.Forms.Label lblFINESS;
        private System.Windows.Forms.TextBox txtFINESS;
    }
}
