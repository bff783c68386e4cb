using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Reflection;
using System.Resources;
using System.Configuration;
using QUATEVIA.API.PP.UTILS.BD;
using Quatevia.PIVOINE.COMMON;  
using System.CodeDom.Compiler; 
using System.Runtime.InteropServices;

namespace Quatevia.PIVOINE.SERVICE
{
	/// <summary>
	/// Builds the anonymised RPSA and R3A files and their CTLS and CTLA control files from the
	/// RIM_FIX and RIM_VAR tables. It also writes XML error reports.
	/// </summary>
	public class AnoPsy
	{
		

		///<summary>Represente la classe de base de données</summary>
		private OleDbConnection	_maConnexion;
		///<summary>Représente le nom du fichier à traiter</summary>
		private string			ficrim;
		///<summary>Représente la chaine de connexion utilisée pour accèder à la base de données</summary>
		private string			cnxstr;
		///<summary>Représente le chemin d'accès au répertoire de référence</summary>
		private string			refdir;
		///<summary>Représente le chemin d'accès au répertoire d'export</summary>
		private string			outputdir;

		///<summary>Représente le nom du fichier log de l'outil ANO</summary>
		private string			logfilectl;
		private string			logfilectla;
		///<summary>Représente le numéro du trimestre</summary>
		private string			trimestre;
		///<summary>Représente l'annéeen cours</summary>
		private string			annee;
		///<summary>Représente la FINESS juridique</summary>
		private string			finessej;
		///<summary>Représente la FINESS géographique</summary>
		private string			finessgeo;
		///<summary>Représente le compteur de séjours</summary>
		private static int 		noSejour=0;
		///<summary>Représente le compteur de séquence</summary>
		private static int		noSequence=0;
		private dsCtla			_CtlaLog;
		private dsCtls			_CtlsLog;
		private string			_repTrav;
		///<summary>Liste ordonnée des fonctions composant une ligne RPSA</summary>
		private string[]		RPSA_AnonymiserFunction=new string[]{"Rec_RPSA_entete_RPSA","Rec_RIM_IPP_Crypto","Rec_RPSA_IDSejour","Rec_RPSA_Ages","Rec_RIM_Sexe","Rec_RIM_CodeGeo","Rec_RIM_NaturePEC","Rec_RPSA_NoSejour","Rec_RPSA_InfoMvt","Rec_RPSA_NoSequence","Rec_RPSA_DelaiDebSeqDatEnt","Rec_RPSA_IndPremSeq","Rec_RPSA_IndDerSeq","Rec_RPSA_MoisAnFinSeq","Rec_RPSA_NbjSeq","Rec_RPSA_NbjPres","Rec_RPSA_DemJPres","Rec_RPSA_NbJIsoTher","Rec_RPSA_AVQ","Rec_RPSA_IndAccThera","Rec_RIM_DP","Rec_RPSA_NbDiag","Rec_RIM_LstDiag"};
		///<summary>Liste ordonnée des fonctions composant une ligne R3A</summary>
		private string[]		R3A_AnonymiserFunction=new string[]{"Rec_R3A_entete_R3A","Rec_RIM_IPP_Crypto","Rec_R3A_IDSejour","Rec_R3A_Ages","Rec_RIM_Sexe","Rec_RIM_CodeGeo","Rec_RIM_NaturePEC","Rec_R3A_NoSect","Rec_R3A_NoOrdre","Rec_R3A_MoisAnDatAct","Rec_R3A_AutInfo","Rec_RIM_DP","Rec_R3A_NbDiag","Rec_RIM_LstDiag"};

		/// <summary>Types d'erreur</summary>
		public enum TypeErreur : int
		{
			Identification=0,
			Variable=1,
			Morbidite=2
		}

		/// <summary>Constructeur naturel</summary>
		/// <returns>Non spécifié</returns>
		/// <remarks>Non spécifié</remarks>
		public AnoPsy()
		{
			this.FileToProcess	= string.Empty;
			this.ConnectionString	= string.Empty;
		}
		/// <summary>Get/Set l'objet represatnt le xml CTLA pour le log</summary>
		/// <returns></returns>
		/// <remarks></remarks>
		public dsCtla	CtlaLog{
			get{return _CtlaLog;}
			set{_CtlaLog=value;}
		}
		/// <summary>Get/Set l'objet represatnt le xml CTLS pour le log</summary>
		/// <returns></returns>
		/// <remarks></remarks>
		public dsCtls	CtlsLog{
			get{return _CtlsLog;}
			set{_CtlsLog=value;}
		}

		/// <summary>Permet de Get/Set la valeur du trimestre de l'RIM en cours</summary>
		/// <returns>Le trimestre sur 1 caractère</returns>
		/// <remarks>Non spécifié</remarks>
		public string	Trimestre	{
									get{return trimestre;}
									set{trimestre=value;}
								}

		/// <summary>Permet de Get/Set la valeur de l'année de l'RIM en cours</summary>
		/// <returns>L'année sur 4 caractères</returns>
		/// <remarks>Non spécifié</remarks>
		public string	Annee		{
										get{return annee;}
										set{annee=value;}
									}
		/// <summary>Permet de Get/Set la valeur de la FINESS Juridique</summary>
		/// <returns>La chaine de caractère représentant le FINESS JUR</returns>
		/// <remarks>Non spécifié</remarks>
		public string	FINESS_EJ	{
										get{return finessej;}
										set{finessej=value;}
									}
		/// <summary>Permet de Get/Set la valeur de la FINESS Géographique</summary>
		/// <returns>La chaine de caractère représentant le FINESS GEO</returns>
		/// <remarks>Non spécifié</remarks>
		public string	FINESS_GEO	{
										get{return finessgeo;}
										set{finessgeo=value;}
									}
		/// <summary>Permet de Get/Set la valeur du log de l'outil anonymisation</summary>
		/// <returns>La chaine de caractère représentant le nom du fichier log</returns>
		/// <remarks>Non spécifié</remarks>
		public string	LogFileCTL	{
										get{return logfilectl;}
										set{logfilectl=value;}
									}

		/// <summary>Permet de Get/Set la valeur du log de l'outil anonymisation</summary>
		/// <returns>La chaine de caractère représentant le nom du fichier log</returns>
		/// <remarks>Non spécifié</remarks>
		public string	LogFileCTLA	{
										get{return logfilectla;}
										set{logfilectla=value;}
									}
		/// <summary>Permet de Get/Set la valeur du chemin d'accès au repertoire des données de sortie</summary>
		/// <returns>La chaine de caractère représentant le nom de repertoire</returns>
		/// <remarks>Non spécifié</remarks>
		public string	OutputDir	{
										get{return outputdir;}
										set{outputdir=value;}
									}
		/// <summary>Permet de Get/Set la valeur du chemin d'accès au repertoire des données de références</summary>
		/// <returns>La chaine de caractère représentant le nom de repertoire</returns>
		/// <remarks>Non spécifié</remarks>
		public string	ReferenceDir{
										get{return refdir;}
										set{refdir=value;}
									}
		/// <summary>Permet de Get/Set la valeur du nom du fichier à traiter</summary>
		/// <returns>La chaine de caractère représentant le nom du fichier à traiter</returns>
		/// <remarks>Non spécifié</remarks>
		public string	FileToProcess{
										get{return ficrim;}
										set{ficrim=value;}
									}
		/// <summary>Permet de Get/Set la valeur de la chaine de connexion à utiliser pour acceder l'à base de données</summary>
		/// <returns>La chaine de caractère représentant la chaine de connexion à utiliser</returns>
		/// <remarks>Non spécifié</remarks>
		public string	ConnectionString	{
												get{return cnxstr;}
												set{cnxstr=value;}
											}

		public string	RepTrav{
			set{_repTrav=value;}
		}
		#region " function de service"
		/// <summary>
		/// Compacte une base Access (*.mdb)
		/// </summary>
		/// <param name="CnxStr">Chaine de connexion à la base de données</param>
		private void CompactAccessDB(string CnxStr)
		{
			try
			{
				//on recupere le moteur Jet
				OleDbConnection	cnxLocal=new OleDbConnection(CnxStr);
				// The data source of the connection string is the .mdb file that gets replaced.
				string			FichierBase=cnxLocal.DataSource;

				object	jetlink=Activator.CreateInstance(Type.GetTypeFromProgID("JRO.JetEngine"));

				//Préparer le traitement de la compaction
				TempFileCollection tempCollec=new TempFileCollection();
				// The compacted copy is written to a temporary file first, because Jet cannot
				// compact a database onto itself.
				tempCollec.AddFile(tempCollec.BasePath +"~tt.mdb",false);

				//compactage du fichier
				object[] iparams=new object[]{"Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+FichierBase+";Jet OLEDB:Engine Type=5","Provider=Microsoft.Jet.OLEDB.4.0;Data Source="+tempCollec.BasePath+"~tt.mdb;Jet OLEDB:Engine Type=5"};
				jetlink.GetType().InvokeMember("CompactDatabase",BindingFlags.InvokeMethod,null,jetlink,iparams);

				// The original is deleted before the move because File.Move fails when the target
				// exists.
				System.IO.File.Delete(FichierBase);
				System.IO.File.Move(tempCollec.BasePath+"~tt.mdb",FichierBase);

				Marshal.ReleaseComObject(jetlink);
				jetlink=null;
				tempCollec.Delete();

				cnxLocal.Close();
				cnxLocal.Dispose();
		
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"CompactAccessDB");
			}
		}

		/// <summary>
		/// Returns a five-character day offset for the stay, or "XXXX1" when the reference date or
		/// the IPP cannot be read, or "XXXX2" when the date falls before 1990. CalcIDSej keeps only
		/// the first four characters, so both error codes come out as "XXXX".
		/// </summary>
		private string calcidsej(string IPP,string DateRef)	//renvoi : "XXXX1" en cas d'erreur de format  "XXXX2" en cas de date < 1990   une valeur positive si OK)
		{
			#region x
			try
			{
				// DateRef is expected as DDMMYYYY. A blank or short value makes Substring or Parse
				// throw, and that ends in "XXXX1".
				string DateEntree = DateRef.Substring(0,2)+"/"+DateRef.Substring(2,2)+"/"+DateRef.Substring(4,4);
				DateTime dtref = DateTime.Parse(DateEntree);
				if (dtref.Year < 1990) {
					return "XXXX2";
				}

				int i1=0;
				// Needs at least 17 characters in IPP. A shorter string throws, and the catch
				// turns that into "XXXX1". Callers pass the 16-character encrypted IPP plus "C",
				// which is exactly 17.
				for(int i=0;i<17;i++) {
					i1 +=IPP[i];
				}
				// Day 1..27, month 1..11 and year 1990..2000, so the origin date is always valid
				// in every month. For example, i1=1000 gives j1=2, m1=11 and a1=2000, which is
				// 02/11/2000.
				int j1 = (i1 % 27) + 1;
				int m1 = (i1 % 11) + 1;
				int a1 = 1990 + (i1 % 11);
				DateTime DateOrigine = DateTime.Parse(j1.ToString().PadLeft(2,'0')+"/"+m1.ToString().PadLeft(2,'0')+"/"+a1.ToString().PadLeft(4,'0'));

				TimeSpan	nbjours=dtref.Subtract(DateOrigine);

				// Duration makes the gap absolute, so a date before the origin also gives a
				// positive count. Both dates are at midnight, so TotalDays is whole. For example,
				// 123 days gives "01230", and CalcIDSej cuts that to "0123". From 10000 days up,
				// only the first four digits are kept.
				return nbjours.Duration().TotalDays.ToString().PadLeft(4,'0') + "0";
				
			}
			catch 
			{
				return "XXXX1";
			}
			#endregion
		}

