/*
 * Builds a fixed-width result file that links the IDANO values of an ANO-HOSP text export to the
 * NOSEQSEJ sequence numbers of a TABCOR table already in the database, using a HOSP-PMSI export as
 * the bridge. Creer_ANO is the only public method and runs the steps in a fixed order. HOSP_PMSI
 * is imported first, because the ANO-HOSP import deletes rows without a HOSP_PMSI match.
 * Duplicates are then reported and removed, ANO_HOSP and HOSP_PMSI are joined into ANO_PMSI,
 * ANO_FINAL is built and written out, and the working tables are dropped. The path, connection and
 * FINESS properties are shared state to set beforehand; each step reports through PivoineManager
 * and rethrows failures as PivoineException.
 */
using System;
using System.IO;
using System.Text;
using System.Data.OleDb;
using QUATEVIA.API.PP.COMMUN.MAGIC;
using QUATEVIA.API.PP.UTILS.BD;


using Quatevia.PIVOINE.COMMON;

namespace Quatevia.PIVOINE.SERVICE
{
	/// <summary>
	/// Description résumée de ChainagePsy.
	/// </summary>
	public class ChainagePsy
	{


		
		
		/// <summary>
		/// Path of the ANO-HOSP input; each of its lines is checked by VerifCRC before it is staged
		/// for import.
		/// </summary>
		private string	ficanohosp;
		private string	fichosppmsi;
		/// <summary>
		/// Used both by BDLib for action queries and imports and by the OleDbConnection objects
		/// that read query results, so every step works on the same database.
		/// </summary>
		private string	cnxstr;
		private string 	logfile;
		private string 	outputdir;
		/// <summary>
		/// Folder that must hold hosp_pmsi.sch and ano_hosp.sch; if one is absent, its import fails
		/// with FileNotFoundException.
		/// </summary>
		private string	refdir;
		/// <summary>
		/// Output path; Exporter_ANO deletes any existing file there and rewrites it from
		/// ANO_FINAL.
		/// </summary>
		private string	resultfile;
		private string	trimestre;
		private string	annee;
		/// <summary>
		/// Padded right to 9 characters as the first field of every output line; a null value makes
		/// Exporter_ANO fail, since PadRight is called on it.
		/// </summary>
		private string	finessej;
		/// <summary>
		/// Second 9-character field of every output line; like FINESS_EJ it must be non-null before
		/// Creer_ANO runs.
		/// </summary>
		private string	finessgeo;
		



		public string Trimestre
		{
			get {return trimestre;}
			set {trimestre = value;}
		}

		public string Annee
		{
			get {return annee;}
			set {annee = value;}
		}

		public string FINESS_EJ
		{
			get {return finessej;}
			set {finessej = value;}
		}
		public string FINESS_GEO
		{
			get {return finessgeo;}
			set {finessgeo = value;}
		}

		public string ReferenceDir
		{
			get {return refdir;}
			set {refdir = value;}
		}

		public string LogFile
		{
			get {return logfile;}
			set {logfile = value;}
		}

		public string OutputDir
		{
			get {return outputdir;}
			set {outputdir = value;}
		}

		public string AnoHosp_File
		{
			get {return ficanohosp;}
			set {ficanohosp = value;}
		}

		public string HospPMSI_File
		{
			get {return fichosppmsi;}
			set {fichosppmsi = value;}
		}

		public string ConnectionString
		{
			get {return cnxstr;}
			set {cnxstr = value;}
		}

		public string ResultFile
		{
			get {return resultfile;}
			set {resultfile = value;}
		}

		//---------------------------------
		// verifie que le buffer passé en parametre
		// a le bon cyclique redondant interne
		//---------------------------------
		private bool VerifCRC(string buf)
		{
			
			// A 133-character line carries its signature in characters 8 to 15, computed over
			// everything from character 16 on. Any other length is checked against the CRC16 key
			// held in its first 4 characters; a line too short to hold that key is incorrect.
			if (buf.Length<4)
			{
				return(false);
			}
			if (buf.Length==133)
			{		
				return(MagicSign.MagicSign_8(buf.Substring(16)) == buf.Substring(8,8));

			}
			else
			{
				ushort	wCRC		= 0;
				StringBuilder strCRC	= new StringBuilder("00000");

				// strCRC receives the computed key, which is compared as text with the 4-character
				// key heading the line; the key characters themselves are excluded from the data
				// they guard.
				MagicSign.CalcCRC16(buf.Substring(4), 41, ref	wCRC, strCRC);

				if (strCRC.ToString()!=buf.Substring(0,4))
				{
					return(false);
				}
				// A 102-character line carries a second key: characters 45 to 48 guard the 53
				// characters from 49 to the end (49 + 53 = 102), so both keys must match.
				if (buf.Length==102)
				{
					// The running CRC is reset so the second key is computed from zero rather than
					// continuing from the first.
					wCRC	= 0;

					MagicSign.CalcCRC16_cle2(buf.Substring(49), 53, ref	wCRC, strCRC);	
					if (strCRC.ToString()!=buf.Substring(45,4))
					{
						return(false);
					}
				}	
			}
			// Reached when the single key matches on a line whose length is neither 102 nor 133,
			// or when both keys match on a 102-character line.
			return (true);
		}	

		//--------------------------------------------------
		//fonction: vérifie si le cyclique redondant de la ligne ano-hosp est bon
		//param 1: chaine contenant une ligne ANO-HOSP
		//retour: booléen
		//-------------------------------------------------
		private bool ANO_HOSP_IsOK(string anohosp)
		{
			return(VerifCRC(anohosp));
		}


