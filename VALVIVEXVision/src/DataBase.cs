/*
 * Drives the Oracle side of an installer running inside a Windows Installer session: it creates a
 * database and its application schema, upgrades it, and runs uninstall scripts. Command-line tools
 * (dbca, oradim, sqlplus, imp/exp, sqlldr, rman) and SQL scripts run through one shared Tools
 * instance, whose user, password, connection string and SYS password must be set before any SQL is
 * executed. Short queries instead open their own unpooled OracleClient connections as the
 * application user. CreateDatabase reads product.xml, counts progress steps, checks the tools,
 * makes or reuses an instance, builds the schema from scripts or a dump file, and then runs the
 * UPGRADE and SP script lists. runDatabaseScripts reads those lists, and the uninstall list,
 * twice: first in check mode to count steps, find executables on PATH and collect OPTIONS flags
 * into optionsDictionary, then for real. The check pass must therefore always come first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Teltevo.TeltevoVision.PdWixUtils;
using Microsoft.Deployment.WindowsInstaller;
using System.ServiceProcess;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Data.OracleClient;


using System.Security.Cryptography;
using VALVIVEX.VALVIVEXVision.OracleUtils;


namespace VALVIVEX.VALVIVEXVision
{
	/// <summary>
	/// Keeps one Tools instance for the whole setup, so settings that CreateDatabase or
	/// UpgradeDatabase put on it (credentials, Oracle home, script variables) carry over into every
	/// later tool call on the same object.
	/// </summary>
	public class Database
	{
	
	
		private Tools oracleTools;
		/// <summary>
		/// Step count from the last check pass of UpgradeDatabase or RunUninstallDBScripts; it sets
		/// the end of the progress range, and a value of zero or less ends the run early with
		/// Success.
		/// </summary>
		private int _numStepsInUpgradeScript;
		/// <summary>
		/// Flags read from OPTIONS lines during check passes, each stored with the value "true";
		/// only the presence of a key is tested, and the dictionary is cleared at the start of
		/// every upgrade or uninstall run.
		/// </summary>
		private IDictionary<string, string> optionsDictionary;

		private bool _debug;
		public bool Debug
		{
			get { return _debug;}
			// Setting Debug also switches debugging on oracleTools so both stay in step; the
			// constructor guarantees oracleTools exists before this setter can run.
			set { _debug = value; oracleTools.Debug = value; }
		}

		public string OracleHomeDir
		{
			get { return oracleTools.OracleHomeDir; }
			set { oracleTools.OracleHomeDir = value; }
		}

        /// <summary>
        /// Raised with the caption of each script line as it runs, never during check passes; it
        /// stays null until SetEventHandlers is called.
        /// </summary>
        private event StatusTextCallback StatusTextChanged;

        /// <summary>
        /// Replaces any earlier status handler rather than adding to it, because it assigns the
        /// event field directly; the process-output handler is passed on to Tools.
        /// </summary>
        public void SetEventHandlers(	StatusTextCallback setStatusMsg,
                                        ProgressCallback setProcessOutput)
        {
            this.StatusTextChanged = setStatusMsg;
            oracleTools.SetEventHandler(setProcessOutput);
        }

        
        public Database( Session session )
        {
            // The installer session goes to this Tools; createPluggableDatabase and LAUNCH lines
            // build separate Tools objects with a null session instead.
            oracleTools = new Tools(session);
            optionsDictionary = new Dictionary<string, string>();
        }

		
		/// <summary>
		/// Checks if an OracleService exists.
		/// </summary>
		/// <param name="sid"></param>
		/// <returns>True, if the service is found</returns>
		public static bool DoesOracleDatabaseServiceExist(string sid)
		{
			// Compares each Windows service name with "OracleService" plus the SID, ignoring case,
			// so SID orcl matches a service named OracleServiceORCL; an empty SID matches only a
			// service named exactly OracleService.
			foreach (ServiceController serviceController in ServiceController.GetServices())
			{
				if (serviceController.ServiceName.Equals("OracleService" + sid,StringComparison.CurrentCultureIgnoreCase))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Fills the combobox cb with all Oracle DB services.
		/// </summary>
		/// <param name="cb"></param>
		public static void ListOracleDatbaseServices(ComboBox cb)
		{
			// With an empty default SID nothing is preselected unless some service is named just
			// OracleService.
			ListOracleDatbaseServices(cb,"");
		}
		public static void ListOracleDatbaseServices(ComboBox cb, string defaultSid)
		{
			// Items are appended to whatever the combo box already holds and nothing is cleared
			// first, so a second call lists every SID twice.
			foreach (ServiceController serviceController in ServiceController.GetServices())
			{
				// This match is case-sensitive and accepts OracleService anywhere in the name,
				// unlike DoesOracleDatabaseServiceExist.
				if (serviceController.ServiceName.IndexOf("OracleService") > -1)
				{
					// 13 is the length of "OracleService", so OracleServiceORCL yields ORCL.
					string sid = serviceController.ServiceName.Substring(13);
					int index = cb.Items.Add(sid);
					// If several SIDs match the default, the last one found stays selected.
					if (sid.Equals(defaultSid, StringComparison.CurrentCultureIgnoreCase))
					{
						cb.SelectedIndex = index;

					}
				}
			}
		}
      
		/// <summary>
		/// Builds a complete database in a fixed order in which each step depends on the one
		/// before: user before schema, schema before import, import before indexes, upgrade scripts
		/// last. It returns Failure on every error it detects and Success when the tool check says
		/// to keep the scripts only, and it throws if OracleHomeDir is empty.
		/// </summary>
		public ActionResult CreateDatabase(SetupUtils.SetupParams parms, string sourceDir, InitProgressCallback initProgressCallback, ProgressCallback progressCallback)
		{		
			Utilities.DebugMsg("CreateDatabase start");
			try
			{
				// Sets parms.productID from product.xml, which updateDatabaseVariant later splits;
				// an unreadable file stops the setup here, before anything has changed.
				readProductFile(parms);
			}
			catch (Exception e)
			{
				// The exception text already names the file that could not be read.
				MessageBox.Show(e.Message);
				return ActionResult.Failure;
			}

			// This value is the upgrade-from version used by the LINKSCRIPT range checks in
			// runDatabaseScripts, which apply only while runFullUpgrade is false.
			parms.upgradingFromVersion = "4.6.11226";
			
			int totalTicks=0;
			try
			{
				// Counting reads the UPGRADE and SP script lists in check mode, so a missing
				// executable or an unknown command shows up here as an exception before any change
				// is made.
				totalTicks=GetTotalTicks(parms, progressCallback);
			}
			catch (Exception ex)
			{
				if (progressCallback != null)
					progressCallback(ex.Message, false);
				return ActionResult.Failure;
			}

			Utilities.DebugMsg(string.Format("TotalTicks={0}", totalTicks));

			if (initProgressCallback != null)
			{
				// The range runs from 1 to the counted total, e.g. 12 for a new instance built
				// from scripts when no upgrade or SP lists are present.
				initProgressCallback("CreateDatabase", "Creating database...", 1, totalTicks);
			}

			// Credentials must be on oracleTools before any ExecSql, SqlPlus or connection check
			// below uses them.
			oracleTools.UserName = parms.applicationUser;
			oracleTools.Password = parms.applicationPassword;
            oracleTools.DatabaseConnectionString = parms.connectString;
            oracleTools.SysPassword = parms.sysPassword;

            if (progressCallback != null)
            {
                progressCallback("Verifying...", false);
            }
			
			// Unlike the other checks, an empty Oracle home throws instead of returning Failure.
			if (oracleTools.OracleHomeDir == "")
			{
				throw new Exception("CreateDatabase(): oracleHomePath not set, unable to continue!");
			}
            
            oracleTools.DatabaseConnectionString = parms.connectString;
			
            // An existing service must accept a connection before anything else is attempted.
            if (parms.useExistingService)
            {
                if (oracleTools.CheckOracleDbConnectStatus(ref parms, true) != Tools.ConnectStatus.Connected)
                    return ActionResult.Failure;
            }
			// Request the necessary Oracle tools
			try 
			{
				// Failure stops the setup; SkipRemainingActions is reported as Success because the
				// user chose to keep the scripts for later manual execution.
				ActionResult res=VerifyNeccessaryOracleToolsAreAvailable(parms);
				if (res == ActionResult.Failure) return res;
				if (res == ActionResult.SkipRemainingActions) return ActionResult.Success; /* Just copy scripts */
			}
			catch (Exception ex)
			{
				if (progressCallback!=null) progressCallback(ex.Message, false);
				return ActionResult.Failure;
			}

			// Three paths follow: a pluggable database is made with dbca inside a container, a new
			// instance is created locally or remotely, or an existing instance has its application
			// schema dropped and rebuilt.
			if (parms.databaseType == SetupUtils.SetupParams.eDatabaseType.PdbPluggable)
			{
				if (!createPluggableDatabase(parms, progressCallback))
					return ActionResult.Failure;
			}
			else if (!parms.useExistingService)
			{
				// Delete any old instance
                if (!parms.remoteServer)
                {
                    // Local machine only: when a Windows service for this SID exists, the user
                    // must answer Yes to three dialogs in a row, each defaulting to No, before the
                    // old instance is deleted; any No returns Failure.
                    if (DoesOracleDatabaseServiceExist(parms.sid))
                    {
                        // Extra protection against deleting an existing database
                        DialogResult dr = MessageBox.Show(String.Format("ADVARSEL: Det ser ut for at det allerede finnes en database med navn: \"{0}\"!\n\nDu er nå i ferd med å slette denne, er du HELT sikker på at du vil fortsette?", parms.sid.ToUpper()), "VALVIVEX Vision databaseoppretting", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2);
                        if (dr == DialogResult.No) return ActionResult.Failure;

                        dr = MessageBox.Show(String.Format("STOPP - Dette er nest siste advarsel!\nEr du virkelig helt sikker på at du vil gå videre?\n\nDatabasen med navn \"{0}\" vil bli slettet,\nog vil ikke være mulig å gjenopprette!", parms.sid.ToUpper()), "VALVIVEX Vision databaseoppretting", MessageBoxButtons.YesNo, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button2);
                        if (dr == DialogResult.No) return ActionResult.Failure;

                        dr = MessageBox.Show(String.Format("STOPP - DETTE ER ALLER SISTE ADVARSEL !!!!!!\n\"POINT OF NO RETURN\" ER NÅDD !!!\nER DU VIRKELIG HELT SIKKER PÅ AT DU VIL GÅ VIDERE?\n\nDatabasen med navn \"{0}\" vil bli slettet,\nog vil ikke være mulig å gjenopprette!", parms.sid.ToUpper()), "VALVIVEX Vision databaseoppretting", MessageBoxButtons.YesNo, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button2);
                        if (dr == DialogResult.No) return ActionResult.Failure;
                    }

                    // Only single-instance and container types delete the old service; other types
                    // go straight on to creation.
                    if (parms.databaseType == SetupUtils.SetupParams.eDatabaseType.SingleInstanceLocal || 
                        parms.databaseType == SetupUtils.SetupParams.eDatabaseType.CdbContainer)
                    {
                        deleteDatabaseInstance(parms, progressCallback);
                    }
                }

                // createDatabaseInstance shows its own error dialogs, so only its result is
                // checked here.
                if (createDatabaseInstance(parms, progressCallback) == ActionResult.Failure)
                    return ActionResult.Failure;

                // More Error Control
                if (progressCallback != null)
                    progressCallback("Verifying database connection...", false);
                // A fresh connection as the configured user proves that dbca produced a usable
                // instance.
                if (oracleTools.CheckOracleDbConnectStatus(ref parms, true) != Tools.ConnectStatus.Connected)
                {
                    MessageBox.Show("Noe gikk galt under oppretting av databaseinstansen, kan ikke fortsette (klarte ikke koble til instansen).");
                    return ActionResult.Failure;
                }
			}
            else
			{
				// Check if we can connect to the database
                if (progressCallback != null)
                    progressCallback("Verifying database connection...", false);

                // For an existing instance the schema is rebuilt: privileges are granted first,
                // then every session of the application user is killed, because DROP USER CASCADE
                // cannot drop a user that is still connected.
                if (oracleTools.CheckOracleDbConnectStatus(ref parms, true) != Tools.ConnectStatus.Connected)
                {
                    MessageBox.Show("Noe gikk galt under oppretting av databaseinstansen, kan ikke fortsette");
                    return ActionResult.Failure;
                }

                if (progressCallback != null)
                    progressCallback("Creating application user...", false);

				// Create application schema
				grantDbPrivilegesToInterfaceUser(parms, "tempcreateuser.log");

				// Kill all connections, just to make sure
				if (KillAllApplicationSessions(parms) == ActionResult.Failure)
					return ActionResult.Failure;

				// Drops the schema with all its objects; the grantDbPrivilegesToInterfaceUser call
				// after the profile change below creates the user again.
				if (!oracleTools.ExecSqlEx(true, string.Format("DROP USER {0} CASCADE;", parms.applicationUser), 
					Path.Combine(parms.logDir, "dropschema.log"), true))
				{
					MessageBox.Show("Noe gikk galt under oppretting av databaseinstansen, kan ikke fortsette (klarte ikke fjerne eksisterende schema).");
					return ActionResult.Failure;					
				}
			} 

			// Removes the password lifetime limit from the DEFAULT profile before the application
			// user is created and granted its rights.
			string sql = string.Format("ALTER PROFILE DEFAULT LIMIT PASSWORD_LIFE_TIME UNLIMITED;\nCOMMIT;\n");
			oracleTools.ExecSqlEx(true, sql, Path.Combine(parms.logDir, "alterprofile.log"));

			// Create applicationUser
			grantDbPrivilegesToInterfaceUser(parms, "createuser.log");

            // A container database gets no schema, data or scripts; the method ends as soon as the
            // user exists.
            if (parms.databaseType == SetupUtils.SetupParams.eDatabaseType.CdbContainer)
            {
                return ActionResult.Success;
            }

			if (!parms.importAltDMPFile)
			{
				if (progressCallback != null)
					progressCallback("Creating database schema...", false);
  
				// The gps script creates the empty schema. The PL/SQL block assigned to sql next
				// adds PV_ROW_ID (VARCHAR2(250), unique, indexed in pvisionidx) and PV_CHANGED_TS
				// to each non-temporary table of the user. Constraint names are U_ plus the first
				// 22 characters of the table name plus _ROWID, at most 2 + 22 + 6 = 30 characters.
				// ORA-01430 (column already exists) is caught, and the columns are then widened or
				// retyped and the constraint added on its own.
				oracleTools.SqlPlus(Path.Combine(parms.scriptDir, "gps"), "", Path.Combine(parms.logDir, "gps.log"));

				// Add PV_ROWID column to all tables in the user (schema) - used for synchronization/expimp
				sql="DECLARE\n  ret\t\t\tNUMBER;\n  col_exists\tEXCEPTION;\n  qry         VARCHAR2(2000);\n  PRAGMA\t\tEXCEPTION_INIT( col_exists, -01430 );\nBEGIN\n  FOR r IN (SELECT table_name tablename FROM user_tables WHERE temporary='N' ORDER BY table_name) LOOP\n    qry :=        ' ALTER TABLE ' || R.tablename;\n    qry := qry || ' ADD(PV_ROW_ID VARCHAR2(250) CONSTRAINT U_' || substr(R.tablename,1,22) || '_ROWID UNIQUE USING INDEX TABLESPACE pvisionidx,';\n    qry := qry || '     PV_CHANGED_TS DATE )';\n    BEGIN\n      EXECUTE IMMEDIATE qry;\n      EXCEPTION WHEN col_exists THEN BEGIN\n        -- dbms_output.put_line( qry );\n    \t -- Column already existed, just update it to make sure it is 250 chars wide\n    \t EXECUTE IMMEDIATE 'ALTER TABLE ' || R.tablename || ' MODIFY(PV_ROW_ID VARCHAR2(250))';\n\t     EXECUTE IMMEDIATE 'ALTER TABLE ' || R.tablename || ' ADD CONSTRAINT U_' || substr(R.tablename,1,22) || '_ROWID UNIQUE(pv_row_id) USING INDEX TABLESPACE pvisionidx';\n        EXECUTE IMMEDIATE 'ALTER TABLE ' || R.tablename || ' MODIFY(PV_CHANGED_TS DATE) ';\n      END;\n    END;\n  END LOOP;\nEND;\n/\n";
			}
							
			if (progressCallback != null)
				progressCallback("Adding synchronization mechanisms...", false);
            oracleTools.ExecSqlEx(true, sql, Path.Combine(parms.logDir, "add_expimp_columns.log"));
			
			// Prepare for importing of database      
			if (!parms.importAltDMPFile)
			{
				// Triggers and constraints stay off during the import so rows can be loaded in any
				// table order without trigger logic or constraint checks; afterwards they are
				// turned back on in reverse order.
				disableTriggers(parms, progressCallback);
				disableConstraints(parms, progressCallback);
			}				
			
			// Import PVISION.DMP file

			importDumpFile(parms, progressCallback);


            // The alternate dump may bring the export/import mechanism with it, so that mechanism
            // is removed after the import; the standard dump gets its constraints and triggers
            // back instead.
            if (!parms.importAltDMPFile)
			{
				enableConstraints(parms, progressCallback);
				enableTriggers(parms, progressCallback);
			}
            else
            {
                unInstallExportImport(parms, progressCallback);   
            }      
                 
			// Writes the product variant into sys_info, where readProductIDFromDatabase reads it
			// back during the upgrade runs below.
			updateDatabaseVariant(parms);
			// Indexes are created after the import because the standard import runs with
			// INDEXES=N; stored procedures and views follow once the tables and indexes exist.
			createIndexes(parms, progressCallback);
			createStoredProcedures(parms, progressCallback);
			createViews(parms, progressCallback);


			// Set interfaceversion001 password
			if (parms.dbInstallMode != 3) // don't change password in hospital configuration mode
			{
				// Overwrites the stored password of sys_user row user_id=1 and commits in the same
				// script.
				oracleTools.ExecSql("UPDATE sys_user SET user_password='<ENCRYPTED_DEFAULT_PASSWORD>' WHERE user_id=1;\nCOMMIT;\n", 
					Path.Combine(parms.logDir, "updatesysuser.log"));
			}					
	
			// Log to DB
			createSetupLogEntry(parms, progressCallback, sourceDir);

			// Run upgrade and SP scripts
			if (parms.dbInstallMode != 3)   // do not run upgrade scripts in hospital configuration mode
			{
				// runFullUpgrade makes every LINKSCRIPT line run regardless of its version range.
				// The upgrade gets no init callback and so stays within the CreateDatabase
				// progress range, while the service pack run starts a new range through
				// UpgradeDatabase.
				parms.runFullUpgrade=true;
				runUpgrade(parms, null, progressCallback);
				runServicePacks(parms, initProgressCallback, progressCallback);
			}
			
			// Backup full database
			if (File.Exists(Path.Combine(parms.scriptDir, "backup.rcv")))
			{
				if (progressCallback != null)
					progressCallback("Configuring and running backup...", false);	
				oracleTools.RMan(Path.Combine(parms.scriptDir, "backup.rcv"), "", Path.Combine(parms.logDir, "backup.log"));
			}
			if (progressCallback != null)
				progressCallback("Finished.", true);			
				
			return ActionResult.Success;	//  if we got to this point, everything should be fine.
		}
        #region Reliable drop user
        /// <summary>
        /// Connects as the application user, lists its sessions in v$session that are not already
        /// KILLED, and builds one kill statement per row: SID 135 with SERIAL# 4021 gives ALTER
        /// SYSTEM KILL SESSION '135,4021' IMMEDIATE;. Pooling=False makes Dispose close the
        /// physical connection instead of keeping it in a pool. An error while opening the
        /// connection is thrown to the caller.
        /// </summary>
        private ActionResult KillAllApplicationSessions(SetupUtils.SetupParams parms)
        {
            string killSql = "";
            using (OracleConnection con = new OracleConnection(String.Format("Server={0};User ID={1};Password={2};Pooling=False;", parms.connectString,
                    parms.applicationUser, parms.applicationPassword)))
            {
                con.Open();
                using (OracleCommand cmd = new OracleCommand("SELECT sid,serial# FROM v$session WHERE username=:username AND status<>'KILLED'", con))
                {
                    cmd.Parameters.AddWithValue("username", parms.applicationUser.ToUpper());
                    OracleDataReader r=cmd.ExecuteReader();
                    while (r.Read())
                    {
                        killSql += "ALTER SYSTEM KILL SESSION '" + r["SID"] + "," + r["SERIAL#"] + "' IMMEDIATE;";
                        killSql += "\n";
                    }
                }
            }
            // With no sessions the kill script stays empty and nothing is executed.
            if (!String.IsNullOrEmpty(killSql))
            {
                if (!oracleTools.ExecSqlEx(true, killSql, Path.Combine(parms.logDir, "killsession.log"), true))
                {
                    MessageBox.Show("Noe gikk galt under oppretting av databaseinstansen, kan ikke fortsette (klarte ikke terminere eksisterende tilkoblinger).");
                    return ActionResult.Failure;
                }
            }

            return ActionResult.Success;
        }
        #endregion 
		/// <summary>
		/// Checks if the interfaceversion001 has been granted all needed database privileges.
		/// </summary>
		/// <param name="parms"></param>
		/// <param name="grant">Database role name ("DBA", "C_BASIC-ROLE") or database system rights ("ALTER USER", "CREATE TABLE")</param>
		/// <returns></returns>
		private bool hasAlreadyGrantedDbPrivilegesToInterfaceUser(SetupUtils.SetupParams parms, string grant)
		{
            // Oracle-specific check for existing roles and rights. Modification of this query will affect enexpectedly.
            try
            {
                // Lists the object privileges, system privileges and granted roles of the
                // application user in one UNION query, and returns true on the first whose name
                // equals grant exactly, case included. Any error, such as a failed logon because
                // the user does not exist yet, gives false, and the caller then issues the grant.
                using (OracleConnection con = new OracleConnection(String.Format("Server={0};User ID={1};Password={2};Pooling=False;", parms.connectString,
                        parms.applicationUser, parms.applicationPassword)))
                {

                    con.Open();
                    using (OracleCommand cmd = new OracleCommand(
                        "SELECT privilege PRIV, table_name TABLENAME FROM dba_tab_privs WHERE grantee=:grantee\nUNION\nSELECT privilege, '' FROM dba_sys_privs WHERE grantee=:grantee\nUNION\nSELECT granted_role, '' FROM dba_role_privs WHERE grantee=:grantee\n",
                        con))
                    {
                        // Oracle stores unquoted user names in upper case, hence ToUpper for the
                        // bind value.
                        cmd.Parameters.AddWithValue("grantee", parms.applicationUser.ToUpper());
                        OracleDataReader r=cmd.ExecuteReader();
                        while (r.Read())
                        {
                            if (r["PRIV"].ToString() == grant)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            catch (Exception) { } // this exception is of no interest here

            return false;
		}

		/// <summary>
		/// Encrypts with Rijndael in CBC mode, using a 16-byte all-zero IV and the default PKCS7
		/// padding, so the output is the input rounded up to the next full 16-byte block: 20 bytes
		/// become 32. The key must be 16, 24 or 32 bytes long, or the Key setter throws.
		/// </summary>
		public byte[] AES_Encrypt(byte[] bytesToBeEncrypted, byte[] passwordBytes)
		{
			byte[] encryptedBytes = null;

			using (MemoryStream ms = new MemoryStream())
			{
				using (RijndaelManaged AES = new RijndaelManaged()) {
				AES.Key = passwordBytes;
				AES.IV = new byte[16];
				AES.Mode=CipherMode.CBC;
				
				using (CryptoStream cs = new CryptoStream(ms, AES.CreateEncryptor(), CryptoStreamMode.Write))
				{
				cs.Write(bytesToBeEncrypted, 0, bytesToBeEncrypted.Length);
				// Closing the CryptoStream writes the final padded block into ms; reading ms
				// before this point would miss that block.
				cs.Close();
				}
				encryptedBytes = ms.ToArray();
				}
			}

			return encryptedBytes;
		}

		private string genInterfacePassword(string licenseKey)
		{
			byte[] encrypted = new byte[100];
			encrypted = System.Text.Encoding.ASCII.GetBytes(licenseKey);
			// The ASCII license key is encrypted with a fixed ASCII key and returned as Base64; a
			// 20-character license key gives 32 encrypted bytes and 44 Base64 characters.
			byte[] key = System.Text.Encoding.ASCII.GetBytes("<INTERFACE_PASSWORD_KEY>");
			return Convert.ToBase64String(AES_Encrypt(encrypted, key));
		}


		private void changeInterfacePassword(SetupUtils.SetupParams parms, string logFile)
		{
			string cryptPwd = genInterfacePassword(parms.licenseKey);
			// Sets the password of interfaceversion001 to the Base64 string derived from the
			// license key.
			string sqlStr = string.Format("alter user interfaceversion001 identified by {0} ", cryptPwd);
			oracleTools.ExecSqlEx(true, sqlStr, Path.Combine(parms.logDir, logFile), false);
		}

		/// <summary>
		/// Grants a set of database roles, system rights and privileges to interfaceuser version001.
		/// </summary>
		/// <param name="parms"></param>
		private void grantDbPrivilegesToInterfaceUser(SetupUtils.SetupParams parms, string logFile)
		{
            // Each entry is granted only when hasAlreadyGrantedDbPrivilegesToInterfaceUser does
            // not find it. Empty entries are skipped, which drops SELECT ANY DICTIONARY when the
            // Oracle major version is 8.
            string[] grantList = new string[] {"dba"
                                                ,"EXECUTE ON sys.dbms_crypto" 
                                                ,"ALL PRIVILEGES"
                                                ,"IMP_FULL_DATABASE"
                                                ,"CREATE TABLE"
                                                ,oracleTools.OracleMajorVersion == "8" ? "" : "SELECT ANY DICTIONARY"
                                                };					

            string grants = "";
			foreach (string grant in grantList)
			{
                if (!String.IsNullOrEmpty( grant ) && !hasAlreadyGrantedDbPrivilegesToInterfaceUser(parms, grant))
                {
                    // The dba grant carries IDENTIFIED BY with the application password, so this
                    // grant also sets that user's password.
                    grants = grants + "GRANT " + grant + " TO " + parms.applicationUser + (grant=="dba" ? " IDENTIFIED BY " + parms.applicationPassword : "") + ";";
                    grants += "\n";
                }
                // This line is appended once for every entry, whether granted or not, so grants is
                // never empty and the script always runs; it unlocks the account and makes PVISION
                // its default tablespace.
                grants = grants + "ALTER USER " + parms.applicationUser + " ACCOUNT UNLOCK DEFAULT TABLESPACE PVISION;\n";
			}
            if (!String.IsNullOrEmpty(grants))
            {
                oracleTools.ExecSqlEx(true, grants, Path.Combine(parms.logDir, logFile), false);
            }

		}


		/// <summary>
		/// Logs the start of  the deletion process and removes the service
		/// with the least amounts of errors.
		/// If the attempt fails, we don't want this setup to fail.
		/// </summary>
		/// <param name="parms"></param>
		private void deleteDatabaseInstance(SetupUtils.SetupParams parms, ProgressCallback progressCallback)
		{
			// oradim is called only when the Windows service for the SID exists, and its result is
			// ignored, so a failed delete does not stop the setup.
			if ( DoesOracleDatabaseServiceExist(parms.sid) )
			{
				if (progressCallback != null) progressCallback(@"Deleting existing service...", false);
					
				oracleTools.OraDim(string.Format("-DELETE -SID {0}",parms.sid), Path.Combine(parms.logDir, "oradim.log"));
			} 
			else 
			{
				if (progressCallback != null) progressCallback(@"Skipping delete existing service...", false);
			}
		}


		/// <summary>
		/// This method does a full read of the script file and calculate how many steps there are nessecary to complete
		/// the operations. Also, during the read operation, it will check for existence of all dependant
		/// tools before any modifications takes part.
		/// </summary>
		/// <param name="parms"></param>
		/// <param name="progressCallback"></param>
		/// <returns></returns>
		private int GetTotalTicks(SetupUtils.SetupParams parms, ProgressCallback progressCallback)
		{
			// Counts progress steps in the order CreateDatabase performs them: one for finishing,
			// three for a new instance or two for an existing one, one each for schema, import and
			// trigger/constraint handling as they apply, five fixed steps, plus the steps of the
			// UPGRADE and SP lists. A new instance built from scripts gives 1 + 3 + 1 + 1 + 1 + 5
			// = 12 before script steps; an alternate dump on an existing service gives 1 + 2 + 1 +
			// 5 = 9.
			int steps=1; // 1 -> finishing up...

			if (!parms.useExistingService)
			{
				steps+=3;

			}
			else
			{
				steps+=2;
			}
			// Passed on to runDatabaseScripts; it is empty when the database cannot be read yet,
			// as with a new instance.
			string productId = readProductIDFromDatabase(parms);
			
            if (!parms.importAltDMPFile)
			    steps++;					
		    steps++;
			if (!parms.importAltDMPFile)
				steps++;
			steps+=5;
			
			
			// Calculate number of steps for the upgrade and service pack scripts
			if (parms.dbInstallMode != 3) // don't compile upgrade scripts in hospital configuration mode
			{
				// A separate SetupParams built from parms receives the UPGRADE or SP folder, so
				// parms.scriptDir is left as it is.
				SetupUtils.SetupParams upgSetupParams = new SetupUtils.SetupParams(parms);
				// The list keeps the current file name but lives in a sibling folder, and
				// Path.Combine keeps the .. segment: C:\Inst\DB with dbscript.inf gives
				// C:\Inst\DB\..\UPGRADE\dbscript.inf.
				if (System.IO.File.Exists(System.IO.Path.Combine(parms.scriptDir, @"..\UPGRADE\" + parms.scriptFileName)))
				{
					upgSetupParams.scriptDir = System.IO.Path.Combine(parms.scriptDir, @"..\UPGRADE");
					steps+=runDatabaseScripts(upgSetupParams, progressCallback, true, "", productId );
				}

				if (System.IO.File.Exists(System.IO.Path.Combine(parms.scriptDir, @"..\SP\" + parms.scriptFileName)))
				{
					upgSetupParams.scriptDir = System.IO.Path.Combine(parms.scriptDir, @"..\SP");
					steps+=runDatabaseScripts(upgSetupParams, progressCallback, true, "", productId);
				}
			}
			return steps;
		}


		private void updateDatabaseVariant(SetupUtils.SetupParams parms)
		{
			// variant.sql is run only when it is present in the script folder.
			if (File.Exists(Path.Combine(parms.scriptDir, "variant.sql")))
			{
				oracleTools.SqlPlus(Path.Combine(parms.scriptDir, "variant.sql"), "", Path.Combine(parms.logDir, "variant.log"));
			}
			
			// this is the database variant used by teltevo_tool.ini
			string[] prodArray = parms.productID.Split(new char[1] {'_'});
			string DbVariant;
			// The stored variant is the part of productID before the first underscore, with OHCS
			// stored as BHT: OHCS_NOR becomes BHT and GPS_NOR becomes GPS, which
			// readProductIDFromDatabase maps back to OHCS_NOR and GPS_NOR.
			if (prodArray[0] == "OHCS")
				DbVariant = "BHT";
			else
				DbVariant = prodArray[0];

			// sys_info is emptied and refilled with row 1 (License/Key, no value) and row 2
			// (Program/Variant), the row that readProductIDFromDatabase selects by si_id=2.
			string sql = string.Format("DELETE FROM sys_info;\nINSERT INTO sys_info(si_id,si_section,si_entry,si_subentry,si_value) VALUES(1, 'License', 'Key', NULL, NULL);\nINSERT INTO sys_info(si_id,si_section,si_entry,si_subentry,si_value) VALUES(2, 'Program', 'Variant', NULL, '{0}');\nCOMMIT;", DbVariant);
			oracleTools.ExecSql(sql, Path.Combine(parms.logDir, "insertvariant.log"));
		}


		private void dropOldPublicSynonyms(SetupUtils.SetupParams parms)
		{            
			// For every distinct public synonym whose target owner is INTERFACEVERSION001, a DROP
			// PUBLIC SYNONYM is tried through exec; an error on one synonym is swallowed so the
			// loop goes on.
			string sql = string.Format(@"DECLARE 
   q VARCHAR2(2000);
   i NUMBER;
BEGIN
   FOR t IN (SELECT DISTINCT synonym_name FROM all_synonyms WHERE table_owner = 'INTERFACEVERSION001') LOOP
      q := 'DROP PUBLIC SYNONYM ' || t.synonym_name;
      BEGIN
         exec( q, i );
         EXCEPTION WHEN OTHERS THEN NULL;
      END;
   END LOOP;
END;
/
");			
			
			oracleTools.ExecSql(sql, Path.Combine(parms.logDir, "remove_synonyms.log"));
		}


		private void unInstallExportImport(SetupUtils.SetupParams parms, ProgressCallback progressCallback)
		{
			// Does nothing unless the schema owns at least ten sequences, the test that
			// isExportImportInstalled applies.
			if (!isExportImportInstalled(parms))
            {
                return;
            }

			if (progressCallback != null) progressCallback("WARNING: Export/import detected in database! Uninstalling...", false);
			
			
			// One script, with a helper execsql that swallows every error so each step runs even
			// when its object is already gone. It rebuilds rollback segment RBSL01 in pvisionrb
			// with a 500M initial extent, takes R01 to R17 and RBS0 to RBS2 offline, and drops all
			// triggers and sequences, the PV_ROW_ID constraints and the PV_ROW_ID and
			// PV_CHANGED_TS columns. It then recompiles invalid objects, drops the export/import
			// tables and packages, and clears the export/import log, the types and the DBIDENT
			// system option before committing.
			string sql = "CREATE OR REPLACE PROCEDURE execsql(q VARCHAR2) AS "+
				"\n\ti NUMBER; \nBEGIN \n\texec(q,i); \n\tEXCEPTION WHEN OTHERS THEN NULL; "+
				"\nEND; \n/ \n "+
				" \nALTER ROLLBACK SEGMENT RBSL01 OFFLINE; "+
				" \nDROP ROLLBACK SEGMENT RBSL01; "+
				" \nCREATE ROLLBACK SEGMENT RBSL01 TABLESPACE pvisionrb STORAGE( INITIAL 500M NEXT 10M MAXEXTENTS UNLIMITED); "+
				" \nALTER ROLLBACK SEGMENT RBSL01 ONLINE; "+
				" \n "+
				" \nALTER ROLLBACK SEGMENT R01 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT R02 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT R03 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT R04 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT R05 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT R06 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT R07 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT R08 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT R09 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT R10 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT R11 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT R12 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT R13 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT R14 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT R15 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT R16 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT R17 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT RBS0 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT RBS1 OFFLINE; "+
				" \nALTER ROLLBACK SEGMENT RBS2 OFFLINE; "+
				" \n "+
				" \nDECLARE "+
				" \n\tq VARCHAR2(2000); "+
				" \n\ti NUMBER; "+
				" \nBEGIN "+
				" \n\tFOR r IN (SELECT object_type T, object_name N FROM user_objects WHERE object_type IN ('TRIGGER','SEQUENCE') ) LOOP "+
				" \n\t\tq := 'DROP ' || r.T || ' ' || r.N; "+
				" \n\t\texecsql(q); "+
				" \n\tEND LOOP; "+
				" \n "+
				" \n\tFOR r IN (SELECT table_name T, constraint_name C FROM user_cons_columns WHERE column_name='PV_ROW_ID') LOOP "+
				" \n\t\tq := 'ALTER TABLE ' || r.T || ' DROP CONSTRAINT ' || r.C; "+
				" \n\t\texecsql(q); "+
				" \n\tEND LOOP; "+
				" \n "+
				" \n\tFOR r IN (SELECT table_name T, column_name C FROM user_tab_columns WHERE column_name IN ('PV_ROW_ID','PV_CHANGED_TS') ) LOOP "+
				" \n\t\tq := 'ALTER TABLE ' || r.T || ' DROP COLUMN ' || r.C; "+
				" \n\t\texecsql(q); "+
				" \n "+
				" \n\t\tq := 'UPDATE ' || r.T || ' SET ' || r.C || '=NULL'; "+
				" \n\t\texecsql(q); "+
				" \n\tEND LOOP; "+
				" \n "+
				" \n\tFOR r IN (SELECT object_type T, object_name N FROM user_objects WHERE status <> 'VALID') LOOP "+
				" \n\t\tq:='ALTER ' || r.T || ' ' || r.N || ' COMPILE'; "+
				" \n\t\tBEGIN "+
				" \n\t\t\texec( q, i ); "+
				" \n\t\t\tEXCEPTION WHEN OTHERS THEN NULL; "+
				" \n\t\tEND; "+
				" \n\tEND LOOP; "+
				" \nEND; "+
				" \n/ "+
				" \n "+
				" \nDROP TABLE pvexp_ts; "+
				" \nDROP TABLE pvexp_debug; "+
				" \nDROP PROCEDURE pvexp_dbg; "+
				" \nDROP TABLE excpt_pvrowid; "+
				" \nDROP PACKAGE pv_exp; "+
				" \nDROP TABLE pvexp_tablespaces; "+
				" \n "+
				" \nDROP TABLE excpt_pvrowid; "+
				" \nDROP PACKAGE pv_exp; "+
				" \nDROP PROCEDURE execsql; "+
				" \n "+
				" \nDELETE FROM expimp_log; "+
				" \nDELETE FROM expimp_type; "+
				" \nDELETE FROM systemoption WHERE upper(sysopt_section)='SYSTEM' AND upper(sysopt_entry)='EXPORT/IMPORT' AND upper(sysopt_subentry)='DBIDENT'; "+
				" \n "+
				" \nCOMMIT; \n";

			oracleTools.ExecSql(sql, Path.Combine(parms.logDir, "uninstall_exportimport.log"));
		}


		private static bool isExportImportInstalled(SetupUtils.SetupParams parms)
		{            
            /* Oracle 8-specific detection of export/import features. */
            string sequences = "";
			try 
			{
                using OracleConnection con = new OracleConnection(String.Format("Server={0};User ID={1};Password={2};Pooling=False", parms.connectString,
                    parms.applicationUser, parms.applicationPassword));
                // Connects as the application user and counts the sequences that user owns.
                con.Open();
			    OracleCommand cmd = new OracleCommand("SELECT count(1) FROM user_objects WHERE object_type IN ('SEQUENCE')", con);
                sequences = cmd.ExecuteOracleScalar().ToString();
			}
			catch (Exception)
			{
                // When the count cannot be read, 10 is used instead, so a failed query reports the
                // mechanism as installed.
                sequences = "10";
			}

            // Ten or more sequences count as installed: 9 gives false, 10 gives true.
            if (Convert.ToInt32(sequences) < 10)
            {
                return false;
            }

            return true;
        }



		private void disableConstraints(SetupUtils.SetupParams parms, ProgressCallback progressCallback)
		{
			if (progressCallback != null) progressCallback("Disabling constraints...", false);
			
			// The constraints script is shared with enableConstraints and receives disable or
			// enable as its argument; the triggers script works the same way.
			oracleTools.SqlPlus(Path.Combine(parms.scriptDir, "constraints"), "disable", 
				Path.Combine(parms.logDir, "disable_constraints.log"));
		}
		
		
		private void enableConstraints(SetupUtils.SetupParams parms, ProgressCallback progressCallback)
		{
			if (progressCallback != null) progressCallback("Enabling constraints...", false);

			oracleTools.SqlPlus(Path.Combine(parms.scriptDir, "constraints"), "enable", 
				Path.Combine(parms.logDir, "enable_constraints.log"));
		}
		

		private void disableTriggers(SetupUtils.SetupParams parms, ProgressCallback progressCallback)
		{
			if (progressCallback != null) progressCallback("Disabling triggers...", false);
			
			oracleTools.SqlPlus(Path.Combine(parms.scriptDir, "triggers"), "disable", 
				Path.Combine(parms.logDir, "disable_triggers.log"));
		}
		
		private void enableTriggers(SetupUtils.SetupParams parms, ProgressCallback progressCallback)
		{
			if (progressCallback != null) progressCallback("Enabling triggers...", false);

			oracleTools.SqlPlus(Path.Combine(parms.scriptDir, "triggers"), "enable", 
				Path.Combine(parms.logDir, "enable_triggers.log"));
		}
		
		private ActionResult createDatabaseInstance(SetupUtils.SetupParams parms, ProgressCallback progressCallback)
		{
            string dbconfig = "";
            if (parms.GetOracleVersion(1) == "19")
            {
                dbconfig = Path.Combine(parms.scriptDir, "TeltevoVision." + parms.GetOracleVersion(4) + ".dbc");
                if (!File.Exists(dbconfig))
                {
                    if (parms.GetOracleVersion(4) == "19.0.0.0")
                        dbconfig = Path.Combine(parms.scriptDir, "TeltevoVision.19c.dbt");
                    else
                        dbconfig = Path.Combine(parms.scriptDir, "TeltevoVision.12cR1.dbt");
                }
            }
            else if (parms.GetOracleVersion(1) == "18")
            {
            }
            else if (parms.GetOracleVersion(1) == "12")
            {
                dbconfig = Path.Combine(parms.scriptDir, "TeltevoVision." + parms.GetOracleVersion(4) + ".dbc");
                if (!File.Exists(dbconfig))
                {
                    if (parms.GetOracleVersion(4) == "12.1.0.2")
                        dbconfig = Path.Combine(parms.scriptDir, "TeltevoVision.12cR1.2.dbt");
                    else if (parms.GetOracleVersion(4) == "12.2.0.1")
                        dbconfig = Path.Combine(parms.scriptDir, "TeltevoVision.12cR2.1.dbt");
                    else
                        dbconfig = Path.Combine(parms.scriptDir, "TeltevoVision.12cR1.dbt");
                }
            }

            else if (parms.GetOracleVersion(1) == "11")
            {
                dbconfig = Path.Combine(parms.scriptDir, "TeltevoVision." + parms.GetOracleVersion(4) + ".dbc");
                if (!File.Exists(dbconfig))
                {
                    dbconfig = Path.Combine(parms.scriptDir, "TeltevoVision.11gR1.dbt");
                }
            }
            else if (parms.GetOracleVersion(1) == "10")
            {
                dbconfig = Path.Combine(parms.scriptDir, "TeltevoVision." + parms.GetOracleVersion(4) + ".dbc");
                if (!File.Exists(dbconfig))
                {
                    dbconfig = Path.Combine(parms.scriptDir, "TeltevoVision.10gR2.dbt");
                }
            }
            else
            {
                MessageBox.Show(String.Format("Unsupported Oracle version ({0}), unable to continue!", parms.GetOracleVersion(4)));
                return ActionResult.Failure;
            }

			
			if (progressCallback != null) progressCallback("Creating instance and datafiles (this may take a long time)...", false);														
			
            // Set current dir to the script directory
            Directory.SetCurrentDirectory(parms.scriptDir);

            // Target memory in MB is total physical RAM in KB times the configured percentage,
            // divided by 100 and then by 1024: 8,388,608 KB at 50 percent gives 4096. The same
            // value is used for both MEM_TARGET and -totalMemory.
            decimal memTargetInMBytes = Utilities.GetSystemTotalPhysicalRamInKbytes() * parms.memTargetPercentage / 100 / 1024;
            uint umem = Convert.ToUInt32(memTargetInMBytes);

            // Placeholders {5} to {7} depend on the version. For 12.2 and 12.1 with an Oracle home
            // user that is not a Windows built-in account, home user credentials are added. For
            // version 12 only, -createAsContainerDatabase is set to true when the type is a
            // container. Every version except 12 adds DATAFILE_DIR, pointing at the script folder,
            // to the -variables list.
            string options = string.Format("-listeners LISTENER -silent -createDatabase -templateName \"{0}\" -gdbName {1} -sid {2} -sysPassword {3} -systemPassword {4} {5} {6} -variables {7}MEM_TARGET=\"{8}M\" -totalMemory {9} -initParams DB_CREATE_FILE_DEST=\"{10}\",db_recovery_file_dest=\"{11}\" -dataFileDestination \"{12}\" -recoveryAreaDestination \"{13}\"",
                dbconfig, parms.globalDBName, parms.sid, parms.sysPassword, parms.sysPassword,
                (parms.GetOracleVersion(2) == "12.2" && !parms.usingWindowsBuiltInAccount) ? string.Format("-oracleHomeUserName {0} -oracleHomeUserPassword {1}", parms.oracleHomeUserName, parms.oracleHomeUserPassword)
                    : (parms.GetOracleVersion(2) == "12.1" && !parms.usingWindowsBuiltInAccount) ? string.Format("-serviceUserPassword {0}", parms.oracleHomeUserPassword) : "",
                parms.GetOracleVersion(1) == "12" ? "-createAsContainerDatabase " + (parms.databaseType == SetupUtils.SetupParams.eDatabaseType.CdbContainer ? "true" : "false") : "",
                parms.GetOracleVersion(1) == "12" ? "" : string.Format("DATAFILE_DIR=\"{0}\",", parms.scriptDir),
                umem, umem,
                parms.dataFileDestination, parms.recoveryAreaDestination,
                parms.dataFileDestination, parms.recoveryAreaDestination);

            // Folders named after the SID are created under both the data file and recovery area
            // destinations before dbca runs; CreateDirectory does nothing when they already exist.
            createOracleDataFileDirectories(parms);
            // When dbca reports failure, a dialog points to the dbca log folder and Failure is
            // returned.
            if (!oracleTools.DbCA(options, Path.Combine(parms.logDir, "dbca.log")))
			{
				MessageBox.Show("Noe gikk galt under oppretting av databaseinstansen, kan ikke fortsette.\n\nSjekk evt loggfiler i $ORACLE_HOME/cfgtoollogs/dbca.");
				return ActionResult.Failure;
			}

			// Drop the standard dbca Interface schema, since we'll log on with the application user and create database schema soon...
			oracleTools.ExecSqlEx(true, string.Format("DROP USER {0} CASCADE;", parms.applicationUser), 
				Path.Combine(parms.logDir, "dropschema.log"), false);

			return ActionResult.Success;
		}

		private static void createOracleDataFileDirectories(SetupUtils.SetupParams parms)
        {
            System.IO.Directory.CreateDirectory(Path.Combine(parms.dataFileDestination, parms.sid));
            System.IO.Directory.CreateDirectory(Path.Combine(parms.recoveryAreaDestination, parms.sid));
        }

		/// <summary>
		/// Creates a pluggable database through dbca, using its own Tools whose connection string
		/// is the easy-connect form server:port/globalDBName, e.g. dbhost:1521/PDB1. It then gives
		/// interfaceversion001 DBA rights, replaces the USERS tablespace with PVISION and
		/// PVISIONIDX of 1 GB each in the same folder, and makes PVISION the application user's
		/// default. When the type is not PdbPluggable it returns true without doing anything.
		/// </summary>
		private static bool createPluggableDatabase(SetupUtils.SetupParams parms, ProgressCallback progressCallback)
		{
			if (parms.databaseType == SetupUtils.SetupParams.eDatabaseType.PdbPluggable)
			{
				Tools oraTools = new Tools(null);
				oraTools.DatabaseConnectionString = String.Format("{0}:{1}/{2}", parms.serverName, parms.port, parms.globalDBName);
				oraTools.SetEventHandler(progressCallback);
				oraTools.UserName = parms.applicationUser;
				oraTools.Password = parms.applicationPassword;
				oraTools.SysPassword = parms.sysPassword;

				if (!oraTools.DbCA(String.Format("-createPluggableDatabase -pdbName {0} -sourceDB {1} -pdbAdminUserName pdbadmin -pdbAdminPassword <PDB_ADMIN_PASSWORD> -silent",
					parms.globalDBName, parms.cdbName), Path.Combine(parms.logDir, "dbca.log")))
				{
					MessageBox.Show("Noe gikk galt under oppretting av databaseinstansen, kan ikke fortsette.\n\nSjekk evt loggfiler i $ORACLE_HOME/cfgtoollogs/dbca.");
					return false;
				}
		
				oraTools.ExecSqlEx(true, "GRANT DBA TO interfaceversion001 IDENTIFIED BY <INTERFACE_USER_PASSWORD>", 
					Path.Combine(parms.logDir, "pdb_createappuser.log"));
	
				using (OracleConnection con = new OracleConnection(String.Format("Server={0};User ID={1};Password={2};Pooling=False;", 
					oraTools.DatabaseConnectionString, parms.applicationUser, parms.applicationPassword)))
				{
					con.Open();

					// Recreate tablespaces (non-container)
					OracleCommand cmd0 = new OracleCommand("select f.name from v$datafile f, v$tablespace ts where f.ts#=ts.ts# and ts.name='USERS'", con);
					// The USERS data file path is upper-cased and cut down to its folder, so
					// C:\ORADATA\PDB1\USERS01.DBF gives C:\ORADATA\PDB1, and the new files become
					// PVISION01.DBF and PVISIONIDX01.DBF there.
					string filepath = Path.GetDirectoryName(cmd0.ExecuteOracleScalar().ToString().ToUpper());
					oraTools.ExecSqlEx(true, string.Format("DROP TABLESPACE USERS; \n" +
					         "CREATE TABLESPACE PVISION    DATAFILE '{0}' SIZE 1G;\n" +
					         "CREATE TABLESPACE PVISIONIDX DATAFILE '{1}' SIZE 1G;\n" +
					         "GRANT DBA TO {2} IDENTIFIED BY {3};\n" +
					         "ALTER USER {4} ACCOUNT UNLOCK DEFAULT TABLESPACE PVISION;\n",
						Path.Combine(filepath, "PVISION01.DBF"),
						Path.Combine(filepath, "PVISIONIDX01.DBF"),
						parms.applicationUser, parms.applicationPassword, parms.applicationUser),
						Path.Combine(parms.logDir, "pdb_createtablespacesanduser.log"), false);
					con.Close();
				}
			}
			return true;
		}


		private void readProductFile(SetupUtils.SetupParams parms)
		{
			readProductFile(parms, false);
		}
		
		private void readProductFile(SetupUtils.SetupParams parms, bool bIsUpgrading)
		{
			XmlDataDocument productXml=new XmlDataDocument();
			Utilities.DebugMsg("readProductFile start");

			if (String.IsNullOrEmpty(parms.productXmlFile))
			{
				parms.productXmlFile = Path.Combine(parms.scriptDir, "product.xml");
			}

			if (File.Exists(parms.productXmlFile))
			{
				Utilities.DebugMsg("product.xml found");
				try
				{
					productXml.Load(parms.productXmlFile);	// read as template, then forget
					Utilities.DebugMsg("product.xml loaded");

                    if (!bIsUpgrading)
                    {
                        parms.productID = productXml.SelectSingleNode("/Product/@Id").Value;
                    }
				}
				catch (Exception )
				{
					throw new Exception(String.Format("Error: File '{0}' is invalid!", parms.productXmlFile));
				}
			} 
			else
			{
				Utilities.DebugMsg("product.xml not found");
			}
		}


		private void runServicePacks (SetupUtils.SetupParams parms, InitProgressCallback initProgressCallback, ProgressCallback progressCallback, bool bCheckOnly)
		{
			// At this point we should have determined all nessecary information on what to install

			if (System.IO.File.Exists(System.IO.Path.Combine(parms.scriptDir, @"..\SP\dbscript.inf")))
			{
				// The SP list runs with its own SetupParams, so the caller's scriptDir and logDir
				// are left as they are.
				SetupUtils.SetupParams upgSetupParams = new SetupUtils.SetupParams(parms);
				upgSetupParams.scriptDir = System.IO.Path.Combine(parms.scriptDir, @"..\SP");
				// The log folder is two levels above the current one: C:\Inst\DB\LOG gives
				// C:\Inst\DB\LOG\..\..\SP\LOG, which resolves to C:\Inst\SP\LOG.
				upgSetupParams.logDir = System.IO.Path.Combine(parms.logDir, @"..\..\SP\LOG");
				UpgradeDatabase(upgSetupParams, initProgressCallback, progressCallback); 
			}
		}

		private void runServicePacks (SetupUtils.SetupParams parms, InitProgressCallback initProgressCallback, ProgressCallback progressCallback)
		{
			runServicePacks(parms, initProgressCallback, progressCallback, false);
		}

		private void runUpgrade (SetupUtils.SetupParams parms, InitProgressCallback initProgressCallback, ProgressCallback progressCallback)
		{
			// Same as runServicePacks, but for the sibling UPGRADE folder and its UPGRADE\LOG log
			// folder.
			if (System.IO.File.Exists(System.IO.Path.Combine(parms.scriptDir, @"..\UPGRADE\dbscript.inf")))
			{
				SetupUtils.SetupParams upgSetupParams = new SetupUtils.SetupParams(parms);
				upgSetupParams.scriptDir = System.IO.Path.Combine(parms.scriptDir, @"..\UPGRADE");
				upgSetupParams.logDir = System.IO.Path.Combine(parms.logDir, @"..\..\UPGRADE\LOG");
				UpgradeDatabase(upgSetupParams, initProgressCallback, progressCallback); 
			}
		}

		private void importDumpFile( SetupUtils.SetupParams parms, ProgressCallback progressCallback)
		{
			string dmpImportFile;

            // The standard dump is pvision.dmp from the script folder; otherwise the file the user
            // chose is imported.
            if (!parms.importAltDMPFile)
                {
                    dmpImportFile = Path.Combine(parms.scriptDir, "pvision.dmp");
                }
                else
                {
                    dmpImportFile = parms.alternateDMPFileName;
                }

			if ( progressCallback != null )
                progressCallback("Importing data...", false);

                if (parms.importAltDMPFile)
                {
                    // The alternate dump is imported with only FROMUSER=interfaceversion001, so
                    // rows, indexes, constraints and grants all come from the file. The standard
                    // dump loads rows only, and IGNORE=Y lets it load into tables the gps script
                    // has already created.
                    oracleTools.ImpEx(dmpImportFile, "FROMUSER=interfaceversion001", Path.Combine(parms.logDir, "import.log"));
                }
                else
                {
                    oracleTools.ImpEx(dmpImportFile, "FROMUSER=interfaceversion001 IGNORE=Y ROWS=Y INDEXES=N CONSTRAINTS=N GRANTS=N", Path.Combine(parms.logDir, "import.log"));
                }
		}

		private void createSetupLogEntry(SetupUtils.SetupParams parms, ProgressCallback progressCallback, string sourceDir)
		{
			if (progressCallback!=null) progressCallback("Logging setup...", false);			
			// Passes setup type 1 and an empty license key.
			logSetupInDatabase(parms, 1, sourceDir, "");
		}
		

		private void createViews(SetupUtils.SetupParams parms, ProgressCallback progressCallback)
		{
			if (progressCallback != null) progressCallback("Creating views...", false);

			// Like createStoredProcedures and createIndexes, this runs the script of that name
			// (crviews, crsp, index) from the script folder, each with its own log file.
			oracleTools.SqlPlus(Path.Combine(parms.scriptDir, "crviews"), "", 
				Path.Combine(parms.logDir, "crviews.log"));
		}

		private void createStoredProcedures(SetupUtils.SetupParams parms, ProgressCallback progressCallback)
		{
			if (progressCallback != null) progressCallback("Creating stored procedures...", false);

			oracleTools.SqlPlus(Path.Combine(parms.scriptDir, "crsp"), "", 
				Path.Combine(parms.logDir, "crsp.log"));
		}

		private void createIndexes(SetupUtils.SetupParams parms, ProgressCallback progressCallback)
		{
			if (progressCallback != null) progressCallback("Creating indexes...", false);
			 
			oracleTools.SqlPlus(Path.Combine(parms.scriptDir, "index"), "", 
				Path.Combine(parms.logDir, "index.log"));
		}



        /// <summary>
        /// On 64-bit Windows no files are checked and Success is returned at once. Otherwise
        /// version 7 throws, version 8 needs imp.exe and sqlplus.exe in &lt;home&gt;\bin, and every
        /// other version also needs exp.exe, plus rman.exe when configureBackup is set. If a tool
        /// is missing, OK in the dialog returns SkipRemainingActions and Cancel returns Failure.
        /// </summary>
        public ActionResult VerifyNeccessaryOracleToolsAreAvailable(SetupUtils.SetupParams parms)
        {
            string binDir = Path.Combine(parms.oracleHomePath, "bin");
            Utilities.DebugMsg("Checking Oracle tools in " + binDir);
            bool bIsOk = true;
            if (Utilities.Is64BitOperatingSystem())
            {
                Utilities.DebugMsg("Oracle tools - ok");
                return ActionResult.Success;
            }
            
            if (parms.oracleFullVersion == "7")
            {
                throw new NotSupportedException("Error: Unsupported Oracle version: " + parms.oracleFullVersion);
            }
            else if (parms.oracleFullVersion == "8")
            {
                if (!File.Exists(Path.Combine(binDir, "imp.exe")) ||
                    !File.Exists(Path.Combine(binDir, "sqlplus.exe")))
                {
                    bIsOk = false;
                }
            } else	// 9i, 10g
            {
                if (!File.Exists(Path.Combine(binDir, "imp.exe")) ||
                    !File.Exists(Path.Combine(binDir, "exp.exe")) ||
                    (parms.configureBackup && !File.Exists(Path.Combine(binDir, "rman.exe"))) ||
                    !File.Exists(Path.Combine(binDir, "sqlplus.exe")))
                {
                    bIsOk = false;
                }
            }

            if (!bIsOk)
            {
                if (MessageBox.Show("Warning: Neccessary Oracle utilities not found, unable to automatically perform selected database operation!\n\nDo you want to just install the scripts for manual execution later ('Cancel' aborts installation)?", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
                {
                    MessageBox.Show("Please check your Oracle installation and rerun this setup.\n\nNOTE: This setup will need the 32bit suite of the Oracle (client) software.");
                    return ActionResult.Failure;
                }
                return ActionResult.SkipRemainingActions;
            }
            Utilities.DebugMsg("Oracle tools - ok");
            return ActionResult.Success;
        }

		/// <summary>
		/// Reads the name, version date, version number, version name and ID from product.xml and
		/// hands them to logSetupInDatabaseEx. Products other than GPS_NOR, OHCS_NOR and SANDOK are
		/// always logged as type 16, whatever setupType was passed. Nothing is logged when the file
		/// is missing, and any error, such as a missing attribute, is shown in a dialog instead of
		/// being thrown.
		/// </summary>
		public void logSetupInDatabase(SetupUtils.SetupParams parms, int setupType, string sourceDir, string licenseKey)
		{
			XmlDataDocument productXml=new XmlDataDocument();
			if (File.Exists(parms.productXmlFile))
			{
				try
				{
					productXml.Load(parms.productXmlFile);	// read as template, then forget
					// Some of these could be put into the database as is, but for some reason the teltevo script chokes on things like NULL or '' 
					// (but dosen't choke on nonexistent columns, so i dont know what to think of that script...)
					string productName = productXml.SelectSingleNode("/Product/@Name").Value;
					string mediaTimeStamp = productXml.SelectSingleNode("/Product/Version/@Date").Value;
					string mediaVersion = productXml.SelectSingleNode("/Product/Version/@VersionNumber").Value;
					string versionName = productXml.SelectSingleNode("/Product/Version/@Name").Value;
					string productID = productXml.SelectSingleNode("/Product/@Id").Value;
					if (productID != "GPS_NOR" && productID != "OHCS_NOR" && productID != "SANDOK")
					{
						setupType=16;
					}
					
					logSetupInDatabaseEx(parms, setupType, mediaVersion, mediaTimeStamp, productName, versionName);
				}
				catch (Exception ex)
				{
					MessageBox.Show(string.Format("(logSetupInDatabase): Exception caught while processing product.xml:\n{0}\n\n{1}", ex.Message, ex.StackTrace));
				}
		}
	}


		public void logSetupInDatabaseEx(SetupUtils.SetupParams parms, int type, string media_ver, string media_ts, string productName, string versionName)		
		{
			// Dots in the timestamp become slashes, and the letters B, A, S and F are removed from
			// the version, so 4.6.11226B becomes 4.6.11226. Each string is quoted after its
			// apostrophes are doubled, and the procedure is called through exec; a null timestamp
			// or version throws on Replace.
			string logFile = Path.Combine(parms.logDir, "logsetup.log");
            
            // Strip 'bad' characters from string arguments... 
            media_ts = media_ts.Replace(".", "/");

            // Upgradeutviklerene skriver dessverre revisjonslitteratur i viseren som 'media_ver' her. Fordel med c# (ubrukte variabler plutselig i bruk)
            media_ver = media_ver.Replace("B","").Replace("A","").Replace("S","").Replace("F","");

            oracleTools.ExecSql(string.Format("exec sp_log_install({0},'{1}','{2}','{3}','{4}');", type, escapeSqlString(media_ver), escapeSqlString(media_ts), escapeSqlString(productName), escapeSqlString(versionName)), logFile);
		}

		/// <summary>
		/// Doubles each single quote so the value stays inside its SQL literal, e.g. it's becomes
		/// it''s; null stays null and string.Format turns it into an empty literal.
		/// </summary>
		private static string escapeSqlString(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}
				
		/// <summary>
		/// Defaults to ignoreException true and batch mode false.
		/// </summary>
		public ActionResult UpgradeDatabase (SetupUtils.SetupParams parms, InitProgressCallback initProgressCallback, ProgressCallback progressCallback)
		{
			return UpgradeDatabase(parms, initProgressCallback, progressCallback, true);
		}			
		
		public ActionResult UpgradeDatabase(SetupUtils.SetupParams parms, InitProgressCallback initProgressCallback, ProgressCallback progressCallback, bool ignoreException)
		{
			return UpgradeDatabase(parms, initProgressCallback, progressCallback, ignoreException, false);
		}

		/// <summary>
		/// Reads the variant in sys_info row 2 and maps it to a product ID: BHT to OHCS_NOR, ARMY
		/// and SANDOK to ARMY_NOR, FHV to OHCS_SWE, GPS to GPS_NOR, and anything else is returned
		/// upper-cased. Any failure, such as no connection or no row, gives an empty string, and
		/// lookupVariantFileName then keeps files in the script folder itself.
		/// </summary>
		private string readProductIDFromDatabase(SetupUtils.SetupParams parms)
		{
			try
            {
                using OracleConnection con = new OracleConnection(String.Format("Server={0};User ID={1};Password={2};Pooling=False;", parms.connectString,
                    parms.applicationUser, parms.applicationPassword));
                con.Open();

                string sqlQuery = "SELECT SI_VALUE FROM sys_info WHERE si_id=2";

                OracleCommand cmd = new OracleCommand(sqlQuery, con);
				string dbVariant = cmd.ExecuteOracleScalar().ToString().ToUpper();
				return (dbVariant == "BHT" ? "OHCS_NOR" : 
					   	dbVariant == "ARMY" ? "ARMY_NOR" : 
					   	dbVariant == "SANDOK" ? "ARMY_NOR" : 
					   	dbVariant == "FHV" ? "OHCS_SWE" : 
						dbVariant == "GPS" ? "GPS_NOR" : dbVariant);
			}
			catch (Exception) {}
			return "";
		}
		/// <summary>
		/// Defaults to ignoreException false and batch mode false.
		/// </summary>
		public ActionResult RunUninstallDBScripts(SetupUtils.SetupParams parms, InitProgressCallback initProgressCallback, ProgressCallback progressCallback)
		{
			return RunUninstallDBScripts(parms, initProgressCallback, progressCallback, false, false);
		}
		/// <summary>
		/// Follows the same flow as UpgradeDatabase but with uninstall.inf. A missing list returns
		/// Success, the check pass sizes the progress range, zero counted steps return Success, and
		/// a real pass that counts no steps gives Failure. It overwrites parms.scriptFileName, so
		/// later calls with this SetupParams look for uninstall.inf too.
		/// </summary>
		public ActionResult RunUninstallDBScripts(SetupUtils.SetupParams parms, InitProgressCallback initProgressCallback, ProgressCallback progressCallback, bool ignoreException, bool bRunningInBatchMode)
		{
			optionsDictionary.Clear();

			// Read the product ID that is currently in the database.
			string currentlyRunningProductID = readProductIDFromDatabase(parms);
			
			try
			{
				readProductFile(parms,true);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
				return ActionResult.Failure;
			}

			// read upgrade / service pack file 
			parms.scriptFileName="uninstall.inf";
			// GetFullPathOfScriptFile builds its path from the scriptFileName set just before.
			string uninstallInf=parms.GetFullPathOfScriptFile();
			Utilities.DebugMsg("uninstallInf: " + uninstallInf);

			if (!File.Exists(uninstallInf)) return ActionResult.Success;
			
			Directory.SetCurrentDirectory(parms.scriptDir);		// since relative paths in scripts are not parsed

			string connectedAsUser;
            if (oracleTools.CheckOracleDbConnectStatus(ref parms, ignoreException, bRunningInBatchMode, out connectedAsUser) != Tools.ConnectStatus.Connected)
			{
				Utilities.DebugMsg("Unable to connect to database: '" + parms.connectString + "', user name: '" + connectedAsUser+ "'");
				return ActionResult.Failure;
			}

			// The check pass also makes sure the tools the uninstall list needs are on PATH.
			_numStepsInUpgradeScript=runDatabaseScripts(parms, progressCallback, true,"", currentlyRunningProductID);

			if (initProgressCallback != null)
			{
				initProgressCallback("Uninstall", "Uninstalling product...", 1, _numStepsInUpgradeScript);
			}

			if (_numStepsInUpgradeScript<=0) return ActionResult.Success;
			
			oracleTools.VariableDictionary.Clear();
			oracleTools.DatabaseConnectionString = parms.connectString;
			oracleTools.UserName = parms.applicationUser;
			oracleTools.Password = parms.applicationPassword;
			oracleTools.OracleHomeDir = parms.oracleHomePath;
            oracleTools.SysPassword = parms.sysPassword;
            
			// Path.Combine with an empty second part returns logDir unchanged; the folder is then
			// created if it is missing.
			parms.logDir = Path.Combine(parms.logDir, "");
			Directory.CreateDirectory(parms.logDir);

			if (runDatabaseScripts(parms, progressCallback, false, "", currentlyRunningProductID)<=0)
			{
				return ActionResult.Failure;
			} 

			return ActionResult.Success;
		
		}

		
		/// <summary>
		/// Clears the OPTIONS flags, reads the product ID held in the database, and reloads
		/// product.xml without touching productID. It then requires the list file to exist and the
		/// database to accept a connection. The check pass counts steps, adds one each when
		/// RecryptPasswords.exe and backup.rcv are present, and fills optionsDictionary, which is
		/// why the option tests come after it. Zero steps return Success with no changes made.
		/// </summary>
		public ActionResult UpgradeDatabase(SetupUtils.SetupParams parms, InitProgressCallback initProgressCallback, ProgressCallback progressCallback, bool ignoreException, bool bRunningInBatchMode)
		{
			optionsDictionary.Clear();

			// Read the product ID that is currently in the database.
			string currentlyRunningProductID = readProductIDFromDatabase(parms);
			
			try
			{
				readProductFile(parms, true);
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
				return ActionResult.Failure;
			}

			// read upgrade / service pack file 
			string upgradeDbscriptPath=parms.GetFullPathOfScriptFile();
			Utilities.DebugMsg("Script file: " + upgradeDbscriptPath);
			if (!File.Exists(upgradeDbscriptPath))
			{
				// A missing list file throws rather than returning Failure.
				throw new Exception("File not found: " + upgradeDbscriptPath);
			}

			Directory.SetCurrentDirectory(parms.scriptDir);		// since relative paths in scripts are not parsed

			string connectedAsUser;
            if (oracleTools.CheckOracleDbConnectStatus(ref parms, ignoreException, bRunningInBatchMode, out connectedAsUser) != Tools.ConnectStatus.Connected)
			{
				Utilities.DebugMsg("Unable to connect to database: '" + parms.connectString + "', user name: '" + connectedAsUser+ "'");
				return ActionResult.Failure;
			}

			_numStepsInUpgradeScript=runDatabaseScripts(parms, progressCallback, true,"", currentlyRunningProductID);
            if (File.Exists(Path.Combine(parms.scriptDir, "RecryptPasswords.exe")))
                _numStepsInUpgradeScript++;
			if (File.Exists(Path.Combine(parms.scriptDir, "backup.rcv")))
			{	// Backup
                _numStepsInUpgradeScript++;
			}


			if (initProgressCallback != null)
			{
				initProgressCallback("UpgradeDatabase", "Upgrading database...", 1, _numStepsInUpgradeScript);
			}

			if (_numStepsInUpgradeScript<=0) return ActionResult.Success;

			

			// RecryptPasswords.exe runs with the connect string as its only argument, before any
			// script runs.
			if (!optionsDictionary.ContainsKey("DONT_RECRYPT_PASSWORDS"))
			{
                string recryptpwds = Path.Combine(parms.scriptDir, "RecryptPasswords.exe");
                if (File.Exists(recryptpwds))
                {
                    if ( progressCallback != null )
                        progressCallback("Encrypting passwords and license keys...", false);

                    // string argument now directly connectString as at oracleTools.DatabaseConnectionString
                    oracleTools.RunExe(recryptpwds, parms.connectString);
                }
			}

			// Script variables from an earlier run, such as PROMPT answers, are cleared. Because
			// parms is passed by ref to the connection check, the credentials are copied from it
			// again afterwards.
			oracleTools.VariableDictionary.Clear();
			oracleTools.DatabaseConnectionString = parms.connectString;
			oracleTools.UserName = parms.applicationUser;
			oracleTools.Password = parms.applicationPassword;
			oracleTools.OracleHomeDir = parms.oracleHomePath;
            oracleTools.SysPassword = parms.sysPassword;
            
			parms.logDir = Path.Combine(parms.logDir, "");
			Directory.CreateDirectory(parms.logDir);

			// Not run if hospital configuration mode specifies DONOTRUN ('data conversion')
			if (!optionsDictionary.ContainsKey("DONT_SET_STANDARD_DB_CONFIG"))
			{
				// Standard configuration applies only to products other than GPS_NOR, OHCS_NOR and
				// SANDOK.
				if (parms.productID != "GPS_NOR" && parms.productID != "OHCS_NOR" && parms.productID != "SANDOK")
				{
					setStandardDatabaseConfig(parms);
				}
			}

			///////////////////
			//   Running DB scripts
			int ticks = runDatabaseScripts(parms, progressCallback, false, "", currentlyRunningProductID);            
             
			if (!optionsDictionary.ContainsKey("DONT_LOG_SETUP"))
			{
				// Setup type 2 is logged only when scripts ran and productID is set;
				// logSetupInDatabase may still change it to 16.
				if (ticks>0 && !string.IsNullOrEmpty(parms.productID))
				{
					int setupType=2;						
					// The parent of the script folder is passed as the source directory.
					logSetupInDatabase(parms, setupType, Path.Combine(parms.scriptDir, ".."), "");
				}
			}
			
			if (!optionsDictionary.ContainsKey("DONT_RUN_BACKUP"))
			{	
				if (File.Exists(Path.Combine(parms.scriptDir, "backup.rcv")))
				{	// Backup
					if (progressCallback != null) progressCallback("Configuring and running backup...", false);
					
					oracleTools.RMan(Path.Combine(parms.scriptDir, "backup.rcv"), "", Path.Combine(parms.logDir, "backup.log"));
				}
			}

			// Logging and backup run before this check, so a run that counted no steps still backs
			// up before returning Failure.
			if (ticks<=0) return ActionResult.Failure;
			return ActionResult.Success;
		}

		/// <summary>
		/// Runs all database scripts specified in the SetupParams instance.
		/// </summary>
		/// <param name="parms"></param>
		/// <param name="progressCallback"></param>
		/// <param name="databaseVariant"></param>
		/// <returns></returns>
		private bool runDatabaseScripts(SetupUtils.SetupParams parms, ProgressCallback progressCallback, string databaseVariant)
		{
			// Runs the counting overload in run mode with no log subfolder, and reports success
			// when it returns more than zero steps.
			int ticks = runDatabaseScripts(parms, progressCallback, false, "", databaseVariant);
			if (ticks<=0)
				return false;
			return true;
		}

		/// <summary>
		/// Runs all database scripts specified in the SetupParams instance.
		/// </summary>
		/// <param name="parms"></param>
		/// <param name="progressCallback"></param>
		/// <param name="bCheckOnly">Checks if all exes specified exist in the system PATH. Throws exception, if one or more missing</param>
		/// <param name="logSubDir"></param>
		/// <param name="databaseVariant"></param>
		/// <returns></returns>
		private int runDatabaseScripts(SetupUtils.SetupParams parms, ProgressCallback progressCallback, bool bCheckOnly, string logSubDir, string databaseVariant)
		{
			
			// Reads a list file line by line. Blank lines and lines starting with # are skipped;
			// every other line is split on ';' into caption, command and arguments, so a line
			// without a ';' throws. In check mode nothing is executed: OPTIONS flags are stored
			// and the executable each command needs is looked up on PATH. In run mode the commands
			// execute and their captions go to the callbacks, and LINKSCRIPT lines recurse into
			// the list in a subfolder.
			string searchSpec;
			string missingFile="";
			bool skipStepCounting ;
			// Starts at 1 and the method returns ticks - 1, so each counted line adds one. A list
			// with three SQLPLUS lines and one LINKSCRIPT whose nested list has two lines ends
			// with ticks 6 and returns 5; an empty list returns 0.
			int ticks = 1;

			// LOOP TWICE!
			// ONCE IN CHECKMODE BEFORE ANY MODIFICATION TAKES PLACE
			
			
			try
			{
				if (!bCheckOnly)
				{
					// Only the run pass changes logDir; nested lists append their subfolder name,
					// so the logs of a linked list go to <logDir>\<subfolder>.
					parms.logDir = Path.Combine(parms.logDir, logSubDir);

					// Create log directory
					Directory.CreateDirectory(parms.logDir);
				}
	
				// Relative paths in the list and in the scripts resolve against this folder;
				// lookupVariantFileName may later move the current directory into a variant
				// subfolder.
				Directory.SetCurrentDirectory(parms.scriptDir);

				string strUpgradeScriptToLoad=parms.GetFullPathOfScriptFile();
								
				using StreamReader sr = new StreamReader(strUpgradeScriptToLoad);
				
				Utilities.DebugMsg(strUpgradeScriptToLoad);
				while (!sr.EndOfStream)
				{
					string[] scriptSpec;
					string pending;

					pending = sr.ReadLine().Trim();

					if (pending.Length == 0) continue;
					// Only a # in the first column after trimming marks a comment.
					if (pending.Substring(0,1) == "#") continue;
					
					scriptSpec=pending.Split(';');
					
					string progresscaption = scriptSpec[0].Trim();
					// An empty caption does not raise StatusTextChanged, but progressCallback
					// still receives it.
					if (progresscaption!="" && StatusTextChanged != null && !bCheckOnly)
					{
						StatusTextChanged(progresscaption);
					}

					if (progressCallback != null && !bCheckOnly)
					{
						progressCallback(progresscaption, false);
					}
					
					// Commands are matched in upper case, so sqlplus and SQLPLUS are the same
					// command.
					string command=scriptSpec[1].Trim().ToUpper();

					skipStepCounting=false;
					
					Utilities.DebugMsg(string.Format("   {0}: {1}, {2}, {3} (bCheckOnly: {4})", command, scriptSpec.Length<3 ? "''" : scriptSpec[2], scriptSpec.Length<4 ? "''" : scriptSpec[3], scriptSpec.Length<5 ? "''" : scriptSpec[4],bCheckOnly));

					switch (command)
					{
							// SQLLDR
						case "SQLLDR":
							if (!bCheckOnly)
							{
								
								// The .ctl extension is stripped here and added back by
								// lookupVariantFileName, which also picks a variant subfolder. The
								// bad, discard and log files keep the name as written in the list
								// and go to the log folder.
								searchSpec = scriptSpec[2].Trim().Replace(".ctl","");
                                string fileSpecDir = parms.scriptDir;
                                Utilities.DebugMsg(String.Format("CTLfile: {0}\nProductID: {1}\nScriptDir: {2}", searchSpec, parms.productID, fileSpecDir));
                                
                                lookupVariantFileName(ref fileSpecDir, ref searchSpec, ".ctl", databaseVariant);

								string badFile = scriptSpec[2].Trim()+".bad";
								string dscFile = scriptSpec[2].Trim()+".dsc";
								string logFile = Path.Combine(parms.logDir, scriptSpec[2].Trim()+".log");

								oracleTools.SqlLdr(Path.Combine(fileSpecDir, searchSpec), Path.Combine(parms.logDir, badFile), Path.Combine(parms.logDir, dscFile), logFile);

							}else
							{
								// In check mode each tool-based command only names the executable
								// that must be found on PATH.
								missingFile = "SQLLDR.EXE";
							}
							break;
						case "SQLPLUS":
							if (!bCheckOnly)
							{								
								searchSpec = scriptSpec[2].Trim();
                                string fileSpecDir = parms.scriptDir;

                                // With variant OHCS_NOR, tables resolves to
                                // <scriptDir>\OHCS_NOR\tables.sql when that file exists and to
                                // <scriptDir>\tables.sql otherwise; the log file becomes
                                // tables.sql.log.
                                lookupVariantFileName(ref fileSpecDir, ref searchSpec, ".sql", databaseVariant);
								
								string logFile = Path.Combine(parms.logDir, searchSpec +".log");
								
								// The FAIL_ON_ERROR option collected in the check pass is passed
								// on to SqlPlusEx.
								oracleTools.SqlPlusEx(false, Path.Combine(fileSpecDir, searchSpec), "", logFile, optionsDictionary.ContainsKey("FAIL_ON_ERROR"));
								
							}else
							{
								missingFile = "SQLPLUS.EXE";
							}
							break;

						case "RMAN":
                            // For Oracle 8, RMAN lines do nothing, but they are still counted as a
                            // step.
                            if (parms.GetOracleVersion(1) == "8")
                                break;
							if (!bCheckOnly)
							{
								searchSpec = scriptSpec[2].Trim();
								string fileSpecDir = parms.scriptDir;
											
								lookupVariantFileName(ref fileSpecDir, ref searchSpec, ".rcv", databaseVariant);

								string logFile = Path.Combine(parms.logDir, searchSpec+".log");							
								
								oracleTools.RMan(Path.Combine(fileSpecDir, searchSpec), "", logFile);
								
							}else
							{					
								missingFile = "RMAN.EXE";						
							}

							break;
					
						case "EXPORT":
							if (!bCheckOnly)
							{
									string userStr = scriptSpec[2].Trim();
									string dmpFile = scriptSpec[3].Trim();
									// The owner, table and WHERE fields are optional; missing or
									// blank fields become null.
									string ownerStr = scriptSpec.Length >= 5 && !String.IsNullOrEmpty( scriptSpec[4].Trim() ) ? scriptSpec[4].Trim() : null;
									string fromTable = scriptSpec.Length >= 6 && !String.IsNullOrEmpty( scriptSpec[5].Trim() ) ? scriptSpec[5].Trim() : null;
                                    string whereClause = scriptSpec.Length >= 7 && !String.IsNullOrEmpty(scriptSpec[6].Trim()) ? scriptSpec[6].Trim() : null;
                                    
									string fileSpecDir = parms.scriptDir;

									lookupVariantFileName(ref fileSpecDir, ref dmpFile, ".dmp", databaseVariant);

									// Log names combine the dump file and the user: data.dmp with
									// user APP gives data.dmp_APP.export.log.
									string logFile = Path.Combine(parms.logDir, dmpFile+"_"+userStr+".export.log");							
							
									oracleTools.ExpEx(userStr, Path.Combine(fileSpecDir, dmpFile), logFile,
											ownerStr, fromTable, whereClause);
							}else
							{					
								missingFile = "EXP.EXE";						
							}

							break;
						case "PROMPT":
							// Asks the user for a value and stores it as a script variable
							if (bCheckOnly)
							{
								break;
							}
							// PROMPT fields are the message and the variable name; an OK answer is
							// stored in oracleTools.VariableDictionary, and Cancel stores nothing.
							string promptMessage = scriptSpec[2].Trim();
							string varName = scriptSpec[3].Trim();
							string dialogTitle =  "";

							using (VALVIVEX.Teltevo.VALVIVEXVision.TextPromptBox txtPromptBox = new VALVIVEX.Teltevo.VALVIVEXVision.TextPromptBox(promptMessage, dialogTitle))
							{
								if (txtPromptBox.ShowDialog()==DialogResult.OK)
								{
									oracleTools.VariableDictionary.Add(varName, txtPromptBox.Value);
								}
							}
							
							
							break;
						case "LAUNCH":
							if (bCheckOnly)
							{
								break;
							}
							// scriptSpec 2-3 are to-be-run command / params
							Tools oraTools = new Tools(null);
							// LAUNCH uses a new Tools without the session and passes fields 2 and
							// 3 untrimmed as program and arguments; it runs only in run mode.
							oraTools.RunExe(scriptSpec[2], scriptSpec[3]);
							break;
						case "OPTIONS":
							// Is used to set options and flags for the module
							if (!bCheckOnly)
							{
								break;
							}

							// OPTIONS are read only in check mode: the field is split on commas,
							// trimmed and stored, so DONT_LOG_SETUP, FAIL_ON_ERROR gives two keys.
							// A name listed twice within one check pass makes Add throw.
							string[] options = scriptSpec[2].Trim().Split(new char[1]{','});
							foreach(string s in options)
							{
								optionsDictionary.Add(s.Trim(),"true");
							}
							
							break;
						case "IMPORT":
							if (!bCheckOnly)
							{
								string userStr = scriptSpec[2].Trim();
								string dmpFile = scriptSpec[3].Trim();

                                string fileSpecDir = parms.scriptDir;

								lookupVariantFileName(ref fileSpecDir, ref dmpFile, ".dmp", databaseVariant);

								string logFile = Path.Combine(parms.logDir, dmpFile+"_"+userStr+".import.log");							
							
								// Imports the dump for the given user, with a log name such as
								// data.dmp_APP.import.log.
								oracleTools.Imp(Path.Combine( fileSpecDir, dmpFile), userStr, logFile);

							}else
							{					
								missingFile = "IMP.EXE";						
							}
							break;
						case "LINKSCRIPT":
						{		
							// Checks for a version number to be within the current upgrade version and the upwards version used for the script
							skipStepCounting=true;
							
							// we just want the script files					
							// input from script: version which is upgraded. the version the downloadable script results in (script file name since all is contained in it)
							string currentVersionLabel=scriptSpec[2].Trim();
							// Fields 2 and 3 are the lowest version the linked list applies to and
							// the version it leads to; field 4 is its subfolder.
							string upgradeVersionLabel= scriptSpec[3].Trim();
							string upgradeFromVersionLabel=parms.upgradingFromVersion;

							// calculate nummerical values					
							double currentVersionValue;
							double upgradeVersionValue;
							double upgradeFromVersionValue=0;

                            currentVersionValue=Utilities.CalcVersionValue(currentVersionLabel);
							upgradeVersionValue=Utilities.CalcVersionValue(upgradeVersionLabel);
				
							if (!string.IsNullOrEmpty(upgradeFromVersionLabel))
							{
								upgradeFromVersionValue=Utilities.CalcVersionValue(upgradeFromVersionLabel);
							}
					
							// The nested script is only run when the version being upgraded from
							// lies within the range covered by the linked script.
							
							//upgradeFromVersionValue==0 			: User chose 'New install'
							//!parms.runFullUpgrade					: User chose 'Clean up database'
							if (!string.IsNullOrEmpty(upgradeFromVersionLabel) && !parms.runFullUpgrade)
							{
								// Outside a full upgrade, a linked list runs only when the
								// from-version lies in the range from the current version
								// (inclusive) up to the upgrade version (exclusive). Skipped links
								// leave through continue, so they add no step and trigger no
								// executable check.
								if (upgradeFromVersionValue<currentVersionValue)
								{								
									continue;
								}
								if (upgradeFromVersionValue>=upgradeVersionValue)
								{
									continue;
								}
							}

							// Instantiate a new object representing the nested packages, and construct with file path
							SetupUtils.SetupParams nestedScriptToLoad = new SetupUtils.SetupParams(parms);
							// The nested list has the same scriptFileName but lives in the
							// subfolder; its steps are added to this count.
							nestedScriptToLoad.scriptDir =Path.Combine(parms.scriptDir, scriptSpec[4].Trim());

							ticks+=runDatabaseScripts(nestedScriptToLoad, progressCallback, bCheckOnly, scriptSpec[4].Trim(), databaseVariant);
							
						} break;
						default:
							// Any unknown command throws, so a misspelt command stops the check
							// pass before anything runs.
							throw new Exception( String.Format("{0} not implemented!", command) );
					}

					// The named executable is looked up only in check mode, and one that is not
					// found throws.
					if (bCheckOnly && missingFile != "" && missingFile != null && !skipStepCounting)
					{
						if (!doesFileExistInPath(missingFile)) 
							throw new Exception(string.Format("{0} is inaccessible or nonexistant in the system path!", missingFile));
					}
					
					if (!skipStepCounting)
					{
						ticks++;
					}
				}
				sr.Close();
			} 
			catch (Exception)
			{
				throw;
			}
			return ticks-1;
		}

		/// <summary>
		/// Looks for the file in each PATH entry. An empty entry, such as one after a trailing ';',
		/// makes Path.Combine return the bare name, which File.Exists resolves against the current
		/// directory.
		/// </summary>
		private bool doesFileExistInPath(string exeFile)
		{
			string[] paths = Environment.GetEnvironmentVariable("PATH").Split(new char[]{';'});
			foreach (string path in paths)
			{
				if (File.Exists(Path.Combine(path, exeFile))) return true;
			}
			return false;
		}

		/// <summary>
		/// Perform standard database configuration.
		/// </summary>
		/// <param name="parms"></param>
		private void setStandardDatabaseConfig(SetupUtils.SetupParams parms)
		{
			// Grants the privileges again, then, for products other than SANDOK, installs a logon
			// trigger that sets _optimizer_ignore_hints to TRUE in every session the application
			// user opens.
			grantDbPrivilegesToInterfaceUser(parms, "grant_rights.log");

			// Create logon trigger
			if (parms.productID != "SANDOK")
			{
				oracleTools.ExecSqlEx(true, string.Format("CREATE OR REPLACE TRIGGER logon_trigger\n AFTER LOGON ON {0}.schema\nBEGIN\n   EXECUTE IMMEDIATE 'alter session set \"_optimizer_ignore_hints\"=TRUE';\nEND;\n/\n", parms.applicationUser), Path.Combine(parms.logDir, "createlogontrigger.log"), false);
			}
		}

		/// <summary>
		/// Adds ext when fileName has no dot, then prefers
		/// &lt;scriptDir&gt;\&lt;productID&gt;\fileName if that file exists, with SANDOK falling
		/// back to an ARMY_NOR subfolder. scriptDir is updated through ref and also made the
		/// current directory, so relative paths inside the script resolve in the chosen folder.
		/// With SANDOK and only ARMY_NOR\load.ctl present, the ARMY_NOR folder is used.
		/// </summary>
		private void lookupVariantFileName(ref string scriptDir, ref string fileName, string ext, string upgradeProductID)
		{
			string fileSpecDirOrig = scriptDir;

			// A name that already contains a dot is kept as it is, so data.v2 with ext .sql is not
			// changed.
			if (fileName.IndexOf(".")<0 && ext != "" && fileName.IndexOf(ext)<0)
				fileName = fileName + ext;

			if (File.Exists(fileSpecDirOrig + "\\" + upgradeProductID + "\\" + fileName))
				          scriptDir = (fileSpecDirOrig + "\\" + upgradeProductID);
			else
			{
                if (upgradeProductID == "SANDOK")
                {
                    if (File.Exists(fileSpecDirOrig + "\\ARMY_NOR\\" + fileName))
                        scriptDir = (fileSpecDirOrig + "\\ARMY_NOR");
                }
			}
			Directory.SetCurrentDirectory(scriptDir);
		}
	}
}