		/// <summary>
		/// Calcul l'IDSEj
		/// </summary>
		/// <param name="IPP">Le numero d'IPP</param>
		/// <param name="DateRef">La date utilisée pour le calcul de l'idsej</param>
		/// <returns>L'identifiant du séjour</returns>
		private string	CalcIDSej(string IPP,string DateRef)
		{
			try
			{
				// Keeps four characters, which drops the trailing "0" or the error digit.
				return calcidsej(IPP,DateRef).Substring(0,4);
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"CalcIDSej");
			}
		}
		#endregion

		#region "function d'evaluation"

		
		/// <summary>
		/// Transcodage Code_Postal => Code Geographique
		/// </summary>
		/// <param name="FicRefCodeGeo">Chemin d'access au fichier du reférentiel des codes géographiques</param>
		/// <param name="CodePostal">Code postal</param>
		/// <returns>Code géographique</returns>
		private string Transcod_CP(string FicRefCodeGeo,string CodePostal)
		{
			try
			{
				CodeGeo	cp=new CodeGeo();
				return cp.CodePost2CodeGeo(CodePostal,FicRefCodeGeo);
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Transcod_CP");
			}
		}

		#endregion

		#region " Creation des fichiers RPSA"
		/// <summary>
		/// Initialise la base de données à la création des fichiers RPSA
		/// </summary>
		private void Init_DB_RPSA()
		{
			#region x
			try	
			{
				//Gestion des valeurs null OK
				BDLib	bdLocal=new BDLib(this.ConnectionString);

				// Removes RIM_VAR rows that have no RIM_FIX header, so they cannot add diagnoses
				// to any output line.
				bdLocal.doREQ_ACT("DELETE FROM RIM_VAR WHERE NOBS IN (SELECT RIM_VAR.NOBS FROM RIM_VAR LEFT JOIN RIM_FIX ON RIM_VAR.NOBS = RIM_FIX.NOBS WHERE (RIM_FIX.NOBS IS NULL))");

				//suppression de la table temporaire de travail				
				bdLocal.doREQ_ACT("DROP TABLE TABCOR");
				// TABCOR is rebuilt empty on each run. Generer_RPSA fills it with one row per
				// RIM_FIX row.
				bdLocal.doREQ_ACT("CREATE TABLE TABCOR (NOBS INTEGER,NOSEJ TEXT(20),NOSEQSEJ INTEGER,NOSEQ INTEGER,DATENTSEJ TEXT(8))");

				//mise à jour du FINNESSJUR, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET FINESSJUR=STRING$(9,' ') WHERE FINESSJUR IS NULL");

				//mise à jour du FINNESSGEO, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET FINESSGEO=STRING$(9,' ') WHERE FINESSGEO IS NULL");

				//mise à jour du NOFORMAT, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET NOFORMAT=STRING$(3,' ') WHERE NOFORMAT IS NULL");

				//mise à jour du IPP, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET IPP=STRING$(20,' ') WHERE IPP IS NULL");

				//mise à jour du DATNAISSS, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET DATNAISS=STRING$(8,' ') WHERE DATNAISS IS NULL");

				//mise à jour du SEXE, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET SEXE=STRING$(1,' ') WHERE SEXE IS NULL");

				//mise à jour du CODPOST, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET CODPOST=STRING$(5,' ') WHERE CODPOST IS NULL");

				//mise à jour du NATPEC, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET NATPEC=STRING$(2,' ') WHERE NATPEC IS NULL");

				//mise à jour du NOSEJ, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET NOSEJ=STRING$(20,' ') WHERE NOSEJ IS NULL");

				//mise à jour du DATENTSEJ, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET DATENTSEJ=STRING$(8,' ') WHERE DATENTSEJ IS NULL");

				//mise à jour du MODENT, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET MODENT=STRING$(1,' ') WHERE MODENT IS NULL");

				//mise à jour du PROV, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET PROV=STRING$(1,' ') WHERE PROV IS NULL");

				//mise à jour du DATSOR, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET DATSOR=STRING$(8,' ') WHERE DATSOR IS NULL");

				//mise à jour du MODSOR, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET MODSOR=STRING$(1,' ') WHERE MODSOR IS NULL");

				//mise à jour du DEST, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET DEST=STRING$(1,' ') WHERE DEST IS NULL");

				//mise à jour du NOUM, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET NOUM=STRING$(4,' ') WHERE NOUM IS NULL");

				//mise à jour du NOSECTEUR, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET NOSECTEUR=STRING$(5,' ') WHERE NOSECTEUR IS NULL");

				//mise à jour du MODLEGSEJ, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET MODLEGSEJ=STRING$(1,' ') WHERE MODLEGSEJ IS NULL");

				//mise à jour du INDSORESSAI, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET INDSORESSAI=STRING$(1,' ') WHERE INDSORESSAI IS NULL");

				//mise à jour du DATDEBSEQ, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET DATDEBSEQ=STRING$(8,' ') WHERE DATDEBSEQ IS NULL");

				//mise à jour du DATFINSEQ, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET DATFINSEQ=STRING$(8,' ') WHERE DATFINSEQ IS NULL");

				//mise à jour du NBJPRES, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET NBJPRES=STRING$(3,' ') WHERE NBJPRES IS NULL");

				//mise à jour du NBDEMJPRES, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET NBDEMJPRES=STRING$(3,' ') WHERE NBDEMJPRES IS NULL");

				//mise à jour du NBJISOTHERA, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET NBJISOTHERA=STRING$(3,' ') WHERE NBJISOTHERA IS NULL");

				//mise à jour du AVQHAB, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET AVQHAB=STRING$(1,' ') WHERE AVQHAB IS NULL");

				//mise à jour du AVQLOCO, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET AVQLOCO=STRING$(1,' ') WHERE AVQLOCO IS NULL");

				//mise à jour du AVQALIM, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET AVQALIM=STRING$(1,' ') WHERE AVQALIM IS NULL");

				//mise à jour du AVQCONTI, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET AVQCONTI=STRING$(1,' ') WHERE AVQCONTI IS NULL");

				//mise à jour du AVQCOMPORT, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET AVQCOMPORT=STRING$(1,' ') WHERE AVQCOMPORT IS NULL");

				//mise à jour du AVQRELA, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET AVQRELA=STRING$(1,' ') WHERE AVQRELA IS NULL");

				//mise à jour du INDACOMPTHERA, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET INDACOMPTHERA=STRING$(1,' ') WHERE INDACOMPTHERA IS NULL");

				//mise à jour du DIAG, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET DP=STRING$(8,' ') WHERE DP IS NULL");
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET NBDIAG=STRING$(2,' ') WHERE NBDIAG IS NULL");
				bdLocal.doREQ_ACT("UPDATE RIM_VAR SET DIAG=STRING$(6,' ') WHERE DIAG IS NULL");

				//mise à jour des dates en 8 char
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET DATNAISS=RIGHT('        '+DATNAISS,8)");
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET DATENTSEJ=RIGHT('        '+DATENTSEJ,8)");
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET DATSOR=RIGHT('        '+DATSOR,8)");
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET DATDEBSEQ=RIGHT('        '+DATDEBSEQ,8)");
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET DATFINSEQ=RIGHT('        '+DATFINSEQ,8)");

				//indexation des différentes tables
				bdLocal.doREQ_ACT("CREATE INDEX idx1 ON RIM_FIX(NOSEJ)");
				bdLocal.doREQ_ACT("CREATE INDEX idx1a ON RIM_FIX(NOBS ASC)");
				bdLocal.doREQ_ACT("CREATE INDEX idx2 ON RIM_VAR(NOBS ASC)");
				bdLocal.doREQ_ACT("CREATE INDEX idx3 ON RIM_VAR(NOSEQ)");
				bdLocal.doREQ_ACT("CREATE INDEX idx4 ON TABCOR(NOBS ASC)");
				bdLocal.doREQ_ACT("CREATE INDEX idx5 ON TABCOR(NOSEJ)");
				bdLocal.doREQ_ACT("CREATE INDEX idx6 ON TABCOR(NOSEQSEJ)");
				bdLocal.doREQ_ACT("CREATE INDEX idx7 ON TABCOR(NOSEQ)");
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Init_DB_RPSA");
			}
			#endregion
		}