		//------------------------------------------
		//fonction: importation fichier ano-hosp
		//retour: aucun
		//------------------------------------------
		private void Importer_ANO_HOSP()
		{
			// Checked before the try block, so a missing input surfaces as a plain
			// FileNotFoundException rather than a PivoineException.
			if(System.IO.File.Exists(AnoHosp_File)==false)
			{
				throw new System.IO.FileNotFoundException("Fichier ANO-HOSP introuvable", AnoHosp_File);
			}

			System.IO.StreamWriter fcrRes		= null;
			System.IO.StreamReader fcrAnoHosp	= null;
			try
			{

			
				string 		pathtmp		= System.IO.Path.GetTempPath();


				PivoineManager.RapportChainageSejour(Log.RCS_P2_RAPPORT_CHAINAGE_SEJOUR);
			
				//supprimer le fichier résultat s'il existe déjà
				string			ficok	=pathtmp+@"\anohosp.ok.txt";
				// Valid lines are staged in the temp folder and later loaded into ANO_HOSP; the
				// writer opens with append false, so the file is rebuilt on each run.
				System.IO.File.Delete(ficok);

				fcrRes		= new System.IO.StreamWriter(ficok, false, System.Text.Encoding.Default);
				fcrAnoHosp	= new System.IO.StreamReader(AnoHosp_File, System.Text.Encoding.Default);
				string 					anohosp		= string.Empty;
				int	numanohosp=0,okanohosp=0,koanohosp=0,ignoredAnohosp=0;


				// Each line lands in one of three counts: empty lines are ignored, lines passing
				// VerifCRC are written out, and the rest go to the error report; numanohosp counts
				// them all.
				while((anohosp= fcrAnoHosp.ReadLine())!=null)
				{
					numanohosp++;
					if(anohosp.Length==0)
					{
						ignoredAnohosp++;
						continue;		
					}

					if(ANO_HOSP_IsOK(anohosp))
					{
						okanohosp++;  
						// correction du clé redondantes passage de 13 à 9 octets 3(20CHADM)+1(NB4+PSEUDO_CLÉ)+2(IDCLIN_H)+3(IDPSY_A)

						if(anohosp.Length == 133) 
						{
							// Only 133-character lines are remapped. MappingCodeRet edits
							// characters 16 to 18 in place, then MappingFmt cuts the line to 102
							// characters, dropping among others the first 12, so the old character
							// 16 lands at position 4.
							anohosp=MappingCodeRet(anohosp);
							anohosp=MappingFmt(anohosp);
						}

						// The first 4 characters are dropped before writing: the CRC16 key on a
						// plain line, or what remains of the old 16-character header on a remapped
						// one, so a remapped line is written from its former character 16.
						fcrRes.WriteLine(anohosp.Substring(4));
					}
					else
					{
						koanohosp++;
						// A failing line is only reported; it does not stop the import unless no
						// line passes at all.
						PivoineManager.ErreurAnoHospChainageSejour(anohosp);
					}

				}

				PivoineManager.RapportChainageSejour(String.Format(Log.RCS_P2_NB_RAPPORT_CHAINAGE_SEJOUR,numanohosp,okanohosp,koanohosp));
				if(koanohosp>0)
				{
					PivoineManager.RapportChainageSejour(Log.RCS_P2_NBKO_RAPPORT_CHAINE_SEJOUR);
				}
				PivoineManager.RapportChainageSejour(string.Format(Log.RCS_P2_NB_LIGNE_IGNORE_RAPPORT_CHAINE_SEJOUR,ignoredAnohosp));
				PivoineManager.RapportChainageSejour(Log.FIN_RAPPORT);

				// Both streams are closed here so the staged file is complete on disk before
				// ImporterFichier reads it; the Close calls in finally then have nothing left to
				// do.
				fcrRes.Close();
				fcrAnoHosp.Close();

				// An input with no valid line, an empty file included, aborts the whole chain
				// here, after the counts have been reported.
				if(okanohosp==0)
				{
					throw new Exception("Importer_ANO_HOSP" + Environment.NewLine + "Le fichier ANO-HOSP ne contient aucun enregistrement correct");
				}

				//importer le fichier résultat
				BDLib		bdch			= new BDLib(ConnectionString);


				//créer le schema.ini

				if(System.IO.File.Exists(ReferenceDir + @"\ano_hosp.sch")==false)
				{
					throw new System.IO.FileNotFoundException();
				}			
				// The layout is copied as schema.ini into the same temp folder as the staged text
				// just before the import and deleted right after, so the HOSP-PMSI and ANO-HOSP
				// imports, which share that folder, each use their own layout.
				System.IO.File.Delete(pathtmp + @"\schema.ini");
				System.IO.File.Copy (ReferenceDir + @"\ano_hosp.sch",pathtmp + @"\schema.ini",true);


				bdch.ImporterFichier(pathtmp+@"\anohosp.ok.txt", "ANO_HOSP", 1);

				//supprime schema.ini et anohosp.ok

				System.IO.File.Delete(pathtmp + @"\schema.ini");
				System.IO.File.Delete(pathtmp + @"\anohosp.ok.txt");

				// IDADMIN is trimmed so it joins with the trimmed HOSP_PMSI.IDADMIN, and null
				// VAR_STC columns become empty strings.
				bdch.doREQ_ACT("UPDATE ANO_HOSP SET IDADMIN=TRIM(IDADMIN)");
				bdch.doREQ_ACT("UPDATE ANO_HOSP SET CI_VAR_STC='' WHERE CI_VAR_STC IS NULL");
				bdch.doREQ_ACT("UPDATE ANO_HOSP SET VAR_STC='' WHERE VAR_STC IS NULL");

				// Rows whose IDADMIN has no HOSP_PMSI match are removed, which is why HOSP_PMSI
				// must be imported first; with an empty HOSP_PMSI every ANO_HOSP row would go.
				bdch.doREQ_ACT("DELETE * FROM ANO_HOSP WHERE IDADMIN IN (SELECT ANO_HOSP.IDADMIN FROM ANO_HOSP LEFT JOIN HOSP_PMSI ON ANO_HOSP.IDADMIN = HOSP_PMSI.IDADMIN WHERE (HOSP_PMSI.NOSEJ Is Null))");

			}
			catch(Exception e)
			{
				// Every failure inside the try, the no-valid-line case included, is rethrown as a
				// PivoineException tagged with this method's name, keeping the original as inner
				// exception.
				throw new PivoineException(e.Message, e, "Importer_ANO_HOSP");
			}
			finally
			{
				if(fcrRes!=null) fcrRes.Close();
				if(fcrAnoHosp!=null) fcrAnoHosp.Close();
			}
			
							
		}

