/*
 * Maps one row of the GLOBALINCIDENT table to an object that can be edited and saved back. The
 * guid constructor loads the row, the property setters change a field and raise the public
 * modified flag only when the stored value really changes, and Update writes every column back
 * through parameters and then clears that flag. Create inserts a new row with default flags and
 * returns its new guid, which a caller can pass to the guid constructor to load it. The two list
 * methods first select matching guids and then build each object through that constructor, so a
 * list costs one query per row on top of the first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using FirebirdSql.Data.FirebirdClient;

namespace Voyager_Content_Manager
{
	public class GlobalIncident
	{
		/// <summary>
		/// Set to true by any setter, Enable or Disable call that changes a stored value, and set
		/// back to false only by Update; nothing in this class reads it.
		/// </summary>
		public bool		modified;

		private string m_IncidentGuid;
		private string m_Incident_Type;
		private string m_Description;
		private string m_Details;
		private string m_File_Rep;
		private string m_File_DocA;
		private string m_File_DocE;
		/// <summary>
		/// The Can flags have no public property: they are only filled by the guid constructor and
		/// written back unchanged by Update, as single 'Y' or 'N' characters.
		/// </summary>
		private char	m_CanAdd;
		private char	m_CanRoadMap;
		private char	m_CanFilterEntity;
		private char	m_CanSortEntity;
		private char	m_CanFilterHistory;
		private char	m_CanFilterFuture;
		private char	m_FeeType;
		private string	m_EdSect;
		private char	m_Visible;
		/// <summary>
		/// Kept as text and passed to Update unchanged; no property exposes it.
		/// </summary>
		private string	m_TypeFilterGuid;
	
		public string	incidentGuid
		{
			get{return m_IncidentGuid;}
		}
		public string	incident_Type
		{
			get{return m_Incident_Type;}
			set
			{
				// String.Equals compares ordinally and is case-sensitive, so changing only the
				// case counts as a change and sets modified, while assigning the same text leaves
				// the flag as it was.
				if(!m_Incident_Type.Equals(value))
				{
					modified = true;
					m_Incident_Type = value;
				}
			}
		}
		public string	description
		{
			get{return m_Description;}
			set
			{
				if(!m_Description.Equals(value)) 
				{
					modified = true;
					m_Description = value;
				}
			}
		}
		public string	details
		{
			get{return m_Details;}
			set
			{
				if(!m_Details.Equals(value)) 
				{
					modified = true;
					m_Details = value;
				}
			}
		}
		public string	file_Rep
		{
			get{return m_File_Rep;}
			set
			{
				if(!m_File_Rep.Equals(value)) 
				{
					modified = true;
					m_File_Rep = value;
				}
			}
		}
		public string	file_DocA
		{
			get{return m_File_DocA;}
			set
			{
				if(!m_File_DocA.Equals(value)) 
				{
					modified = true;
					m_File_DocA = value;
				}
			}
		}
		public string	file_DocE
		{
			get{return m_File_DocE;}
			set
			{
				if(!m_File_DocE.Equals(value)) 
				{
					modified = true;
					m_File_DocE = value;
				}
			}
		}
		public string	EdSect
		{
			get{return m_EdSect;}
			set
			{
				if(!m_EdSect.Equals(value)) 
				{
					modified = true;
					m_EdSect = value;
				}
			}
		}
		public bool		Enabled
		{
			get
			{
				// Only 'Y' reads as true; 'N' and any other character read as false.
				if(m_Visible=='Y')
					return true;
				else
					return false;
			}
			set
			{
				// The setter only moves between 'Y' and 'N', so a visible flag loaded with any
				// other character is changed by neither true nor false, and modified stays false.
				if(value==true)
				{
					if(m_Visible=='N')
					{
						modified = true;
						m_Visible='Y';
					}
				}
				else
				{
					if(m_Visible=='Y')
					{
						modified = true;
						m_Visible='N';
					}
				}
			}
		}
		public bool		FeeType
		{
			get
			{
				// Same rule as Enabled, but the constructors only ever store 'Y' or 'N' here, so
				// the setter can always flip it.
				if(m_FeeType=='Y')
					return true;
				else
					return false;
			}
			set
			{
				if(value==true)
				{
					if(m_FeeType=='N')
					{
						modified = true;
						m_FeeType='Y';
					}
				}
				else
				{
					if(m_FeeType=='Y')
					{
						modified = true;
						m_FeeType='N';
					}
				}
			}
		}

		/// <summary>
		/// The defaults leave no field null, which the setters need because they call Equals on the
		/// current field value.
		/// </summary>
		public GlobalIncident()
		{
			m_IncidentGuid = string.Empty;
			m_Incident_Type = string.Empty;
			m_Description = string.Empty;
			m_Details = string.Empty;
			m_File_Rep = string.Empty;
			m_File_DocA = string.Empty;
			m_File_DocE = string.Empty;
			m_CanAdd = 'N';
			m_CanRoadMap = 'N';
			m_CanFilterEntity = 'N';
			m_CanSortEntity = 'N';
			m_CanFilterHistory = 'N';
			m_CanFilterFuture = 'N';
			m_EdSect= string.Empty;
			m_Visible = 'N';
			// "0" is the type filter value that the list queries accept through TYPEFILTERGUID=0.
			m_TypeFilterGuid = "0";
			m_FeeType = 'N';

		}
		public GlobalIncident(String tIncidentGuid) : this()
		{
			// Single quotes are doubled because the guid is pasted straight into the SQL text; a
			// null guid becomes an empty string and so matches no row, which leaves the empty
			// constructor's values.
			string safeIncidentGuid = (tIncidentGuid ?? string.Empty).Replace("'", "''");
			DataSet dsQuery = MWDatabaseConnection.getSQLResult(
				"SELECT * FROM GLOBALINCIDENT WHERE INCIDENTGUID='"+safeIncidentGuid+"'");

			// Only the first returned row is read; any further rows with the same guid are
			// ignored.
			if(dsQuery.Tables[0].Rows.Count > 0)
			{
				m_IncidentGuid		= dsQuery.Tables[0].Rows[0]["incidentGuid"].ToString();
				m_Incident_Type		= dsQuery.Tables[0].Rows[0]["incident_Type"].ToString();
				m_Description		= dsQuery.Tables[0].Rows[0]["description"].ToString();
				m_Details			= dsQuery.Tables[0].Rows[0]["details"].ToString();
				m_File_Rep			= dsQuery.Tables[0].Rows[0]["file_Rep"].ToString();
				m_File_DocA			= dsQuery.Tables[0].Rows[0]["file_DocA"].ToString();
				m_File_DocE			= dsQuery.Tables[0].Rows[0]["file_DocE"].ToString();
				// Convert.ToChar(string) throws unless the text is exactly one character, and a
				// NULL column becomes an empty string through ToString, so these columns must hold
				// one character each or loading fails.
				m_CanAdd			= Convert.ToChar(dsQuery.Tables[0].Rows[0]["canAdd"].ToString());
				m_CanRoadMap		= Convert.ToChar(dsQuery.Tables[0].Rows[0]["canRoadMap"].ToString());
				m_CanFilterEntity	= Convert.ToChar(dsQuery.Tables[0].Rows[0]["canFilterEntity"].ToString());
				m_CanSortEntity		= Convert.ToChar(dsQuery.Tables[0].Rows[0]["canSortEntity"].ToString());
				m_CanFilterHistory	= Convert.ToChar(dsQuery.Tables[0].Rows[0]["canFilterHistory"].ToString());
				m_CanFilterFuture	= Convert.ToChar(dsQuery.Tables[0].Rows[0]["canFilterFuture"].ToString());
				m_Visible			= Convert.ToChar(dsQuery.Tables[0].Rows[0]["visible"].ToString());
				m_EdSect			= dsQuery.Tables[0].Rows[0]["edSect"].ToString();
				m_TypeFilterGuid	= dsQuery.Tables[0].Rows[0]["typeFilterGuid"].ToString();
				// Unlike the other flags, the fee type is normalised: only the exact text "Y"
				// gives 'Y', and empty, NULL or any other text gives 'N', so this column never
				// makes loading throw.
				if(dsQuery.Tables[0].Rows[0]["Feetype"].ToString().Equals("Y"))
				{
					m_FeeType = 'Y';
				}
				else
				{
					m_FeeType = 'N';
				}
			}
		}
		/// <summary>
		/// Writes every field, changed or not, to the row whose INCIDENTGUID equals this object's
		/// guid; modified is not checked first, and the guid column itself is never rewritten.
		/// </summary>
		public virtual void Update()
		{
			FbParameter[] parameters = new FbParameter[17];
			parameters[0]	= new FbParameter("@incident_Type", m_Incident_Type);
			parameters[1]	= new FbParameter("@description", m_Description);
			parameters[2]	= new FbParameter("@details", m_Details);
			parameters[3]	= new FbParameter("@file_Rep", m_File_Rep);
			parameters[4]	= new FbParameter("@file_DocA", m_File_DocA);
			parameters[5]	= new FbParameter("@file_DocE", m_File_DocE);
			parameters[6]	= new FbParameter("@canAdd", m_CanAdd);
			parameters[7]	= new FbParameter("@canRoadMap", m_CanRoadMap);
			parameters[8]	= new FbParameter("@canFilterEntity", m_CanFilterEntity);
			parameters[9]	= new FbParameter("@canSortEntity", m_CanSortEntity);
			parameters[10]	= new FbParameter("@canFilterHistory", m_CanFilterHistory);
			parameters[11]	= new FbParameter("@canFilterFuture", m_CanFilterFuture);
			parameters[12]	= new FbParameter("@edSect", m_EdSect);
			parameters[13]	= new FbParameter("@visible", m_Visible);
			parameters[14]	= new FbParameter("@typeFilterGuid", m_TypeFilterGuid);
			parameters[15]	= new FbParameter("@feetype", m_FeeType);
			parameters[16]	= new FbParameter("@incidentGuid", m_IncidentGuid);

			string queryString = @"
                        UPDATE GLOBALINCIDENT
                            SET
                                incident_Type=@incident_Type,
                                description=@description,
                                details=@details,
                                file_Rep=@file_Rep,
                                file_DocA=@file_DocA,
                                file_DocE=@file_DocE,
                                canAdd=@canAdd,
                                canRoadMap=@canRoadMap,
                                canFilterEntity=@canFilterEntity,
                                canSortEntity=@canSortEntity,
                                canFilterHistory=@canFilterHistory,
                                canFilterFuture=@canFilterFuture,
                                edSect=@edSect,
                                visible=@visible,
                                feeType=@feetype,
                                typeFilterGuid=@typeFilterGuid
                            WHERE
                                incidentGuid=@incidentGuid
                        ";

			MWDatabaseConnection.executeSQL(queryString, parameters);
			
			// Cleared only after executeSQL returns, so if the statement throws, the object still
			// reports itself as modified.
			modified = false;
		}

		/// <summary>
		/// Stores a new hidden type of this system (TYPEFILTERGUID its SGUID) and returns its guid.
		/// </summary>
		public static string Create(string incident_Type, string description, string details, string file_Doc, string edSect)
		{
			// Format "B" gives the 32 hex digits in hyphen-separated groups wrapped in braces, and
			// ToUpper makes the hex letters upper case.
			string incidentGuid = Guid.NewGuid().ToString("B").ToUpper();
			FbParameter[] parameters = new FbParameter[6];
			parameters[0]	= new FbParameter("@incidentGuid", incidentGuid);
			parameters[1]	= new FbParameter("@incident_Type", incident_Type);
			parameters[2]	= new FbParameter("@description", description);
			parameters[3]	= new FbParameter("@details", details);
			parameters[4]	= new FbParameter("@file_Doc", file_Doc);
			parameters[5]	= new FbParameter("@edSect", edSect);
			// file_Doc fills both file_DocA and file_DocE, file_Rep starts empty, every flag
			// including visible and feeType starts at 'N', and the scalar subquery on
			// SETTINGSSYSTEM must yield a single SGUID for the insert to succeed.
			MWDatabaseConnection.executeSQL(@"
                        INSERT INTO GLOBALINCIDENT (incidentGuid, incident_Type, description, details,
                                file_Rep, file_DocA, file_DocE, canAdd, canRoadMap, canFilterEntity, canSortEntity,
                                canFilterHistory, canFilterFuture, feeType, edSect, visible, typeFilterGuid)
                            VALUES (@incidentGuid, @incident_Type, @description, @details,
                                '', @file_Doc, @file_Doc, 'N', 'N', 'N', 'N',
                                'N', 'N', 'N', @edSect, 'N', (SELECT SGUID FROM SETTINGSSYSTEM))
                        ", parameters);
			// The new row is not loaded here; pass this guid to the guid constructor to get an
			// editable object.
			return incidentGuid;
		}

		/// <summary>
		/// Goes through the Enabled setter, so modified is raised only when visible really moves
		/// from 'N' to 'Y'.
		/// </summary>
		public void Enable()
		{
			Enabled=true;
		}

		/// <summary>
		/// Goes through the Enabled setter, so modified is raised only when visible really moves
		/// from 'Y' to 'N'.
		/// </summary>
		public void Disable()
		{
			Enabled=false;
		}

		/// <summary>
		/// Returns the description, so the object shows that text wherever it is turned into a
		/// string.
		/// </summary>
		public override string ToString()
		{
			return m_Description;
		}

		public static GlobalIncident[] getClientSMSIncidents(bool includeActiveIncidents, bool includeInactiveIncidents)
		{
			DataSet dsQuery;
			// The type filter keeps rows tagged 0, rows tagged with this system's SGUID, and rows
			// tagged with the PORTALIND of the team member whose SGUID equals this system's.
			string queryString = @"SELECT INCIDENTGUID
                                    FROM GLOBALINCIDENT
                                        WHERE INCIDENT_TYPE='SMS'
                                        AND (TYPEFILTERGUID=0
                                            OR TYPEFILTERGUID=(SELECT SGUID FROM SETTINGSSYSTEM)
                                            OR TYPEFILTERGUID=(SELECT PORTALIND FROM TEAMMEMBER WHERE SGUID=(SELECT SGUID FROM SETTINGSSYSTEM)))
                                        ";
			// Arguments (true, true) add no visibility filter, (true, false) keep only
			// VISIBLE='Y', (false, true) keep only 'N', and (false, false) add both conditions,
			// which no row can meet, so an empty array comes back.
			if(!includeActiveIncidents)
			{
				queryString = queryString + " AND VISIBLE='N' ";
			}
			if(!includeInactiveIncidents)
			{
				queryString = queryString + " AND VISIBLE='Y' ";
			}
			// Appended after the optional filters so that ORDER BY stays the last clause of the
			// statement.
			queryString = queryString + " ORDER BY DESCRIPTION ";
			
			dsQuery = MWDatabaseConnection.getSQLResult(queryString);

			// Sized from the row count, so an empty result gives a zero-length array rather than
			// null.
			GlobalIncident[] globalIncidents = new GlobalIncident[dsQuery.Tables[0].Rows.Count];

			for(int i=0;i<dsQuery.Tables[0].Rows.Count;i++)
			{
				// Each entry reloads its full row through the guid constructor; a row removed
				// between the two queries would give an object holding only the empty
				// constructor's values.
				globalIncidents[i]=new GlobalIncident(
					dsQuery.Tables[0].Rows[i]["INCIDENTGUID"].ToString());
			}
			return globalIncidents;
		}		
		/// <summary>
		/// Works exactly like getClientSMSIncidents, with the same type filter and visibility
		/// combinations, but selects rows whose INCIDENT_TYPE is 'CUS'.
		/// </summary>
		public static GlobalIncident[] getClientCustomIncidents(bool includeActiveIncidents, bool includeInactiveIncidents)
		{
			DataSet dsQuery;
			string queryString = @"SELECT INCIDENTGUID
                                    FROM GLOBALINCIDENT
                                        WHERE INCIDENT_TYPE='CUS'
                                        AND (TYPEFILTERGUID=0
                                            OR TYPEFILTERGUID=(SELECT SGUID FROM SETTINGSSYSTEM)
                                            OR TYPEFILTERGUID=(SELECT PORTALIND FROM TEAMMEMBER WHERE SGUID=(SELECT SGUID FROM SETTINGSSYSTEM)))
                                        ";
			if(!includeActiveIncidents)
			{
				queryString = queryString + " AND VISIBLE='N' ";
			}
			if(!includeInactiveIncidents)
			{
				queryString = queryString + " AND VISIBLE='Y' ";
			}
			queryString = queryString + " ORDER BY DESCRIPTION ";
			
			dsQuery = MWDatabaseConnection.getSQLResult(queryString);

			GlobalIncident[] globalIncidents = new GlobalIncident[dsQuery.Tables[0].Rows.Count];

			for(int i=0;i<dsQuery.Tables[0].Rows.Count;i++)
			{
				// As in the SMS list, each guid costs one further query to load its row.
				globalIncidents[i]=new GlobalIncident(
					dsQuery.Tables[0].Rows[i]["INCIDENTGUID"].ToString());
			}
			return globalIncidents;
		}
	}
}