		/// <summary>
		/// Création du fichier RPSA
		/// </summary>
		private void Generer_RPSA()
		{
			File.Delete(OutputDir + "\\rps.rpsa");
			StreamWriter swRPSA=new StreamWriter(OutputDir + "\\rps.rpsa",false,Encoding.Default);
			StringBuilder	sb = new StringBuilder();
			sb.EnsureCapacity(1024);
			OleDbConnection _cnxsec=null;
			OleDbCommand	cmdRIM_FIX=null;
			OleDbDataReader	rdRIM_FIX=null;
			try
			{
				// rdRIM_FIX keeps _cnxsec busy for the whole loop, so the per-row RIM_VAR lookup
				// in Rec_RIM_LstDiag runs on this second connection. It must be open before the
				// loop starts.
				_maConnexion=new OleDbConnection(this.ConnectionString);
				_maConnexion.Open();

				//Initialisation de la base de donnée
				this.Init_DB_RPSA();

				//Instance de la class BDLib
				BDLib _mabd=new BDLib(this.ConnectionString);

				//Instance d'une autre connection
				_cnxsec=new OleDbConnection(this.ConnectionString);
				_cnxsec.Open();

				//Requete
				cmdRIM_FIX=new OleDbCommand("SELECT * FROM RIM_FIX ORDER BY NOSEJ,RIGHT$(DATENTSEJ,4),MID$(DATENTSEJ,3,2),MID$(DATENTSEJ,1,2),RIGHT$(DATSOR,4),MID$(DATSOR,3,2),MID$(DATSOR,1,2),RIGHT$(DATDEBSEQ,4),MID$(DATDEBSEQ,3,2),MID$(DATDEBSEQ,1,2),RIGHT$(DATFINSEQ,4),MID$(DATFINSEQ,3,2),MID$(DATFINSEQ,1,2),NOBS",_cnxsec);
				rdRIM_FIX=cmdRIM_FIX.ExecuteReader();

				// The counters are static and shared, so they are reset at the start of each run.
				// Rec_RPSA_NoSejour and Rec_RPSA_NoSequence read them during the loop below.
				noSejour=noSequence=0;
				string	vNoSej=string.Empty;
				Type objType=this.GetType();

				while(rdRIM_FIX.Read())
				{
					// Rows of the same stay are adjacent because of the ORDER BY on NOSEJ. A
					// change of NOSEJ starts a new stay number and restarts the sequence count at
					// 1.
					if(string.Compare(rdRIM_FIX["NOSEJ"].ToString(),vNoSej)!=0)
					{
						noSejour++;
						// The limit matches the 6-digit width that Rec_RPSA_NoSejour writes.
						if(noSejour>999999)
						{
							throw new Exception("Nombre de séjours trop élevé : " + noSejour.ToString());
						}

						noSequence=0;
						vNoSej=rdRIM_FIX["NOSEJ"].ToString();
					}

					noSequence++;
					// The limit matches the 3-digit width that Rec_RPSA_NoSequence writes.
					if(noSequence>999)
					{
						throw new Exception("Nombre de séquences trop élevé pour un même séjour (plus de 999) : N° de séjour = " + vNoSej);
					}

					// performance, écriture dans le meme ordre que la clé primaire index
					_mabd.doREQ_ACT("INSERT INTO TABCOR (NOBS,NOSEJ,NOSEQSEJ,NOSEQ,DATENTSEJ) VALUES("+ 
						rdRIM_FIX["NOBS"].ToString() + "," +
						"\'" + rdRIM_FIX["NOSEJ"].ToString().Replace("'","''") + "\'," + 
						noSejour.ToString()+ "," +
						noSequence + "," + 
						"\'" + rdRIM_FIX["DATENTSEJ"].ToString().Replace("'","''") + "\')");

					
					//génération de la sequence de sortie
					foreach(string MethodeName in RPSA_AnonymiserFunction)
					{
						// The methods are called by name through reflection. Each one must stay
						// public and take a single reader argument, or InvokeMember fails. The
						// output column order is the array order.
						sb.Append(Convert.ToString(objType.InvokeMember(MethodeName,BindingFlags.InvokeMethod,null,this,new object[]{rdRIM_FIX})));
					}
					swRPSA.WriteLine(sb.ToString());
					sb.Remove(0,sb.Length);
				}

			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Création du fichier RPSA");
			}
			finally
			{
				//fermeture du reader
				if(rdRIM_FIX!=null) rdRIM_FIX.Close();

				//nettoyage des objet de connexion
				if(cmdRIM_FIX!=null) cmdRIM_FIX.Dispose();
				if(_cnxsec!=null)
				{
					_cnxsec.Close();
					_cnxsec.Dispose();
				}
				if(_maConnexion!=null)
				{
					_maConnexion.Close();
					_maConnexion.Dispose();
				}
				swRPSA.Close();	
				sb=null;
			}
		}
		private void Generer_CTLS()
		{
			OleDbConnection _cnx=new OleDbConnection(this.ConnectionString);
			File.Delete(OutputDir + "\\rps.ctls");
			StreamWriter	swCTLS=new StreamWriter(OutputDir + "\\rps.ctls",false,Encoding.Default);
			StringBuilder	li = new StringBuilder();
			li.EnsureCapacity(200);
			OleDbCommand	cmdCTLS=null;
			OleDbDataReader	rdCTLS=null;

			try
			{
				BDLib	bdLocal=new BDLib(this.ConnectionString);

				#region " Enleve les doublons NOSEJ" 

				//initialisation de la bd pour traitement des doublons de cle d'identification
				bdLocal.doREQ_ACT("DELETE FROM RIM_FIX_ERR WHERE NOBS IN (SELECT RIM_FIX_ERR.NOBS FROM RIM_FIX_ERR LEFT JOIN RIM_FIX ON RIM_FIX_ERR.NOBS = RIM_FIX.NOBS WHERE (RIM_FIX.NOBS IS NULL))");
				bdLocal.doREQ_ACT("DELETE FROM RIM_VAR_ERR WHERE NOBS IN (SELECT RIM_VAR_ERR.NOBS FROM RIM_VAR_ERR LEFT JOIN RIM_FIX ON RIM_VAR_ERR.NOBS = RIM_FIX.NOBS WHERE (RIM_FIX.NOBS IS NULL))");

				bdLocal.doREQ_ACT("DROP TABLE ERR_100");
				bdLocal.doREQ_ACT("CREATE TABLE ERR_100 (NOSEJ TEXT(20),IPP TEXT(20),DATNAISS TEXT(8))");
				bdLocal.doREQ_ACT("CREATE INDEX idx_RIM_FIX_IPP ON RIM_FIX(IPP)");
				bdLocal.doREQ_ACT("CREATE INDEX idx_RIM_FIX_DATNAISS ON RIM_FIX(DATNAISS)");
				bdLocal.doREQ_ACT("CREATE INDEX idx_RIM_FIX_DATENTSEJ ON RIM_FIX(DATENTSEJ)");
				bdLocal.doREQ_ACT("CREATE INDEX idx_RIM_FIX_DATDEBSEQ ON RIM_FIX(DATDEBSEQ)");
				bdLocal.doREQ_ACT("CREATE INDEX idx_RIM_FIX_DATFINSEQ ON RIM_FIX(DATFINSEQ)");


				//execution de proc strasée design RIM_FIX_ERR ERR_100
				bdLocal.doREQ_ACT("INSERT INTO ERR_100 SELECT DISTINCT RIM_FIX.NOSEJ, RIM_FIX.IPP, RIM_FIX.DATNAISS FROM RIM_FIX");
				// ERR_100 holds distinct (NOSEJ, IPP, DATNAISS) triples. A NOSEJ that appears more
				// than once there means one stay carries different patient identities. Every row
				// of that stay then gets code 100.
				bdLocal.doREQ_ACT("INSERT INTO RIM_FIX_ERR SELECT NOBS,100 AS ERRCOD FROM RIM_FIX WHERE NOSEJ IN (SELECT NOSEJ FROM ERR_100 GROUP BY NOSEJ HAVING (COUNT(NOSEJ)>1))");
				bdLocal.doREQ_ACT("DROP TABLE ERR_100");

				#endregion

				#region " Enleve les doublons IPP"

				//initialisation de la bd pour traitement des doublons de cle d'identification secondaire
				bdLocal.doREQ_ACT("DROP TABLE ERR_101");
				bdLocal.doREQ_ACT("CREATE TABLE ERR_101 (IPP TEXT(20),DATNAISS TEXT(8), SEXE TEXT(1))");
				bdLocal.doREQ_ACT("INSERT INTO ERR_101 SELECT DISTINCT IPP, DATNAISS, SEXE FROM RIM_FIX WHERE NOT IPP IS NULL");
				//execution de proc strasée design RIM_FIX_ERR ERR_101
				bdLocal.doREQ_ACT("INSERT INTO RIM_FIX_ERR SELECT NOBS,101 AS ERRCOD FROM RIM_FIX WHERE IPP IN (SELECT IPP FROM ERR_101 GROUP BY IPP HAVING (COUNT(IPP)>1))");
				bdLocal.doREQ_ACT("DROP TABLE ERR_101");

				#endregion

				#region " Date d'entrée postérieur à la date de début de séquence"
				//execution de proc strasée 
				bdLocal.doREQ_ACT("INSERT INTO RIM_FIX_ERR SELECT NOBS,102 AS ERRCOD FROM RIM_FIX WHERE DATENTSEJ <>'        ' AND RIGHT$(DATDEBSEQ,4)+MID$(DATDEBSEQ,3,2)+MID$(DATDEBSEQ,1,2)<RIGHT$(DATENTSEJ,4) +MID$(DATENTSEJ,3,2)+MID$(DATENTSEJ,1,2)");
				#endregion

				#region " Date de sortie postérieur à la date de début de séquence"
				//execution de proc strasée 
				bdLocal.doREQ_ACT("INSERT INTO RIM_FIX_ERR SELECT NOBS,103 AS ERRCOD FROM RIM_FIX WHERE DATSOR <>'        ' AND RIGHT$(DATDEBSEQ,4)+MID$(DATDEBSEQ,3,2)+MID$(DATDEBSEQ,1,2)>RIGHT$(DATSOR,4) +MID$(DATSOR,3,2)+MID$(DATSOR,1,2)");
				#endregion

				#region " Date d'entrée postérieur à la date de fin de séquence"
				//execution de proc strasée 
				bdLocal.doREQ_ACT("INSERT INTO RIM_FIX_ERR SELECT NOBS,104 AS ERRCOD FROM RIM_FIX WHERE DATENTSEJ <>'        ' AND RIGHT$(DATFINSEQ,4)+MID$(DATFINSEQ,3,2)+MID$(DATFINSEQ,1,2)<RIGHT$(DATENTSEJ,4) +MID$(DATENTSEJ,3,2)+MID$(DATENTSEJ,1,2)");
				#endregion

				#region " Date de sortie postérieur à la date de fin de séquence"
				//execution de proc strasée 
				bdLocal.doREQ_ACT("INSERT INTO RIM_FIX_ERR SELECT NOBS,105 AS ERRCOD FROM RIM_FIX WHERE DATSOR <>'        ' AND RIGHT$(DATFINSEQ,4)+MID$(DATFINSEQ,3,2)+MID$(DATFINSEQ,1,2)>RIGHT$(DATSOR,4) +MID$(DATSOR,3,2)+MID$(DATSOR,1,2)");
				#endregion

				#region " Date de fin de séquence < à la date de début de séquence"
				//execution de proc strasée 
				bdLocal.doREQ_ACT("INSERT INTO RIM_FIX_ERR SELECT NOBS,106 AS ERRCOD FROM RIM_FIX WHERE DATFINSEQ <>'        ' AND RIGHT$(DATFINSEQ,4)+MID$(DATFINSEQ,3,2)+MID$(DATFINSEQ,1,2)<RIGHT$(DATDEBSEQ,4) +MID$(DATDEBSEQ,3,2)+MID$(DATDEBSEQ,1,2)");
				#endregion

				#region " Message SQL dans BD"
				//supression des tables temporaires de lst_err (re-creation à chaque traitement)
				bdLocal.doREQ_ACT("DROP TABLE LST_ERR");

				//creation des table
				bdLocal.doREQ_ACT("CREATE TABLE LST_ERR (NOBS INTEGER,ERRCOD INTEGER)");
				
				//index pour tri
				bdLocal.doREQ_ACT("CREATE INDEX idx_RIM_FIX_NOBS ON RIM_FIX_ERR(NOBS)");
				bdLocal.doREQ_ACT("CREATE INDEX idx_RIM_FIX_ERRCOD ON RIM_FIX_ERR(ERRCOD)");

				//insertion pour ordonnencement
				bdLocal.doREQ_ACT("INSERT INTO LST_ERR SELECT DISTINCT NOBS,ERRCOD FROM (SELECT NOBS,ERRCOD FROM RIM_FIX_ERR UNION SELECT NOBS,32 AS ERRCOD FROM RIM_VAR_ERR)DERIVEDTBL");

				#endregion

				_cnx.Open();

				//génération du fichier CTLS
				cmdCTLS=new OleDbCommand("SELECT RIGHT$('000000'+CSTR(TABCOR.NOSEQSEJ),6)+';'+RIGHT$('000'+CSTR(TABCOR.NOSEQ),3) AS IDSEQ,LST_ERR.ERRCOD FROM LST_ERR INNER JOIN TABCOR ON LST_ERR.NOBS = TABCOR.NOBS ORDER BY TABCOR.NOSEQSEJ, TABCOR.NOSEQ, LST_ERR.ERRCOD",_cnx);
				rdCTLS=cmdCTLS.ExecuteReader();
				string	vIDSEQ=string.Empty;

				int		NbEnregLu=0;

				
				while(rdCTLS.Read())
				{
					// This is a control break on IDSEQ. The accumulated line for the previous
					// sequence is written only when a new one starts. The first row has nothing to
					// flush because NbEnregLu is 0.
					if(string.Compare(rdCTLS["IDSEQ"].ToString(),vIDSEQ)!=0)
					{
						if(NbEnregLu>0)
						{
							// Each line holds the FINESS codes, quarter, year, sequence id, number
							// of codes and the codes separated by ';'. Substring drops the
							// trailing ';'.
							swCTLS.WriteLine("{0};{1};{2};{3};{4};{5};{6}",FINESS_EJ,FINESS_GEO,Trimestre,Annee,vIDSEQ,NbEnregLu,li.ToString().Substring(0,li.Length-1));
						}

						NbEnregLu=0;
						vIDSEQ=rdCTLS["IDSEQ"].ToString();
						li.Remove(0,li.Length);
					}

					NbEnregLu+=1;
					li.Append(rdCTLS["ERRCOD"].ToString() + ";");

				}


				rdCTLS.Close();

				bdLocal.doREQ_ACT("DROP TABLE LST_ERR");

				//suppression des espaces des numéros de séjour
				bdLocal.doREQ_ACT("UPDATE TABCOR SET NOSEJ=TRIM(NOSEJ)");

				//ecriture du dernier enregistrement
				if(li.Length>0){
					swCTLS.WriteLine("{0};{1};{2};{3};{4};{5};{6}",FINESS_EJ,FINESS_GEO,Trimestre,Annee,vIDSEQ,NbEnregLu,li.ToString().Substring(0,li.Length-1));
				}
			}
			finally
			{
				if(rdCTLS!=null) rdCTLS.Close();
				if(cmdCTLS!=null) cmdCTLS.Dispose();
				_cnx.Close();
				_cnx.Dispose();
				swCTLS.Close();
				li.Remove(0,li.Length);
				li=null;
			}
		}