		// Correction du fmt fichier 
		// correction du clé redondantes
		// modification code de retour
		//-------------------------------------------
		private string MappingFmt(string ANO_HOSPCurr)
		{
		
		
			// Removals run from the highest position to the lowest, so each offset still refers to
			// the original 133-character line. Length trace: 133 − 15 = 118, −2 = 116, −4 = 112,
			// −1 = 111, −1 = 110, plus four spaces = 114, minus the first 12 = 102.
			StringBuilder ANO_HOSPBuild = new StringBuilder(ANO_HOSPCurr);
			ANO_HOSPBuild.Remove(118,15);
			ANO_HOSPBuild.Remove(77,2); //retrait du alpha discriminant
			ANO_HOSPBuild.Remove(69,4); //retrait de IDEJ
			ANO_HOSPBuild.Remove(61,1); //retrait de la pseudo cle
			ANO_HOSPBuild.Remove(57,1); // retrait du NB4
			// The former character 57 becomes four spaces and character 61 is gone, a net gain of
			// two characters for everything after it.
			ANO_HOSPBuild.Insert(57," ",4);
			ANO_HOSPBuild.Remove(0,12);
			ANO_HOSPCurr=ANO_HOSPBuild.ToString();
			ANO_HOSPBuild.Remove(0,ANO_HOSPBuild.Length);
			return ANO_HOSPCurr;
		}

		//-------------------------------------------
		private string MappingCodeRet(string ANO_HOSPCurr)
		{
	
			// mapping fait uniquement en lecture
			//à faire definitivement sur le fichier source
			//si le code de retour est 3 le mettre en 4

			if(ANO_HOSPCurr.Substring(16,1)=="3")
			{
				// Each edit swaps exactly one character with Remove then Insert, so the length and
				// every other position stay unchanged; positions 16, 17 and 18 are mapped
				// independently.
				ANO_HOSPCurr=ANO_HOSPCurr.Remove(16,1);
				ANO_HOSPCurr=ANO_HOSPCurr.Insert(16,"4");
			}

			//si le code de retour est 1 le mettre en 4

			if (ANO_HOSPCurr.Substring(17,1)=="1")
			{
				ANO_HOSPCurr=ANO_HOSPCurr.Remove(17,1);
				ANO_HOSPCurr=ANO_HOSPCurr.Insert(17,"4");
			}

			//si le code de retour est 1 le mettre en 2
			//si le code de retour est 2 le mettre en 1
			if (ANO_HOSPCurr.Substring(18,1)=="1")
			{
				// The else-if matters at position 18: 1 and 2 are swapped, and without it a 1
				// turned into 2 would be turned straight back into 1. Example: '312' at positions
				// 16 to 18 becomes '441'.
				ANO_HOSPCurr=ANO_HOSPCurr.Remove(18,1);
				ANO_HOSPCurr=ANO_HOSPCurr.Insert(18,"2");
			}
			else if (ANO_HOSPCurr.Substring(18,1)=="2")
			{
				ANO_HOSPCurr=ANO_HOSPCurr.Remove(18,1);
				ANO_HOSPCurr=ANO_HOSPCurr.Insert(18,"1");
			}
			return ANO_HOSPCurr;
		}