		private void Generer_CTLS_Log(){
			//requete creation des rapports CTLS

			OleDbConnection _cnx=new OleDbConnection(this.ConnectionString);
			OleDbCommand	cmdCTLS=null;
			OleDbDataReader	rdCTLS=null;
			try{
				_cnx.Open();
				// The LEFT JOIN keeps errors whose NOBS has no TABCOR row. For those rows, NOSEJ
				// and NOSEQ come back empty.
				cmdCTLS=new OleDbCommand("SELECT DISTINCT NOSEJ, ERRCOD, NOSEQ FROM (SELECT NOBS,ERRCOD FROM RIM_FIX_ERR UNION SELECT NOBS,32 AS ERRCOD FROM RIM_VAR_ERR) AS LST_ERR LEFT JOIN TABCOR ON LST_ERR.NOBS = TABCOR.NOBS",_cnx);
				rdCTLS=cmdCTLS.ExecuteReader();
				_CtlsLog			=new dsCtls();
				dsCtls.TYPE_ERRRow	tpIdentRow		=_CtlsLog.TYPE_ERR.NewTYPE_ERRRow();
				tpIdentRow.Libelle					=Message.TYPE_ERR_IDENT;
				tpIdentRow.Numero			=Message.NUM_TYPE_ERR_IDENT;

				dsCtls.TYPE_ERRRow	tpVariableRow	=_CtlsLog.TYPE_ERR.NewTYPE_ERRRow();
				tpVariableRow.Libelle				=Message.TYPE_ERR_VAR;
				tpVariableRow.Numero		=Message.NUM_TYPE_ERR_VAR;

				dsCtls.TYPE_ERRRow	tpMorbiditeRow	=_CtlsLog.TYPE_ERR.NewTYPE_ERRRow();
				tpMorbiditeRow.Libelle				=Message.TYPE_ERR_MOR;
				tpMorbiditeRow.Numero		=Message.NUM_TYPE_ERR_MOR;

				int			cptIdent=0;
				int			cptVariable=0;
				int			cptMorbidite=0;
				if(rdCTLS.HasRows){
					while(rdCTLS.Read()){
					

						dsCtls.ERREURRow	errorRow=_CtlsLog.ERREUR.NewERREURRow();
						int					codeErreur=Convert.ToInt32(rdCTLS["ERRCOD"]);
						errorRow.NumSejour=rdCTLS["NOSEJ"].ToString();	
						errorRow.NumSequence=rdCTLS["NOSEQ"].ToString();
						errorRow.CodeErreur=codeErreur.ToString();
						// Only codes with a case add a row and raise a counter. Other codes,
						// including 100 to 106 written by Generer_CTLS, add nothing here.
						switch(codeErreur){
							case  4:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_IDENT;
								errorRow.Libelle=Message.ERREUR_4;
								cptIdent+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case  5:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_IDENT;
								errorRow.Libelle=Message.ERREUR_5;
								cptIdent+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case  6:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_IDENT;
								errorRow.Libelle=Message.ERREUR_6;
								cptIdent+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case  7:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_IDENT;
								errorRow.Libelle=Message.ERREUR_7;
								cptIdent+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case  8:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_VAR;
								errorRow.Libelle=Message.ERREUR_8;
								cptVariable+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case  9:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_VAR;
								errorRow.Libelle=Message.ERREUR_9;
								cptVariable+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 10:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_VAR;
								errorRow.Libelle=Message.ERREUR_10;
								cptVariable+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 11:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_VAR;
								errorRow.Libelle=Message.ERREUR_11;
								cptVariable+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 12:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_VAR;
								errorRow.Libelle=Message.ERREUR_12;
								cptVariable+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 13:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_VAR;
								errorRow.Libelle=Message.ERREUR_13;
								cptVariable+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 14:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_VAR;
								errorRow.Libelle=Message.ERREUR_14;
								cptVariable+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 15:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_VAR;
								errorRow.Libelle=Message.ERREUR_15;
								cptVariable+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 16:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_VAR;
								errorRow.Libelle=Message.ERREUR_16;
								cptVariable+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 17:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_VAR;
								errorRow.Libelle=Message.ERREUR_17;
								cptVariable+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 18:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_VAR;
								errorRow.Libelle=Message.ERREUR_18;
								cptVariable+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 19:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_VAR;
								errorRow.Libelle=Message.ERREUR_19;
								cptVariable+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 20:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_VAR;
								errorRow.Libelle=Message.ERREUR_20;
								cptVariable+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 21:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_VAR;
								errorRow.Libelle=Message.ERREUR_21;
								cptVariable+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 22:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_VAR;
								errorRow.Libelle=Message.ERREUR_22;
								cptVariable+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 23:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_MOR;
								errorRow.Libelle=Message.ERREUR_23;
								cptMorbidite+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 24:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_MOR;
								errorRow.Libelle=Message.ERREUR_24;
								cptMorbidite+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 25:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_MOR;
								errorRow.Libelle=Message.ERREUR_25;
								cptMorbidite+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 26:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_MOR;
								errorRow.Libelle=Message.ERREUR_26;
								cptMorbidite+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 27:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_MOR;
								errorRow.Libelle=Message.ERREUR_27;
								cptMorbidite+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 28:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_MOR;
								errorRow.Libelle=Message.ERREUR_28;
								cptMorbidite+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 29:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_MOR;
								errorRow.Libelle=Message.ERREUR_29;
								cptMorbidite+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 30:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_MOR;
								errorRow.Libelle=Message.ERREUR_30;
								cptMorbidite+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 31:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_MOR;
								errorRow.Libelle=Message.ERREUR_31;
								cptMorbidite+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
							case 32:
								errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_MOR;
								errorRow.Libelle=Message.ERREUR_32;
								cptMorbidite+=1;
								_CtlsLog.ERREUR.Rows.Add(errorRow);
								break;
						}
					}
				}
				// The totals are set only after the loop, so each type row carries the final count
				// before it is added.
				tpIdentRow.NbTotal=cptIdent.ToString();
				tpVariableRow.NbTotal=cptVariable.ToString();
				tpMorbiditeRow.NbTotal=cptMorbidite.ToString();
				_CtlsLog.TYPE_ERR.Rows.Add(tpIdentRow);
				_CtlsLog.TYPE_ERR.Rows.Add(tpVariableRow);
				_CtlsLog.TYPE_ERR.Rows.Add(tpMorbiditeRow);
				// The output path is made by plain concatenation of RepTrav and the REP_FICHIERS
				// setting, so any separator must already be part of those values.
				_CtlsLog.WriteXml(_repTrav+ConfigurationSettings.AppSettings["REP_FICHIERS"] + "Ctls.xml",XmlWriteMode.IgnoreSchema);
			}catch(Exception ex){
				throw ex;
			}finally{
				if(rdCTLS!=null) rdCTLS.Close();
				if(cmdCTLS!=null) cmdCTLS.Dispose();
				_cnx.Close();
				_cnx.Dispose();
			}
		}
		private void CreerFicAnonymesRPS()
		{
			try
			{
				if(!Directory.Exists(this.OutputDir)) {Directory.CreateDirectory(this.OutputDir);}
				// The order matters: Generer_RPSA builds TABCOR, Generer_CTLS reads it and trims
				// NOSEJ, and Generer_CTLS_Log reports the trimmed values.
				this.Generer_RPSA();
				this.Generer_CTLS();
				this.Generer_CTLS_Log();
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Création des fichiers anonymes de RPS");
			}
		}
		#endregion
		#region "Création des fichiers r3a"
		#region "Fonction commune"
		#region "Service"
		/// <summary>
		/// Initialise la base de données à la création des fichiers R3A
		/// </summary>
		private void Init_DB_R3A()
		{
			try
			{
				BDLib	bdLocal=new BDLib(this.ConnectionString);

				//Suppression des données qui n'appartiennent pas à RIM_FIX (Données sans entête)
				bdLocal.doREQ_ACT("DELETE FROM RIM_FIX_ERR WHERE NOBS IN (SELECT RIM_FIX_ERR.NOBS FROM RIM_FIX_ERR LEFT JOIN RIM_FIX ON RIM_FIX_ERR.NOBS = RIM_FIX.NOBS WHERE (RIM_FIX.NOBS IS NULL))");
				bdLocal.doREQ_ACT("DELETE FROM RIM_VAR_ERR WHERE NOBS IN (SELECT RIM_VAR_ERR.NOBS FROM RIM_VAR_ERR LEFT JOIN RIM_FIX ON RIM_VAR_ERR.NOBS = RIM_FIX.NOBS WHERE (RIM_FIX.NOBS IS NULL))");

				//mise à jour du FINNESSJUR, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET FINESSJUR=STRING$(9,' ') WHERE FINESSJUR IS NULL");

				//mise à jour du FINNESSGEO, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET FINESSGEO=STRING$(9,' ') WHERE FINESSGEO IS NULL");

				//mise à jour du NOFORMAT, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET NOFORMAT=STRING$(3,' ') WHERE NOFORMAT IS NULL");

				//mise à jour du IPP, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET IPP=STRING$(20,' ') WHERE IPP IS NULL");

				//mise à jour du DATNAISSS, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET DATNAISS=STRING$(8,' ') WHERE DATNAISS IS NULL");

				//mise à jour du SEXE, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET SEXE=STRING$(1,' ') WHERE SEXE IS NULL");

				//mise à jour du CODPOST, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET CODPOST=STRING$(5,' ') WHERE CODPOST IS NULL");

				//mise à jour du NATPEC, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET NATPEC=STRING$(2,' ') WHERE NATPEC IS NULL");

				//mise à jour du NOUM, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET NOUM=STRING$(4,' ') WHERE NOUM IS NULL");

				//mise à jour du NOSECTEUR, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET NOSECTEUR=STRING$(5,' ') WHERE NOSECTEUR IS NULL");

				//mise à jour du DATACT, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET DATACT=STRING$(8,' ') WHERE DATACT IS NULL");

				//mise à jour du NATURACT, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET NATURACT=STRING$(1,' ') WHERE NATURACT IS NULL");

				//mise à jour du LIEUACT, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET LIEUACT=STRING$(3,' ') WHERE LIEUACT IS NULL");

				//mise à jour du CATPROFINT, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET CATPROFINT=STRING$(1,' ') WHERE CATPROFINT IS NULL");

				//mise à jour du NBINTERV, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET NBINTERV=STRING$(1,' ') WHERE NBINTERV IS NULL");

				//mise à jour du INACTIVLIB, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET INACTIVLIB=STRING$(1,' ') WHERE INACTIVLIB IS NULL");

				//mise à jour du DP et du NBDIAG, si null
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET DP=STRING$(8,' ') WHERE DP IS NULL");
				bdLocal.doREQ_ACT("UPDATE RIM_FIX SET NBDIAG=STRING$(1,' ') WHERE NBDIAG IS NULL");

				//indexation des différentes tables
				bdLocal.doREQ_ACT("CREATE INDEX idx6 ON RIM_VAR(NOBS)");
				bdLocal.doREQ_ACT("DROP INDEX idx6 ON RIM_VAR");
				bdLocal.doREQ_ACT("CREATE INDEX idx6 ON RIM_VAR(NOBS ASC)");
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Init_DB_R3A");
			}
		}
		#endregion
		#region "Fonction de service R3A"
		/// <summary>
		/// Création du fichier R3A
		/// </summary>
		private void Generer_R3A()
		{
			File.Delete(OutputDir + "\\rpa.r3a");
			StreamWriter swR3A=new StreamWriter(OutputDir + "\\rpa.r3a",false,Encoding.Default);
			StringBuilder	sb = new StringBuilder();
			sb.EnsureCapacity(200);
			OleDbConnection _cnxsec=null;
			OleDbCommand	cmdRIM_FIX=null;
			OleDbDataReader	rdRIM_FIX=null;
			try
			{
				//createion connexion #1 
				_maConnexion=new OleDbConnection(this.ConnectionString);
				_maConnexion.Open();
				//indexation de la table RIM_VAR
				BDLib _maBdVar=new BDLib(ConnectionString);
				// A second index on the same column as idx6 is created on every run.
				_maBdVar.doREQ_ACT("CREATE INDEX idxmmd ON RIM_VAR(NOBS ASC)");

				//createion connexion #2 
				_cnxsec=new OleDbConnection(this.ConnectionString);
				_cnxsec.Open();

				//Requete
				cmdRIM_FIX=new OleDbCommand("SELECT * FROM RIM_FIX ORDER BY NOBS",_cnxsec);
				rdRIM_FIX=cmdRIM_FIX.ExecuteReader();

				Type objType=this.GetType();

				while(rdRIM_FIX.Read())
				{
					//génération de la sequence de sortie
					foreach(string MethodeName in R3A_AnonymiserFunction)
					{
						sb.Append(Convert.ToString(objType.InvokeMember(MethodeName,BindingFlags.InvokeMethod,null,this,new object[]{rdRIM_FIX})));
					}
					swR3A.WriteLine(sb.ToString());
					sb.Remove(0,sb.Length);
				}

			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Création du fichier R3A");
			}
			finally
			{
				//fermeture du reader
				if(rdRIM_FIX!=null) rdRIM_FIX.Close();

				//nettoyage des objet de connexion
				if(cmdRIM_FIX!=null) cmdRIM_FIX.Dispose();
				if(_cnxsec!=null)
				{
					_cnxsec.Close();
					_cnxsec.Dispose();
				}
				if(_maConnexion!=null)
				{
					_maConnexion.Close();
					_maConnexion.Dispose();
				}
				swR3A.Close();	
				sb.Remove(0,sb.Length);
				sb=null;
			}
		}
		/// <summary>
		/// Création du fichier CTLA
		/// </summary>
		private void Generer_CTLA()
		{
			File.Delete(OutputDir + "\\rpa.ctla");
			StreamWriter swctla=new StreamWriter(OutputDir + "\\rpa.ctla",false,Encoding.Default);
			StringBuilder	sb = new StringBuilder();
			sb.EnsureCapacity(200);
			OleDbConnection _cnx=new OleDbConnection(this.ConnectionString);
			OleDbCommand	cmdCTLA=null;
			OleDbDataReader	rdCTLA=null;

			try
			{
				BDLib _maBd=new BDLib(ConnectionString);

				//exection du script de contrôle des dates
				_maBd.doREQ_ACT("UPDATE RIM_FIX SET DATACT=STRING$(8,' ') WHERE DATACT IS NULL OR DATACT=''");
				_maBd.doREQ_ACT("UPDATE RIM_FIX SET DATNAISS=STRING$(8,' ') WHERE DATNAISS IS NULL OR DATNAISS=''");
				// For outpatient acts, code 100 means the act date, read as YYYYMMDD, is earlier
				// than the birth date.
				_maBd.doREQ_ACT("INSERT INTO RIM_FIX_ERR SELECT NOBS,100 AS ERRCOD FROM RIM_FIX WHERE DATACT <>'        ' AND DATNAISS <>'        ' AND RIGHT$(DATACT,4)+MID$(DATACT,3,2)+MID$(DATACT,1,2)<RIGHT$(DATNAISS,4) +MID$(DATNAISS,3,2)+MID$(DATNAISS,1,2)");

				_cnx.Open();
				// RIM_VAR errors are reported under code 19 for R3A. Rows are ordered by NOBS so
				// that the control break below groups all codes of one record.
				cmdCTLA=new OleDbCommand("SELECT DISTINCT NOBS,ERRCOD FROM (SELECT NOBS,ERRCOD FROM RIM_FIX_ERR UNION SELECT NOBS,19 AS ERRCOD FROM RIM_VAR_ERR)DERIVEDTBL ORDER BY NOBS,ERRCOD",_cnx);
				rdCTLA=cmdCTLA.ExecuteReader();
				string	vNOBS=string.Empty;
				int		NbEnregLu=0;

				while(rdCTLA.Read())
				{
					if(string.Compare(rdCTLA["NOBS"].ToString(),vNOBS)!=0)
					{
						if(NbEnregLu>0)
						{
							// NOBS is padded to 8 digits, the same as the order number written by
							// Rec_R3A_NoOrdre, so CTLA lines match R3A lines.
							swctla.WriteLine("{0};{1};{2};{3};{4};{5};{6}",FINESS_EJ,FINESS_GEO,Trimestre,Annee,vNOBS.PadLeft(8,'0'),NbEnregLu,sb.ToString().Substring(0,sb.Length-1));
						}

						NbEnregLu=0;
						vNOBS=rdCTLA["NOBS"].ToString();
						sb.Remove(0,sb.Length);
					}

					NbEnregLu+=1;
					sb.Append(rdCTLA["ERRCOD"].ToString() + ";");
				}

				rdCTLA.Close();

				//ecriture du dernier enregistrement
				if(sb.Length>0){
					swctla.WriteLine("{0};{1};{2};{3};{4};{5};{6}",FINESS_EJ,FINESS_GEO,Trimestre,Annee,vNOBS.PadLeft(8,'0'),NbEnregLu,sb.ToString().Substring(0,sb.Length-1));
				}
			}
			finally
			{
				//nettoyage
				if(rdCTLA!=null) rdCTLA.Close();
				if(cmdCTLA!=null) cmdCTLA.Dispose();
				_cnx.Close();
				_cnx.Dispose();
				swctla.Close();
				sb.Remove(0,sb.Length);
				sb=null;
			}
		}
		private void Generer_CTLA_Log(){
			OleDbConnection			_conn		=new OleDbConnection(this.ConnectionString);
			// The LEFT JOIN keeps errors with no RIM_FIX header. Their IPP comes back empty.
			OleDbCommand			cmdCTLA		=new OleDbCommand("SELECT IPP, ERRCOD FROM (SELECT NOBS,ERRCOD FROM RIM_FIX_ERR UNION SELECT NOBS,19 AS ERRCOD FROM RIM_VAR_ERR) AS LST_ERR LEFT JOIN RIM_FIX ON LST_ERR.NOBS = RIM_FIX.NOBS ",_conn);
			_conn.Open();
			OleDbDataReader	rdCTLA=null;
			try{
			rdCTLA=cmdCTLA.ExecuteReader();
			_CtlaLog				=new dsCtla();
			dsCtla.TYPE_ERRRow	tpLibelleIdentRow	=_CtlaLog.TYPE_ERR.NewTYPE_ERRRow();
			tpLibelleIdentRow.Libelle					=Message.TYPE_ERR_IDENT;
			tpLibelleIdentRow.Numero		=Message.NUM_TYPE_ERR_IDENT;

			dsCtla.TYPE_ERRRow	tpLibelleVariableRow=_CtlaLog.TYPE_ERR.NewTYPE_ERRRow();
			tpLibelleVariableRow.Libelle			=Message.TYPE_ERR_CARAC_ACTE;
			tpLibelleVariableRow.Numero=Message.NUM_TYPE_ERR_CARAC_ACTE;

			dsCtla.TYPE_ERRRow	tpLibelleMorbRow	=_CtlaLog.TYPE_ERR.NewTYPE_ERRRow();
			tpLibelleMorbRow.Libelle				=Message.TYPE_ERR_MOR;
			tpLibelleMorbRow.Numero		=Message.NUM_TYPE_ERR_MOR;

			int			cptIdent=0;
			int			cptVariable=0;
			int			cptMorbidite=0;
			if(rdCTLA.HasRows){
				while(rdCTLA.Read()){

					
					dsCtla.ERREURRow	errorRow=_CtlaLog.ERREUR.NewERREURRow();
					int					codeErreur=Convert.ToInt32(rdCTLA["ERRCOD"]);
					errorRow.Ipp=rdCTLA["IPP"].ToString();
					errorRow.CodeErreur=codeErreur.ToString();
					
					// Each code raises the counter of the category whose type number it sets.
					// Codes without a case are not reported.
					switch(codeErreur){
						case  4:
							errorRow.Libelle=Message.ERR_RPA_4;
							errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_IDENT;
							cptIdent+=1;
							this._CtlaLog.ERREUR.Rows.Add(errorRow);
							break;
						case  5:
							errorRow.Libelle=Message.ERR_RPA_5;
							errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_IDENT;
							cptIdent+=1;
							this._CtlaLog.ERREUR.Rows.Add(errorRow);
							break;
						case  6:
							errorRow.Libelle=Message.ERR_RPA_6;
							errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_IDENT;
							cptIdent+=1;
							this._CtlaLog.ERREUR.Rows.Add(errorRow);
							break;
						case  7:
							errorRow.Libelle=Message.ERR_RPA_7;
							errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_IDENT;
							cptIdent+=1;
							this._CtlaLog.ERREUR.Rows.Add(errorRow);
							break;
						case  8:
							errorRow.Libelle=Message.ERR_RPA_8;
							errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_MOR;
							cptMorbidite+=1;
							this._CtlaLog.ERREUR.Rows.Add(errorRow);
							break;
						case  9:
							errorRow.Libelle=Message.ERR_RPA_9;
							errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_MOR;
							cptMorbidite+=1;
							this._CtlaLog.ERREUR.Rows.Add(errorRow);
							break;
						case 10:
							errorRow.Libelle=Message.ERR_RPA_10;
							errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_MOR;
							cptMorbidite+=1;
							this._CtlaLog.ERREUR.Rows.Add(errorRow);
							break;
						case 11:
							errorRow.Libelle=Message.ERR_RPA_11;
							errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_CARAC_ACTE;
							cptVariable+=1;
							this._CtlaLog.ERREUR.Rows.Add(errorRow);
							break;
						case 12:
							errorRow.Libelle=Message.ERR_RPA_12;
							errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_CARAC_ACTE;
							cptVariable+=1;
							this._CtlaLog.ERREUR.Rows.Add(errorRow);
							break;
						case 13:
							errorRow.Libelle=Message.ERR_RPA_13;
							errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_CARAC_ACTE;
							cptVariable+=1;
							this._CtlaLog.ERREUR.Rows.Add(errorRow);
							break;
						case 14:
							errorRow.Libelle=Message.ERR_RPA_14;
							errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_CARAC_ACTE;
							cptVariable+=1;
							this._CtlaLog.ERREUR.Rows.Add(errorRow);
							break;
						case 15:
							errorRow.Libelle=Message.ERR_RPA_15;
							errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_CARAC_ACTE;
							cptVariable+=1;
							this._CtlaLog.ERREUR.Rows.Add(errorRow);
							break;
						case 16:
							errorRow.Libelle=Message.ERR_RPA_16;
							errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_CARAC_ACTE;
							cptVariable+=1;
							this._CtlaLog.ERREUR.Rows.Add(errorRow);
							break;
						case 17:
							errorRow.Libelle=Message.ERR_RPA_17;
							errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_CARAC_ACTE;
							cptVariable+=1;
							this._CtlaLog.ERREUR.Rows.Add(errorRow);
							break;
						case 18:
							errorRow.Libelle=Message.ERR_RPA_18;
							errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_CARAC_ACTE;
							cptVariable+=1;
							this._CtlaLog.ERREUR.Rows.Add(errorRow);
							break;
						case 19:
							errorRow.Libelle=Message.ERR_RPA_19;
							errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_CARAC_ACTE;
							cptVariable+=1;
							this._CtlaLog.ERREUR.Rows.Add(errorRow);
							break;
						case 100:
							errorRow.Libelle=Message.ERR_RPA_100;
							errorRow.NumeroTypeErreur=Message.NUM_TYPE_ERR_CARAC_ACTE;
							cptVariable+=1;
							this._CtlaLog.ERREUR.Rows.Add(errorRow);
							break;
					}
				}
			}
			tpLibelleIdentRow.NbTotal=cptIdent.ToString();
			tpLibelleVariableRow.NbTotal=cptVariable.ToString();
			tpLibelleMorbRow.NbTotal=cptMorbidite.ToString();
			_CtlaLog.TYPE_ERR.Rows.Add(tpLibelleIdentRow);
			_CtlaLog.TYPE_ERR.Rows.Add(tpLibelleVariableRow);
			_CtlaLog.TYPE_ERR.Rows.Add(tpLibelleMorbRow);
			// The file name comes from the CONTROL_SEQUENCE_CTLA setting and is appended directly
			// to RepTrav and REP_FICHIERS.
			_CtlaLog.WriteXml(_repTrav+ConfigurationSettings.AppSettings["REP_FICHIERS"] + ConfigurationSettings.AppSettings["CONTROL_SEQUENCE_CTLA"],XmlWriteMode.IgnoreSchema);
			}finally{
				if(rdCTLA!=null) rdCTLA.Close();
				cmdCTLA.Dispose();
				_conn.Close();
				_conn.Dispose();
			}

		}
		/// <summary>
		/// Creation des fichiers resultats R3A
		/// </summary>
		private void CreerFicAnonymesR3A()
		{
			try
			{
				if(!Directory.Exists(this.OutputDir)) {Directory.CreateDirectory(this.OutputDir);}
				this.Generer_R3A();
				// Generer_R3A must run first, because it rewrites rpa.r3a before the error files
				// are built from the control tables.
				this.Generer_CTLA();
				this.Generer_CTLA_Log();
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Création des fichiers R3A");
			}
		}
		#endregion
		#endregion
		#endregion
		#region " function Générique de RIM FIX"

		public string Rec_RIM_LstDiag(OleDbDataReader rd)
		{
			#region "x"
			string	vDIAG=string.Empty;
			StringBuilder	sb=new StringBuilder();
			sb.EnsureCapacity(650);
			try
			{
				// Runs on _maConnexion because the outer reader holds the other connection.
				// Diagnoses follow NOSEQ order, 6 characters each, so the field length is 6 times
				// the number of RIM_VAR rows. That count does not come from NBDIAG.
				OleDbCommand	cdRIM_VAR=new OleDbCommand("SELECT * FROM RIM_VAR WHERE NOBS=" + rd["NOBS"].ToString() + " ORDER BY NOSEQ",_maConnexion);
				OleDbDataReader	rdRIM_VAR=cdRIM_VAR.ExecuteReader();

				while(rdRIM_VAR.Read())
				{
					// Pads then cuts, so every code takes exactly 6 characters. For example, "F20"
					// becomes "F20   ".
					sb.Append(rdRIM_VAR["DIAG"].ToString().PadRight(6).Substring(0,6));
				}
				rdRIM_VAR.Close();

				vDIAG=sb.ToString();
				sb.Remove(0,sb.Length);

				cdRIM_VAR.Dispose();

				return vDIAG;
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_RIM_LstDiag");
			}
			finally
			{
				sb.Remove(0,sb.Length);
			}
			#endregion
		}
		#endregion
		#region "function Générique de RPS FIX"
		public string Rec_RPSA_NbDiag(OleDbDataReader rd)
		{
			#region "x"
			try
			{
				return rd["NBDIAG"].ToString().PadLeft(2);
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_RPSA_NbDiag");
			}
			#endregion
		}