		//----------------------------------------------
		//fonction: importation fichier hosp-pmsi
		//retour: aucun
		//--------------------------------------------
		private void Importer_HOSP_PMSI()
		{
			// Checked outside the try, so a missing HOSP-PMSI file is never wrapped in
			// PivoineException.
			if(System.IO.File.Exists(HospPMSI_File)==false)
			{
				throw new System.IO.FileNotFoundException("Fichier HOSP-PMSI introuvable", HospPMSI_File);
			}

			try
			{


				string	pathtmp	= System.IO.Path.GetTempPath();
						

				PivoineManager.RapportChainageSejour(Log.RCS_P1_RAPPORT_CHAINAGE_SEJOUR);
			
				//supprimer le fichier résultat s'il existe déjà
				string			ficok	=System.IO.Path.GetTempPath()+@"\hosp_pmsi.ok.txt";
				System.IO.File.Delete(ficok);

				System.IO.StreamWriter fcrRes		= new System.IO.StreamWriter(ficok, false, System.Text.Encoding.Default);
				System.IO.StreamReader fcrHospPMSI	= new System.IO.StreamReader(HospPMSI_File, System.Text.Encoding.Default);
				string 					hosp		= string.Empty;
				int numhosp=0,okhosp=0,kohosp=0,ignoredhosp=0;



				while((hosp= fcrHospPMSI.ReadLine())!=null)
				{
					numhosp++;
				
					if(hosp.Length==0)
					{
						ignoredhosp++;
						continue;		
					} 

					// Only lengths 21 to 40 pass, and no checksum is tested on this file; each
					// line is padded to exactly 40, so a 25-character line gains 15 trailing
					// spaces and every staged line has the same width.
					if(hosp.Length>20 && hosp.Length<41)
					{
						okhosp++;
						fcrRes.WriteLine(hosp.PadRight(40)); // taille utile a 40 octets
					}
					else
					{
						kohosp++;
						PivoineManager.ErreurHospPmsiChainageSejour(hosp);
					}

				}

				PivoineManager.RapportChainageSejour(String.Format(Log.RCS_P1_NB_RAPPORT_CHAINAGE_SEJOUR,numhosp,okhosp,kohosp));
				if(kohosp>0)
				{
					PivoineManager.RapportChainageSejour(Log.RCS_P1_NBKO_RAPPORT_CHAINE_SEJOUR);
				}
				PivoineManager.RapportChainageSejour(string.Format(Log.RCS_P1_NB_LIGNE_IGNORE_RAPPORT_CHAINE_SEJOUR,ignoredhosp));
				PivoineManager.RapportChainageSejour(Log.FIN_RAPPORT);

				fcrRes.Close();
				fcrHospPMSI.Close();

				if(okhosp==0)
				{
					// With no valid line the chain stops here, before ANO-HOSP is read.
					throw new Exception("Importer_HOSP_PMSI" + Environment.NewLine + "Le fichier HOSP-PMSI ne contient aucun enregistrement correct");
				}

				//importer le fichier résultat
				BDLib bdch = new BDLib(ConnectionString);


				//créer le schema.ini
				if(System.IO.File.Exists(ReferenceDir + @"\" + "hosp_pmsi.sch")==false)
				{


					throw new System.IO.FileNotFoundException();
				}			
				System.IO.File.Delete(pathtmp + @"\schema.ini");
				System.IO.File.Copy (ReferenceDir + @"\" +"hosp_pmsi.sch",pathtmp + @"\schema.ini",true);


				bdch.ImporterFichier(pathtmp+@"\hosp_pmsi.ok.txt", "HOSP_PMSI", 1);

				//supprime schema.ini et hosp_pmsi.ok
				System.IO.File.Delete(pathtmp + @"\schema.ini");
				System.IO.File.Delete(pathtmp + @"\hosp_pmsi.ok.txt");

				bdch.doREQ_ACT("UPDATE HOSP_PMSI SET IDADMIN=TRIM(IDADMIN)");
				// NOSEJ and IDADMIN are trimmed so later joins with TABCOR and ANO_HOSP compare
				// bare values.
				bdch.doREQ_ACT("UPDATE HOSP_PMSI SET NOSEJ=TRIM(NOSEJ)");
				// Stays unknown to TABCOR are removed; TABCOR must already be in the database,
				// since nothing in this class creates it.
				bdch.doREQ_ACT("DELETE * FROM HOSP_PMSI WHERE NOSEJ IN(SELECT HOSP_PMSI.NOSEJ FROM HOSP_PMSI LEFT JOIN TABCOR ON HOSP_PMSI.NOSEJ = TABCOR.NOSEJ WHERE (TABCOR.NOBS Is Null))");                         
				

			}
			catch(Exception e)
			{
				throw new PivoineException(e.Message, e, "Importer_HOSP_PMSI");
			}
							
		}


		//------------------------------------------
		//fonction: retourne le mois et l'annee de la date d'entrée
		//parametre : date d'entrée
		//------------------------------------------
		private string MoisAnDateEnt(string datent)
		{
			
			
			string MoisAn = string.Empty ;

			try
			{
				// The value is read as DDMMYYYY; left padding to 8 keeps a shorter value from
				// failing in Substring, and a longer one is read only through its first 8
				// characters.
				string DatePart = datent.PadLeft(8);


				DatePart	= DatePart.Substring(0,2) + "/" + DatePart.Substring(2,2) + "/" + DatePart.Substring(4,4);

				//initialisation de la date sous sa forme IAC
				DateTime.Parse(DatePart);
				// The Parse result above is discarded and serves only as a check: if the
				// DD/MM/YYYY text does not parse under the current culture, the catch returns six
				// spaces. Otherwise characters 3–4 and 6–9 give MMYYYY, 6 characters either way.
				MoisAn=DatePart.Substring(3,2)+DatePart.Substring(6,4);
			}
			catch
			{
				MoisAn ="".PadLeft(6);
			}

			return MoisAn;
		}

		//------------------------------------------
		//fonction: calcule le chainage de sejour
		//retour: valeur du chainage
		//-----------------------------------------
		private string calcidsej(string IPP, string DateRef)
		{
			// Returns five characters: a four-digit day count followed by a status digit. The
			// digit is 0 when computed, 1 when the date or key cannot be read, 2 for a year before
			// 1990, and the error forms use XXXX in place of the count.
			string IDSejCalc;

			try
			{
				// IDADMIN
				string DatePart;
				// DateRef must be DDMMYYYY; a short value or an unparsable date throws and ends in
				// XXXX1.
				DatePart	= DateRef.Substring(0,2) + "/" + DateRef.Substring(2,2) + "/" + DateRef.Substring(4,4);

				//initialisation de la date sous sa forme IAC
				DateTime DtCurr=DateTime.Parse(DatePart);			

				if (DtCurr.Year <1990)  
				{
					IDSejCalc="XXXX2";
					
				}
				else
				{

					int ByteSum,DayIdCalc,MonthIdCalc,YearIdCalc;
					ByteSum=0;
					// The character codes of the key's first 17 characters are summed, so a key
					// shorter than 17 throws and gives XXXX1.
					for (int i=0; i<17; i++)
						ByteSum = ByteSum + IPP[i];
       
					//calcul de la difference de point 'ordre'... "jour qui correspond a la date de naissance"

					DayIdCalc	=ByteSum%27+1; 
					// The sum yields a reference day 1–27, month 1–11 and year 1990–2000. For the
					// 17-'X' key of placeholder rows the sum is 17 × 88 = 1496; 1496 % 27 = 11
					// gives day 12, and 1496 % 11 = 0 gives month 1 and year 1990.
					MonthIdCalc	=ByteSum%11+1;
					YearIdCalc	=1990+ByteSum%11;

					//calcul du jour ordinal

					DateTime DtOrigine=DateTime.Parse(DayIdCalc.ToString().PadLeft(2,'0') + "/" + MonthIdCalc.ToString().PadLeft(2,'0') + "/" + YearIdCalc.ToString().PadLeft(4,'0'));  
					// Duration makes the difference absolute, so the count is the same before or
					// after the reference day; TotalDays is padded to four digits with leading
					// zeros and status 0 appended, so 37 days gives '00370'.
					TimeSpan time=DtCurr.Subtract (DtOrigine);  
					
					IDSejCalc=time.Duration().TotalDays.ToString().PadLeft(4,'0')+'0';  

				} 
			}
			catch
			{
				IDSejCalc="XXXX1";				
			}

			return IDSejCalc;
		}


		/// <summary>
		/// Forces calcidsej's result to exactly five characters: shorter values gain leading
		/// spaces, and longer ones, such as a count past 9999 days, keep only their first five
		/// characters.
		/// </summary>
		private string CalcIDSejCR(string IPP, string DateRef)
		{
			try
			{
				return calcidsej(IPP, DateRef).PadLeft(5).Substring(0,5);
			}
			catch(Exception e)
			{
				throw new PivoineException(e.Message, e, "CalcIDSejCR");
			}


		}

		//-----------------------------------------------
		//fonction: Exporter ANO_FINAL
		//retour: aucun
		//-----------------------------------------------
		private void Exporter_ANO()
		{


			//supprimer le fichier résultat s'il existe déjà
			System.IO.File.Delete(ResultFile );

			// The result file is opened before the try so the finally can always close it; if
			// opening fails, that exception leaves this method without PivoineException wrapping.
			StreamWriter fcrResultFile = new StreamWriter(ResultFile, false, System.Text.Encoding.Default);
			OleDbConnection oleConnTab = null;
			OleDbCommand oleCmdTab	= null;
			OleDbDataReader oleReaderTab = null;
			try
			{
				BDLib bdch = new BDLib(ConnectionString);

				// Any ANO_FINAL from an earlier run is dropped first; INFOSEJ and ANO_PMSI,
				// indexed here on NOSEJ for the join below, come from Supprimer_Doublons and
				// Creer_ANO_PMSI, so those must run before this step.
				bdch.doREQ_ACT("DROP TABLE ANO_FINAL");
				bdch.doREQ_ACT("CREATE INDEX idx_INFOSEJ_NOSEJ ON INFOSEJ(NOSEJ)");
				bdch.doREQ_ACT("CREATE INDEX idx_ANO_PMSI_NOSEJ ON ANO_PMSI(NOSEJ)");


				bdch.doREQ_ACT("CREATE TABLE ANO_FINAL (NOSEQSEJ INTEGER,DATENTSEJ TEXT(8),IDANO TEXT(17),CODERET TEXT(6),VAR_STC TEXT(53))");
				
				// Stays with an ANO_PMSI row get its IDANO, and its CODESRET extended by '00' to
				// the 6 characters of CODERET; INFOSEJ holds only stays not dropped as duplicates.
				bdch.doREQ_ACT("INSERT INTO ANO_FINAL SELECT DISTINCT INFOSEJ.NOSEQSEJ, INFOSEJ.DATENTSEJ, ANO_PMSI.IDANO,ANO_PMSI.CODESRET + '00' AS CODERET, ANO_PMSI.VAR_STC FROM INFOSEJ INNER JOIN ANO_PMSI ON INFOSEJ.NOSEJ = ANO_PMSI.NOSEJ");
				// Every TABCOR sequence still without a row gets one placeholder: 17 'X' as IDANO
				// and CODERET '999922', with FIRST choosing one of its entry dates. VAR_STC gets
				// no value, which ToString writes as empty text.
				bdch.doREQ_ACT("INSERT INTO ANO_FINAL SELECT TABCOR.NOSEQSEJ, FIRST(TABCOR.DATENTSEJ) AS DATENTSEJ,STRING(17,'X') AS IDANO,'999922' AS CODERET FROM TABCOR LEFT JOIN ANO_FINAL ON TABCOR.NOSEQSEJ = ANO_FINAL.NOSEQSEJ GROUP BY TABCOR.NOSEQSEJ, ANO_FINAL.NOSEQSEJ HAVING (ANO_FINAL.NOSEQSEJ IS NULL)");

				bdch.doREQ_ACT("CREATE INDEX idxanofin ON ANO_FINAL(NOSEQSEJ)");
				
				oleConnTab = new OleDbConnection(ConnectionString); 
				oleConnTab.Open(); 

				oleCmdTab	= new OleDbCommand(); 
				oleCmdTab.Connection	= oleConnTab; 
				oleCmdTab.CommandText	= "SELECT * FROM ANO_FINAL ORDER BY NOSEQSEJ"; 
    
				// Rows are read in NOSEQSEJ order, so output lines follow that order.
				oleReaderTab = oleCmdTab.ExecuteReader(); 
				string IDSej=string.Empty;

				while (oleReaderTab.Read()) 
				{ 	
					// IDANO and the entry date are padded to the widths calcidsej reads, 17 and 8,
					// before the day count is derived from them.
					IDSej=CalcIDSejCR(oleReaderTab["IDANO"].ToString().PadLeft(17),oleReaderTab["DATENTSEJ"].ToString().PadLeft(8));
					// Each line is fixed-width up to VAR_STC: FINESS_EJ 9, FINESS_GEO 9, MMYYYY 6,
					// CODERET 6, status digit 1, IDANO 17, day count 4 and NOSEQSEJ 6 zero-padded,
					// 58 characters in all, then VAR_STC as stored.
					fcrResultFile.WriteLine("{0}{1}{2}{3}{4}{5}{6}{7}{8}",
					FINESS_EJ.PadRight(9),
					FINESS_GEO.PadRight(9),
					MoisAnDateEnt(oleReaderTab["DATENTSEJ"].ToString()),
					oleReaderTab["CODERET"].ToString().PadLeft(6),
					IDSej.Substring(4,1),
					oleReaderTab["IDANO"].ToString().PadLeft(17),
					IDSej.Substring(0,4).PadLeft(4),
					oleReaderTab["NOSEQSEJ"].ToString().PadLeft(6,'0'),
					oleReaderTab["VAR_STC"].ToString());
				}
			}
			catch(Exception e)
			{
				throw new PivoineException(e.Message, e, "Exporter_ANO");
			}
			finally
			{
				if(oleReaderTab!=null) oleReaderTab.Close();
				if(oleCmdTab!=null) oleCmdTab.Dispose();
				if(oleConnTab!=null) oleConnTab.Dispose();
				fcrResultFile.Close();
			}
		}

		//--------------------------------------------
		//fonction: supprimer les doublons
		//retour: aucun
		//--------------------------------------------
		private void Supprimer_Doublons()
		{
			int nbdoublon = 0;
			OleDbConnection oleConnTab = null;
			OleDbCommand oleCmdTab	= null;
			OleDbDataReader oleReaderTab = null;
			OleDbConnection oleConnTab2 = null;
			OleDbCommand oleCmdTab2	= null;
			OleDbDataReader oleReaderTab2 = null;
			try
			{	
				PivoineManager.RapportChainageSejour(Log.RCS_P3_RAPPORT_CHAINAGE_SEJOUR);

				BDLib bdch = new BDLib(ConnectionString);


				//TABCOR/TABAN
				bdch.doREQ_ACT("DROP TABLE INFOSEJ");
				// INFOSEJ is a copy of TABCOR's NOSEJ, NOSEQSEJ and DATENTSEJ, so duplicate stays
				// can be removed without touching TABCOR.
				bdch.doREQ_ACT("CREATE TABLE INFOSEJ (NOSEJ TEXT(20),NOSEQSEJ INTEGER,DATENTSEJ TEXT(8))");   
				bdch.doREQ_ACT("INSERT INTO INFOSEJ SELECT NOSEJ,NOSEQSEJ,DATENTSEJ FROM TABCOR"); 
				bdch.doREQ_ACT("CREATE INDEX idxinfosej ON INFOSEJ(NOSEJ)");

				// Suppression des cas où la combinaison (NOSEJ & DATENTSEJ) est évoluée.
				bdch.doREQ_ACT("DROP TABLE TMPTABCOR");
				bdch.doREQ_ACT("CREATE TABLE TMPTABCOR (NOSEJ TEXT(20))");

				// A NOSEJ found with more than one distinct entry date goes into TMPTABCOR, and
				// all its INFOSEJ rows are deleted, so those stays drop out of the ANO_PMSI join
				// in Exporter_ANO.
				bdch.doREQ_ACT("INSERT INTO TMPTABCOR SELECT NOSEJ FROM (SELECT DISTINCT NOSEJ, DATENTSEJ FROM TABCOR) GROUP BY NOSEJ HAVING COUNT(*)>1");
				bdch.doREQ_ACT("CREATE INDEX idx_TMPTABCOR_NOSEJ ON TMPTABCOR(NOSEJ)");
				bdch.doREQ_ACT("DELETE * FROM INFOSEJ WHERE NOSEJ IN (SELECT NOSEJ FROM TMPTABCOR)");       

				oleConnTab = new OleDbConnection(ConnectionString); 
				oleConnTab.Open(); 

				oleCmdTab	= new OleDbCommand(); 
				oleCmdTab.Connection	= oleConnTab; 
				// The same grouping is queried again only to list each removed NOSEJ in the
				// report.
				oleCmdTab.CommandText	= "SELECT NOSEJ FROM (SELECT DISTINCT NOSEJ,DATENTSEJ FROM TABCOR) GROUP BY NOSEJ HAVING COUNT(*)>1 ORDER BY NOSEJ"; 
    
				oleReaderTab = oleCmdTab.ExecuteReader(); 

				PivoineManager.RapportChainageSejour(Log.RCS_P3_RPS_MEME_NUMSEJ_DATEDIF);

				while (oleReaderTab.Read()) 
				{ 	
					nbdoublon++;
					PivoineManager.RapportChainageSejour(string.Format(Log.RCS_P3_LIGNE_RPS_MEME_NUMSEJ_DATEDIF, oleReaderTab["NOSEJ"].ToString()));
				} 

				if(nbdoublon==0)
				{
					PivoineManager.RapportChainageSejour(Log.RCS_P3_AUCUNE_ERREUR);
				}
				// The counter is reset between the three checks, so each one writes its own
				// no-error line.
				nbdoublon=0;
				oleReaderTab.Close();

				// Second check: an IDADMIN linked to more than one distinct IDANO in ANO_HOSP.
				oleCmdTab.CommandText	= "SELECT IDADMIN FROM (SELECT DISTINCT IDADMIN, IDANO FROM ANO_HOSP) GROUP BY IDADMIN HAVING COUNT(*)>1 ORDER BY IDADMIN"; 
    
				oleReaderTab = oleCmdTab.ExecuteReader(); 
				PivoineManager.RapportChainageSejour(Log.RCS_P3_ANOHOSP_NUMADM_PATIENTDIF);

				while (oleReaderTab.Read()) 
				{ 	
					nbdoublon++;
					PivoineManager.RapportChainageSejour(string.Format(Log.RCS_P3_LIGNE_ANOHOSP_NUMADM_PATIENTDIF,oleReaderTab["IDADMIN"].ToString()));
				} 

				// These IDADMIN values are listed before the DELETE further down removes every
				// ANO_HOSP row of each of them, not only the extra ones.
				oleReaderTab.Close();
				bdch.doREQ_ACT("CREATE INDEX idx_HOSP_PMSI_IDAMIN ON HOSP_PMSI(IDADMIN)");
				bdch.doREQ_ACT("CREATE INDEX idx_HOSP_PMSI_NOSEJ ON HOSP_PMSI(NOSEJ)");

				//ajout boucle sur ANO_HOSP
				bdch.doREQ_ACT("DELETE * FROM ANO_HOSP WHERE IDADMIN IN (SELECT IDADMIN FROM (SELECT DISTINCT IDADMIN, IDANO FROM ANO_HOSP) GROUP BY IDADMIN HAVING COUNT(*)>1)");       

				if(nbdoublon==0)
				{
					PivoineManager.RapportChainageSejour(Log.RCS_P3_AUCUNE_ERREUR);
				}
				nbdoublon=0;
				// Third check: a NOSEJ linked to more than one distinct IDADMIN in HOSP_PMSI.
				oleCmdTab.CommandText	= "SELECT NOSEJ FROM (SELECT DISTINCT NOSEJ, IDADMIN  FROM HOSP_PMSI) GROUP BY NOSEJ HAVING COUNT(*)>1 ORDER BY NOSEJ"; 
    
				oleReaderTab = oleCmdTab.ExecuteReader(); 
				PivoineManager.RapportChainageSejour(Log.RCS_P3_HOSPPMSI_NUMSEJ_ADMDIF);

				while (oleReaderTab.Read()) 
				{ 	
					nbdoublon++;
					PivoineManager.RapportChainageSejour(string.Format(Log.RCS_P3_LIGNEHOSPPMSI_NUMSEJ_ADMDIF,oleReaderTab["NOSEJ"].ToString()));
				} 


				// oleConnTab still holds the third reader open, so the same list is read again
				// through a second connection, and each NOSEJ's HOSP_PMSI rows are deleted by a
				// statement of its own.
				oleConnTab2 = new OleDbConnection(ConnectionString); 
				oleConnTab2.Open(); 

				oleCmdTab2	= new OleDbCommand(); 
				oleCmdTab2.Connection	= oleConnTab2; 
				oleCmdTab2.CommandText	= "SELECT NOSEJ FROM (SELECT DISTINCT NOSEJ, IDADMIN  FROM HOSP_PMSI) GROUP BY NOSEJ HAVING COUNT(*)>1 ORDER BY NOSEJ"; 
    
				oleReaderTab2 = oleCmdTab2.ExecuteReader(); 

				//modification suite tests DES ne pas arreter suppression sur 1ere valeur
				while (oleReaderTab2.Read()) 
				{ 	
					// Single quotes in NOSEJ are doubled so the value stays one SQL string
					// literal.
					bdch.doREQ_ACT("DELETE FROM HOSP_PMSI WHERE NOSEJ = '" + oleReaderTab2["NOSEJ"].ToString().Replace("'", "''") + "'");       
				} 
			
				// This no-error line depends only on the listing loop of the third check, which
				// ran before any deletion.
				if(nbdoublon==0)
				{
					PivoineManager.RapportChainageSejour(Log.RCS_P3_AUCUNE_ERREUR);
				}
				nbdoublon=0;
			}
			catch(Exception e)
			{
				throw new PivoineException(e.Message, e, "Supprimer_Doublons");
			}
			finally
			{
				if(oleReaderTab!=null) oleReaderTab.Close();
				if(oleCmdTab!=null) oleCmdTab.Dispose();
				if(oleConnTab!=null) oleConnTab.Dispose();

				if(oleReaderTab2!=null) oleReaderTab2.Close();
				if(oleCmdTab2!=null) oleCmdTab2.Dispose();
				if(oleConnTab2!=null)
				{
					oleConnTab2.Close();
					oleConnTab2.Dispose();
				}
			}
							
		}


		//------------------------------------------------
		//fonction: Creer ANO_PMSI
		//retour: aucun
		//------------------------------------------------
		private void Creer_ANO_PMSI()
		{
			int nbidadmin_ANO_HOSP_manquant = 0;
			OleDbConnection oleConnTab = null;
			OleDbCommand oleCmdTab	= null;
			OleDbDataReader oleReaderTab = null;
			try
			{

				PivoineManager.RapportChainageSejour(Log.RCS_P4_NUMADM_NON_PRESENT_ANOHOSP);

				BDLib bdch = new BDLib(ConnectionString);

				bdch.doREQ_ACT("DROP TABLE ANO_PMSI");
				bdch.doREQ_ACT("CREATE TABLE ANO_PMSI (IDANO TEXT(17),NOSEJ TEXT(20),CODESRET TEXT(4),VAR_STC TEXT(53))");		
				bdch.doREQ_ACT("CREATE INDEX idx_ANO_HOSP_IDAMIN ON ANO_HOSP(IDADMIN)");
				// DISTINCT keeps one row per IDANO, NOSEJ, CODESRET and VAR_STC combination when
				// an IDADMIN appears on several HOSP_PMSI rows.
				bdch.doREQ_ACT("INSERT INTO ANO_PMSI SELECT DISTINCT ANO_HOSP.IDANO, HOSP_PMSI.NOSEJ, ANO_HOSP.CODESRET, ANO_HOSP.VAR_STC FROM ANO_HOSP INNER JOIN HOSP_PMSI ON ANO_HOSP.IDADMIN = HOSP_PMSI.IDADMIN");


				oleConnTab = new OleDbConnection(ConnectionString); 
				oleConnTab.Open(); 

				oleCmdTab	= new OleDbCommand(); 
				oleCmdTab.Connection	= oleConnTab; 
				// GROUP BY lists each HOSP_PMSI IDADMIN without an ANO_HOSP row once; such stays
				// got no ANO_PMSI row above.
				oleCmdTab.CommandText	= "SELECT HOSP_PMSI.IDADMIN AS IDADMIN, ANO_HOSP.IDADMIN AS IDADMIN1 FROM HOSP_PMSI LEFT JOIN ANO_HOSP ON ANO_HOSP.IDADMIN = HOSP_PMSI.IDADMIN GROUP BY HOSP_PMSI.IDADMIN, ANO_HOSP.IDADMIN HAVING (ANO_HOSP.IDADMIN IS NULL)"; 
    
				oleReaderTab = oleCmdTab.ExecuteReader(); 
				while (oleReaderTab.Read()) 
				{
					nbidadmin_ANO_HOSP_manquant++;
					PivoineManager.RapportChainageSejour(string.Format(Log.RCS_P4_LIGNE_NUMADM_NON_PRESENT_ANOHOSP,oleReaderTab["IDADMIN"].ToString()));
				} 
				if(nbidadmin_ANO_HOSP_manquant==0)
				{
					PivoineManager.RapportChainageSejour(Log.RCS_P4_AUCUNE_ERREUR);
				}
          
			}
			catch(Exception e)
			{
				throw new PivoineException(e.Message, e, "Creer_ANO_PMSI");
			}
			finally
			{
				if(oleReaderTab!=null) oleReaderTab.Close();
				if(oleCmdTab!=null) oleCmdTab.Dispose();
				if(oleConnTab!=null) oleConnTab.Dispose();
			}
		}

		//---------------------------------
		//fonction: Suppression des tables tmp sur la BD
		//retour: aucun
		//---------------------------------
		private void Clean_All()
		{
			// Drops every working table, including TABCOR and the RIM_ tables, which this class
			// never creates, so they must be loaded again before another run; the result file is
			// already written by then.
			try
			{
				BDLib bdch = new BDLib(ConnectionString);
				bdch.doREQ_ACT("DROP TABLE ANO_FINAL");
				bdch.doREQ_ACT("DROP TABLE ANO_HOSP");
				bdch.doREQ_ACT("DROP TABLE ANO_PMSI");
				bdch.doREQ_ACT("DROP TABLE HOSP_PMSI");
				bdch.doREQ_ACT("DROP TABLE INFOSEJ");
				bdch.doREQ_ACT("DROP TABLE RIM_FIX");
				bdch.doREQ_ACT("DROP TABLE RIM_FIX_ERR");
				bdch.doREQ_ACT("DROP TABLE RIM_VAR");
				bdch.doREQ_ACT("DROP TABLE RIM_VAR_ERR");
				bdch.doREQ_ACT("DROP TABLE TABCOR");
				bdch.doREQ_ACT("DROP TABLE TMPTABCOR");
			}
			catch (Exception e)
			{
				throw new PivoineException(e.Message, e, "Clean_All");
			}

		}

		//---------------------------------
		//fonction: Créer fichier ano final
		//retour: aucun
		//---------------------------------
		public void Creer_ANO()
		{
			// The report header carries the current time. A failing step stops the sequence, so
			// Clean_All does not run, and its PivoineException is wrapped once more under
			// 'Creer_ANO'.
			try
			{
				PivoineManager.RapportChainageSejour(String.Format(Log.ENTETE_RAPPORT_CHAINAGE_SEJOUR,DateTime.Now.ToString()));
				//0. Importer HOSP-PMSI
				Importer_HOSP_PMSI();
				//1. Importer ANO-HOSP
				Importer_ANO_HOSP();
				//2. Supprimer les doublons
				Supprimer_Doublons();
				//3. Créer ANO_PMSI
				Creer_ANO_PMSI();
				//4. Exporter ANO
				Exporter_ANO();
				//5. Netoyer
				Clean_All();
			}
			catch(Exception e)
			{
				throw new PivoineException(e.Message, e, "Creer_ANO");
			}
		}
	}
}