		public string Rec_RIM_DP(OleDbDataReader rd)
		{
			try
			{
				// The column is blank-filled to 8 characters but only the first 6 are written.
				return rd["DP"].ToString().PadRight(6).Substring(0,6);
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_RIM_DP");
			}
		}

		public string Rec_RPSA_IndAccThera(OleDbDataReader rd)
		{
			try
			{
				return rd["INDACOMPTHERA"].ToString().PadRight(1);
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_RPSA_IndAccThera");
			}
		}
		public string Rec_RPSA_AVQ(OleDbDataReader rd)
		{
			#region "x"
			StringBuilder sb=new StringBuilder();
			sb.EnsureCapacity(10);
			try
			{
				// One character per item, left-padded so that an empty value becomes a single
				// space and the block stays 6 characters long.
				sb.Append(rd["AVQHAB"].ToString().PadLeft(1));
				sb.Append(rd["AVQLOCO"].ToString().PadLeft(1));
				sb.Append(rd["AVQALIM"].ToString().PadLeft(1));
				sb.Append(rd["AVQCONTI"].ToString().PadLeft(1));
				sb.Append(rd["AVQCOMPORT"].ToString().PadLeft(1));
				sb.Append(rd["AVQRELA"].ToString().PadLeft(1));

				return sb.ToString();

			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_RPSA_AVQ");
			}
			finally
			{
				sb.Remove(0,sb.Length);
			}
			#endregion
		}
		public string Rec_RPSA_NbJIsoTher(OleDbDataReader rd)
		{
			#region "x"
			try
			{
				return rd["NBJISOTHERA"].ToString().PadLeft(3);
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_RPSA_NbJIsoTher");
			}
			#endregion
		}
		public string Rec_RPSA_DemJPres(OleDbDataReader rd)
		{
			#region "x"
			try
			{
				return rd["NBDEMJPRES"].ToString().PadLeft(3);
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_RPSA_DemJPres");
			}
			#endregion
		}
		public string Rec_RPSA_NbjPres(OleDbDataReader rd)
		{
			#region "x"
			try
			{
				return rd["NBJPRES"].ToString().PadLeft(3);
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_RPSA_NbjPres");
			}
			#endregion
		}
		/// <summary>
		/// Counts the days of the sequence inclusively. For example, 01012005 to 03012005 gives
		/// 2+1=3, written "003". The result is capped at "999" and is blank when either date cannot
		/// be read.
		/// </summary>
		public string Rec_RPSA_NbjSeq(OleDbDataReader rd)
		{
			#region "x"
			string vNbJSeq=string.Empty;
			try
			{
				string DateDebSequence=rd["DATDEBSEQ"].ToString().PadLeft(8);
				
				string DateDebSequence2=DateDebSequence.Substring(0,2)+"/"+DateDebSequence.Substring(2,2)+"/"+DateDebSequence.Substring(4,4);
				DateTime dtDebSequence=DateTime.Parse(DateDebSequence2);

				string DateFinSequence=rd["DATFINSEQ"].ToString().PadLeft(8);
				
				string DateFinSequence2=DateFinSequence.Substring(0,2)+"/"+DateFinSequence.Substring(2,2)+"/"+DateFinSequence.Substring(4,4);
				DateTime dtFinSequence=DateTime.Parse(DateFinSequence2);

				// Duration makes the gap absolute, so an end date before the start date still
				// gives a positive count.
				TimeSpan	nbjours=dtFinSequence.Subtract(dtDebSequence);
				if((nbjours.Duration().TotalDays+1)>999){
					vNbJSeq="999";
				}else{
					if(nbjours.Duration().TotalDays<0){
						vNbJSeq="   ";
					}else{
						vNbJSeq = (nbjours.Duration().TotalDays+1).ToString().PadLeft(3,'0');
					}
				}
			}
			catch
			{
				vNbJSeq="   ";
			}
			return vNbJSeq;
			#endregion
		}
		/// <summary>
		/// Gives MMYYYY for the sequence end. For example, "15032005" gives "032005". The Parse
		/// only validates the date, and an invalid or blank date gives six blanks.
		/// </summary>
		public string Rec_RPSA_MoisAnFinSeq(OleDbDataReader rd)
		{
			#region "x"
			string vMoisAnFinSeq=string.Empty;
			try
			{
				string DateFinSeq=rd["DATFINSEQ"].ToString().PadLeft(8);
				string DateFinSeq2=DateFinSeq.Substring(0,2)+"/"+DateFinSeq.Substring(2,2)+"/"+DateFinSeq.Substring(4,4);
				DateTime.Parse(DateFinSeq2);

				vMoisAnFinSeq=DateFinSeq2.Substring(3,2)+DateFinSeq2.Substring(6,4);
			}
			catch
			{
				vMoisAnFinSeq="".PadLeft(6);
			}
			return vMoisAnFinSeq;
			#endregion
		}
		/// <summary>
		/// Gives "1" when the stay's exit date equals the sequence end date, and "2" when it does
		/// not. It gives a blank when either date cannot be read, for example when the stay has no
		/// exit date yet.
		/// </summary>
		public string Rec_RPSA_IndDerSeq(OleDbDataReader rd)
		{
			#region "x"
			string vIndDerSeq=string.Empty;
			try
			{
				string DateSortie=rd["DATSOR"].ToString().PadLeft(8);
				string DateSortie2=DateSortie.Substring(0,2)+"/"+DateSortie.Substring(2,2)+"/"+DateSortie.Substring(4,4);
				DateTime.Parse(DateSortie2);

				string DateFinSequence=rd["DATFINSEQ"].ToString().PadLeft(8);
				string DateFinSequence2=DateFinSequence.Substring(0,2)+"/"+DateFinSequence.Substring(2,2)+"/"+DateFinSequence.Substring(4,4);
				DateTime.Parse(DateFinSequence2);

				// The strings compared are the ones built from the raw text, so both sides must be
				// in the same DDMMYYYY form.
				if(DateSortie2==DateFinSequence2)
				{
					vIndDerSeq="1";
				}
				else
				{
					vIndDerSeq="2";
				}
			}
			catch
			{
				vIndDerSeq=" ";
			}
			return vIndDerSeq;
			#endregion
		}
		/// <summary>
		/// Depends on the delay field: "0000" means the sequence starts on the entry day. A blank
		/// delay gives a blank indicator.
		/// </summary>
		public string Rec_RPSA_IndPremSeq(OleDbDataReader rd)
		{
			#region "x"
			string vIndPremSeq=string.Empty;
			try
			{
				switch(Rec_RPSA_DelaiDebSeqDatEnt(rd))
				{
					case "0000":
						vIndPremSeq="1";
						break;
					case "    ":
						vIndPremSeq=" ";
						break;

					default:
						vIndPremSeq="2";
						break;
				}
				return vIndPremSeq;
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_RPSA_IndPremSeq");
			}
			#endregion
		}
		/// <summary>
		/// Gives the number of days from stay entry to sequence start, on four digits. For example,
		/// 10 days gives "0010". The result is capped at "9999" and is blank when either date
		/// cannot be read.
		/// </summary>
		public string Rec_RPSA_DelaiDebSeqDatEnt(OleDbDataReader rd)
		{
			#region "x"
			string vDelaiDebSeq=string.Empty;
			try
			{
				string DateEntree=rd["DATENTSEJ"].ToString().PadLeft(8);
				string DateEntree2=DateEntree.Substring(0,2)+"/"+DateEntree.Substring(2,2)+"/"+DateEntree.Substring(4,4);
				DateTime dtEntree=DateTime.Parse(DateEntree2);

				string DateDeb=rd["DATDEBSEQ"].ToString().PadLeft(8);
				string DateDeb2=DateDeb.Substring(0,2)+"/"+DateDeb.Substring(2,2)+"/"+DateDeb.Substring(4,4);
				DateTime dtDeb=DateTime.Parse(DateDeb2);

				TimeSpan	nbjours=dtDeb.Subtract(dtEntree);
				if(nbjours.Duration().TotalDays>9999){
					vDelaiDebSeq="9999";
				}else{
					if(nbjours.Duration().TotalDays<0){
						vDelaiDebSeq="    ";
					}else{
						// Duration is absolute, so a sequence starting before entry still gives a
						// positive delay.
						vDelaiDebSeq=nbjours.Duration().TotalDays.ToString().PadLeft(4,'0');
					}
				}
			}
			catch
			{
				vDelaiDebSeq="    ";
			}
			return vDelaiDebSeq;
			#endregion
		}

		/// <summary>
		/// Valeurs des numéros de sequences
		/// </summary>
		/// <param name="rd">Reader pour la requete RIM_FIX</param>
		/// <returns>La valeur du numéro de séquence</returns>
		public string Rec_RPSA_NoSequence(OleDbDataReader rd){
			#region "x"
			try
			{
				// Reads the static counter set in Generer_RPSA for the current row. The reader
				// argument is there only to match the reflection call.
				return noSequence.ToString().PadLeft(3,'0');
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_RPSA_NoSequence");
			}
			#endregion
		}

		public string Rec_RPSA_InfoMvt(OleDbDataReader rd){
			#region "x"
			StringBuilder	sb			=new StringBuilder();
			sb.EnsureCapacity(15);
			try{
				// Seven fixed-width parts make 11 characters: four 1-character codes, a
				// 5-character sector, then two 1-character codes.
				sb.Append(rd["MODENT"].ToString().PadLeft(1));
				sb.Append(rd["PROV"].ToString().PadLeft(1));
				sb.Append(rd["MODSOR"].ToString().PadLeft(1));
				sb.Append(rd["DEST"].ToString().PadLeft(1));
				sb.Append(rd["NOSECTEUR"].ToString().PadLeft(5));
				sb.Append(rd["MODLEGSEJ"].ToString().PadLeft(1));
				sb.Append(rd["INDSORESSAI"].ToString().PadLeft(1));

				return sb.ToString();
			}catch(Exception Ex){
				throw new PivoineException(Ex.Message,Ex,"Rec_RPSA_InfoMvt");
			}finally{
				sb.Remove(0,sb.Length);
			}
			#endregion
		}
		
		/// <summary>
		/// Valeurs des numéros de séjours
		/// </summary>
		/// <param name="rd">Reader pour la requete RIM_FIX</param>
		/// <returns>La valeur du numéro de séjour</returns>
		public string Rec_RPSA_NoSejour(OleDbDataReader rd){
			#region "x"
			try
			{
				// Reads the static stay counter, which is always at most 999999 here and padded to
				// 6 digits.
				return noSejour.ToString().PadLeft(6,'0');
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_RPSA_NoSejour");
			}
			#endregion
		}

		/// <summary>
		/// Valeurs des natures de pec
		/// </summary>
		/// <param name="rd">Reader pour la requete RIM_FIX</param>
		/// <returns>La valeur du champs NATPEC</returns>
		public string Rec_RIM_NaturePEC(OleDbDataReader rd){
			#region "x"
			try
			{
				// Trims, left-pads with zeros and keeps 2 characters. For example, "3" becomes
				// "03", and a blank value becomes "00".
				return rd["NATPEC"].ToString().Trim().PadLeft(2,'0').Substring(0,2);
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_RIM_NaturePEC");
			}
			#endregion
		}

		/// <summary>
		/// Transcodage Code_Postal en code géographique
		/// </summary>
		/// <param name="rd"></param>
		/// <returns></returns>
		public string Rec_RIM_CodeGeo(OleDbDataReader rd){
			#region "x"
			try
			{
				// The reference table is read from codegeog.tab in ReferenceDir on every call. The
				// postal code is left-padded to 5 characters.
				return Transcod_CP(this.ReferenceDir + @"\codegeog.tab",rd["CODPOST"].ToString().PadLeft(5));
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_RIM_CodeGeo");
			}
			#endregion
		}

		/// <summary>
		/// Valeur du sexe du patient
		/// </summary>
		/// <param name="rd">Reader pour la requete RIM_FIX</param>
		/// <returns>La valeur du champs SEXE</returns>
		public string Rec_RIM_Sexe(OleDbDataReader rd){
			#region "x"
			try
			{
				return rd["SEXE"].ToString().PadLeft(1);
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_RIM_Sexe");
			}
			#endregion
		}

		/// <summary>
		/// Gives the age at entry as years in the first three characters followed by three blanks.
		/// Under one year, the first three are blanks and the age is given in days. A negative age
		/// or an unreadable date gives six blanks.
		/// </summary>
		public string Rec_RPSA_Ages(OleDbDataReader rd)
		{
			#region "x"
			string vAges=string.Empty;
			try
			{
				string	DateEntree=rd["DATENTSEJ"].ToString().PadLeft(8);
				DateEntree=DateEntree.Substring(0,2)+"/"+DateEntree.Substring(2,2)+"/"+DateEntree.Substring(4,4);
				DateTime iDateEntree=DateTime.Parse(DateEntree);
				
				string	DateNaiss=rd["DATNAISS"].ToString().PadLeft(8);
				// A birth date holding only a year is taken as 1 January of that year.
				if(DateNaiss.Trim().Length==4)
				{
					DateNaiss="01/01/"+DateNaiss.Trim();
				}
				else
				{
					DateNaiss=DateNaiss.Substring(0,2)+"/"+DateNaiss.Substring(2,2)+"/"+DateNaiss.Substring(4,4);
				}
				DateTime iDateNais= DateTime.Parse(DateNaiss);
				
				//calcul de l'age
				int vIage=iDateEntree.Year-iDateNais.Year;
				// Takes a year off when the birthday has not yet been reached. For example, born
				// 15/06/2000 and entering 10/06/2010 gives 10-1=9, written "009   ".
				if((iDateEntree.Month<iDateNais.Month) | (iDateEntree.Month==iDateNais.Month && iDateEntree.Day<iDateNais.Day))
				{
					vIage--;
				}

				if (vIage>999)
				{
					vAges="999   ";
				}
				else if(vIage<0)
				{
					vAges="      ";
				}
				else if(vIage>0)
				{
					vAges=vIage.ToString().PadLeft(3,'0')+"   ";
				}
				else
				{
					// Age 0 is written in days, capped at 999. For example, 40 days gives "
					// 040".
					TimeSpan	nbjours=iDateNais.Subtract(iDateEntree);
					if(nbjours.Duration().TotalDays>999){
						vAges="   999";
					}else{
						vAges="   "+nbjours.Duration().TotalDays.ToString().PadLeft(3,'0');
					}
				}
			}
			catch
			{
				vAges="      ";
			}
			return vAges;
			#endregion
		}
		#endregion
		#region "function Générique de R3A FIX"
		public string Rec_R3A_NbDiag(OleDbDataReader rd)
		{
			#region "x"
			try
			{
				// Written on 1 character here, whereas the RPSA count takes 2.
				return rd["NBDIAG"].ToString().PadLeft(1);
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_R3A_NbDiag");
			}
			#endregion
		}

		public string Rec_R3A_AutInfo(OleDbDataReader rd)
		{
			#region "x"
			StringBuilder sb=new StringBuilder();
			sb.EnsureCapacity(12);
			try
			{
				sb.Append(rd["NATURACT"].ToString().PadLeft(1));
				sb.Append(rd["LIEUACT"].ToString().PadLeft(3));
				sb.Append(rd["CATPROFINT"].ToString().PadLeft(1));
				sb.Append(rd["NBINTERV"].ToString().PadLeft(1));
				sb.Append(rd["INACTIVLIB"].ToString().PadLeft(1));

				return sb.ToString();
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_R3A_AutInfo");
			}
			finally
			{
				sb.Remove(0,sb.Length);
			}
			#endregion
		}
		public string Rec_R3A_MoisAnDatAct(OleDbDataReader rd)
		{
			#region "x"
			string vMoisAnDatAct=string.Empty;
			try
			{
				string DateActe=rd["DATACT"].ToString().PadLeft(8);
				string DateActe2=DateActe.Substring(0,2)+"/"+DateActe.Substring(2,2)+"/"+DateActe.Substring(4,4);
				DateTime.Parse(DateActe2);

				vMoisAnDatAct=DateActe2.Substring(3,2)+DateActe2.Substring(6,4);
			}
			catch
			{
				vMoisAnDatAct="".PadLeft(6);
			}
			return vMoisAnDatAct;
			#endregion
		}
		public string Rec_R3A_NoOrdre(OleDbDataReader rd)
		{
			#region "x"
			try
			{
				// NOBS is written on 8 digits. Generer_CTLA uses the same padding, so errors can
				// be matched to lines.
				return rd["NOBS"].ToString().PadLeft(8,'0');
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_R3A_NoOrdre");
			}
			#endregion
		}
		public string Rec_R3A_NoSect(OleDbDataReader rd)
		{
			#region "x"
			try
			{
				return rd["NOSECTEUR"].ToString().PadLeft(5);
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_R3A_NoSect");
			}
			#endregion
		}
		/// <summary>
		/// Same layout as Rec_RPSA_Ages, but the age is taken at the act date DATACT.
		/// </summary>
		public string Rec_R3A_Ages(OleDbDataReader rd)
		{
			#region "x"
			string vAges=string.Empty;
			try
			{
				string	DateActe=rd["DATACT"].ToString().PadLeft(8);
				DateActe=DateActe.Substring(0,2)+"/"+DateActe.Substring(2,2)+"/"+DateActe.Substring(4,4);
				DateTime iDateActe=DateTime.Parse(DateActe);
				
				string	DateNaiss=rd["DATNAISS"].ToString().PadLeft(8);
				if(DateNaiss.Trim().Length==4)
				{
					DateNaiss="01/01/"+DateNaiss.Trim();
				}
				else
				{
					DateNaiss=DateNaiss.Substring(0,2)+"/"+DateNaiss.Substring(2,2)+"/"+DateNaiss.Substring(4,4);
				}
				DateTime iDateNais= DateTime.Parse(DateNaiss);
				
				//calcul de l'age
				int vIage=iDateActe.Year-iDateNais.Year;
				if((iDateActe.Month<iDateNais.Month) | (iDateActe.Month==iDateNais.Month && iDateActe.Day<iDateNais.Day))
				{
					vIage--;
				}

				if (vIage>999)
				{
					vAges="999   ";
				}
				else if(vIage<0)
				{
					vAges="      ";
				}
				else if(vIage>0)
				{
					vAges=vIage.ToString().PadLeft(3,'0')+"   ";
				}
				else
				{
					TimeSpan	nbjours=iDateNais.Subtract(iDateActe);
					if(nbjours.Duration().TotalDays>999){
						vAges="   999";
					}else{
						vAges="   "+nbjours.Duration().TotalDays.ToString().PadLeft(3,'0');
					}
				}
			}
			catch
			{
				vAges="      ";
			}
			return vAges;
			#endregion
		}
		#endregion
		#region "Function génériques "
		public string Rec_RPSA_IDSejour(OleDbDataReader rd)
		{
			#region "x"
			try
			{
				// Adds "C" to reach the 17 characters that calcidsej sums. The same encrypted IPP
				// and entry date always give the same four-character id.
				return CalcIDSej(this.Rec_RIM_IPP_Crypto(rd)+"C",rd["DATENTSEJ"].ToString().PadLeft(8));
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_RPSA_IDSejour");
			}
			#endregion
		}

		/// <summary>
		/// Cryptage de l'IPP
		/// </summary>
		/// <param name="rd">reader sur la base rim_fix</param>
		/// <returns>La valeur du champs ipp crypté</returns>
		public string Rec_RIM_IPP_Crypto(OleDbDataReader rd)
		{
			#region "x"
			CryptIPP	ccrypt=new CryptIPP();
			try
			{
				// The IPP is left-padded to 20 characters before encryption, and only the first 16
				// characters of the result are written.
				return ccrypt.GetIPPCrypt(rd["IPP"].ToString().PadLeft(20)).Substring(0,16);
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_RIM_IPP_Crypto");
			}
			#endregion
		}
		public string Rec_RPSA_entete_RPSA(OleDbDataReader rd)
		{
			#region "x"
			StringBuilder	sb=new StringBuilder();
			sb.EnsureCapacity(30);
			try
			{
				// The header is 24 characters: FINESS EJ (9), the literal type code (3), format
				// number (3) and FINESS geo (9).
				sb.Append(rd["FINESSJUR"].ToString().PadLeft(9));
				// "P25" marks RPSA lines, while R3A lines use "P26".
				sb.Append("P25");
				sb.Append(rd["NOFORMAT"].ToString().PadLeft(3));
				sb.Append(rd["FINESSGEO"].ToString().PadLeft(9));

				return sb.ToString();
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_RPSA_entete_RPSA");
			}
			finally
			{
				sb.Remove(0,sb.Length);
			}
			#endregion
		}
		public string Rec_R3A_IDSejour(OleDbDataReader rd)
		{
			#region "x"
			try
			{
				// Same id scheme as the RPSA one, with the act date as the reference.
				return CalcIDSej(this.Rec_RIM_IPP_Crypto(rd)+"C",rd["DATACT"].ToString().PadLeft(8));
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_R3A_IDSejour");
			}
			#endregion
		}
		public string Rec_R3A_entete_R3A(OleDbDataReader rd)
		{
			#region "x"
			StringBuilder	sb=new StringBuilder();
			sb.EnsureCapacity(30);
			try
			{
				sb.Append(rd["FINESSJUR"].ToString().PadLeft(9));
				sb.Append("P26");
				sb.Append(rd["NOFORMAT"].ToString().PadLeft(3));
				sb.Append(rd["FINESSGEO"].ToString().PadLeft(9));

				return sb.ToString();
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Rec_R3A_entete_R3A");
			}
			finally
			{
				sb.Remove(0,sb.Length);
				sb=null;
			}
			#endregion
		}
		#endregion
		#region "fonction publique"
		/// <summary>
		/// Anonymisation des RPA
		/// </summary>
		public void AnonymiserRPA()
		{
			try
			{
				//creer un objet RIM
				ControlRIM theRIM=new ControlRIM();
				theRIM.ConnectionString=this.ConnectionString;
				theRIM.FileFormatDescriptionFix=ReferenceDir +@"\fix_rpa.fmt";
				theRIM.FileFormatDescriptionVar=ReferenceDir +@"\var_rpa.fmt";
				theRIM.FileToProcess=this.FileToProcess;
				theRIM.OutputDir=this.OutputDir;
				theRIM.ReferenceDir=this.ReferenceDir;
				// ControlRPA loads and checks the file into the database tables, so it must finish
				// before the export reads them.
				theRIM.ControlRPA();
				this.CreerFicAnonymesR3A();
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Anonymisation des RPA");
			}
		}
		/// <summary>
		/// Anonymisation des RPS
		/// </summary>
		public void AnonymiserRPS()
		{
			try
			{
				//creer un objet RIM
				ControlRIM theRIM=new ControlRIM();
				theRIM.ConnectionString=this.ConnectionString;
				theRIM.FileFormatDescriptionFix=ReferenceDir+@"\fix_rps.fmt";
				theRIM.FileFormatDescriptionVar=ReferenceDir+@"\var_rps.fmt";
				theRIM.FileToProcess=this.FileToProcess;
				theRIM.OutputDir=this.OutputDir;
				theRIM.ReferenceDir=this.ReferenceDir;
				// ControlRPS fills RIM_FIX, RIM_VAR and the error tables that CreerFicAnonymesRPS
				// reads.
				theRIM.ControlRPS();
				this.CreerFicAnonymesRPS();
			}
			catch(Exception Ex)
			{
				throw new PivoineException(Ex.Message,Ex,"Anonymisation des RPS");
			}
		}
		#endregion
	}
}
