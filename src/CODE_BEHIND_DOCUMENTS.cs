/*
 * Wraps a document record from the GLOBALINCIDENT and DOCUMENTTEXT tables as an editable object
 * whose pages each hold two language texts and a visibility flag. The incident-GUID constructor
 * reads one DOCUMENTTEXT row. Property setters raise the inherited modified flag on any real
 * change, and Update writes the base record and then the page row only while that flag is set. The
 * letterhead and template are looked up lazily and kept in private fields. Static finders run one
 * query for matching incident GUIDs and build a document per row, while the example subclass fills
 * the same properties from base64, gzip-compressed text in a local XML file.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

namespace Voyager_Content_Manager
{
    /// <summary>
    /// This class represents a single Voyager document.
    /// </summary>
    public class GlobalIncident_Document : GlobalIncident
    {
        #region private properties
        /// <summary>
        /// Ten pages each keep an A text, an E text and a visibility flag. Pages 1 to 6 have public
        /// properties and are written by Update; pages 7 to 10 are only initialised and loaded in
        /// this class.
        /// </summary>
        private string m_page1_A;
        private string m_page1_E;
        private Boolean m_page1_Visible;
        private string m_page2_A;
        private string m_page2_E;
        private Boolean m_page2_Visible;
        private string m_page3_A;
        private string m_page3_E;
        private Boolean m_page3_Visible;
        private string m_page4_A;
        private string m_page4_E;
        private Boolean m_page4_Visible;
        private string m_page5_A;
        private string m_page5_E;
        private Boolean m_page5_Visible;
        private string m_page6_A;
        private string m_page6_E;
        private Boolean m_page6_Visible;
        private string m_page7_A;
        private string m_page7_E;
        private Boolean m_page7_Visible;
        private string m_page8_A;
        private string m_page8_E;
        private Boolean m_page8_Visible;
        private string m_page9_A;
        private string m_page9_E;
        private Boolean m_page9_Visible;
        private string m_page10_A;
        private string m_page10_E;
        private Boolean m_page10_Visible;
        /// <summary>
        /// Cached result of the letterhead getter. It is cleared whenever letterHead_Source changes
        /// value, so the next read queries again.
        /// </summary>
        private Letterhead m_letterhead;
        /// <summary>
        /// Holds "DEFAULT", "PLAINTIFF" or any other string; the letterhead getter treats every
        /// other value, including "NONE", as no letterhead.
        /// </summary>
        private string m_letterHead_Source;
        /// <summary>
        /// Built on first read of Template and rebuilt by the file_DocE setter only once it exists.
        /// </summary>
        private DocumentTemplate m_Template;
        /// <summary>
        /// Set when the loaded DOCUMENTTEXT row has a SINGLELANGUAGE column. It picks which UPDATE
        /// statement Update sends, because only one of the two writes that column.
        /// </summary>
        private Boolean m_singleLanguage;
        private Boolean m_singleLanguageFieldExists;

        #endregion
        #region Public Properties

        /// <summary>
        /// Primary key of the DOCUMENTTEXT row, used as the WHERE value in both UPDATE statements.
        /// It stays null when the constructor finds no row for the incident.
        /// </summary>
        public string documentTextGuid;
        
        /// <summary>
        /// This function determines the Template to be used for the Document.
        /// </summary>
        public DocumentTemplate Template
        {
            // Lazy creation means a document that never asks for its template never builds a
            // DocumentTemplate. That covers the static finders, which construct one object per
            // row.
            get
            {
                if (m_Template == null)
                {
                    // file_DocE is read at first use, so a template built here reflects whatever
                    // file name was set before this first read.
                    m_Template = new DocumentTemplate(file_DocE);
                }
                return m_Template;
            }
        }

        /// <summary>
        /// Declared with new, so this setter only runs when the object is used through a
        /// GlobalIncident_Document reference. A write through a GlobalIncident reference updates
        /// base.file_DocE without refreshing a template that is already cached.
        /// </summary>
        public new string file_DocE
        {
            get { return base.file_DocE; }
            set
            {
                // The base value is stored first so the DocumentTemplate built just below reads
                // the new file name.
                base.file_DocE = value;
                // A template that was never built is left null; the Template getter will then
                // build it from the new name on first read.
                if (m_Template != null)
                {
                    m_Template = new DocumentTemplate(file_DocE);
                }
            }
        }



        /// <summary>
        /// Returns the source of the Letter Head to be used.
        /// DEFAULT = Lawyer's default Letterhead
        /// PLAINTIFF = Plaintiff's Letter Head
        /// NONE = No Letter Head (default)
        /// </summary>
        public string letterHead_Source
        {
            get { return m_letterHead_Source; }
            set
            {
                // The modified flag is set only when the value actually changes, so an unchanged
                // document skips the database write in Update. A change drops the cached letterhead.
                if (m_letterHead_Source != value)
                {
                    modified = true;
                    m_letterHead_Source = value;
                    m_letterhead = null;
                }
            }

        }

        /// <summary>
        /// (Redundant)
        /// </summary>
        public Boolean LetterheadOnlyOnFirstPage
        {
            // Reads and writes the inherited FeeType flag directly, so a change here goes through
            // whatever the base setter does with the modified flag.
            get { return FeeType; }
            set { FeeType = value; }
        }

        /// <summary>
        /// Determines and returns the actual letter head the document uses
        /// (The source of the headed is a bit more complicated)
        /// </summary>
        public Letterhead letterhead
        {
            get
            {
                // Only a non-null letterhead is cached, until letterHead_Source changes. When no
                // row is found or the source is NONE, the lookup runs again on every read.
                if (m_letterhead == null)
                {
                    DataSet ds;
                    // The two queries differ only in their filter. DEFAULT matches
                    // TEAMMEMBER.SGUID against the system SGUID, and PLAINTIFF matches
                    // TEAMMEMBER.SOURCESGUID against it. Both skip rows without a letterhead GUID.
                    switch (letterHead_Source)
                    {
                        case "DEFAULT":
                            ds = MWDatabaseConnection.getSQLResult("\r\n                                SELECT DOCUMENTLETTERHEADGUID \r\n                                    FROM TEAMMEMBER\r\n                                        WHERE SGUID = (SELECT SGUID FROM SETTINGSSYSTEM)\r\n                                        AND NOT(DOCUMENTLETTERHEADGUID IS NULL)\r\n                                ");
                            // When several team members match, the first row returned is used. The
                            // query has no ORDER BY, so which row that is rests with the database.
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                m_letterhead = new Letterhead(ds.Tables[0].Rows[0]["DOCUMENTLETTERHEADGUID"].ToString());
                            }
                            else
                            {
                                m_letterhead = null;
                            }
                            break;
                        case "PLAINTIFF":
                            ds = MWDatabaseConnection.getSQLResult("\r\n                                SELECT DOCUMENTLETTERHEADGUID \r\n                                    FROM TEAMMEMBER\r\n                                        WHERE SOURCESGUID = (SELECT SGUID FROM SETTINGSSYSTEM)\r\n                                        AND NOT(DOCUMENTLETTERHEADGUID IS NULL)\r\n                                ");
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                m_letterhead = new Letterhead(ds.Tables[0].Rows[0]["DOCUMENTLETTERHEADGUID"].ToString());
                            }
                            else
                            {
                                m_letterhead = null;
                            }
                            break;
                        // Any source string other than the two cases, such as the "NONE" set by
                        // the parameterless constructor, yields a null letterhead.
                        default: m_letterhead = null;
                            break;
                    }


                }
                return m_letterhead;
            }
        }



        /// <summary>
        /// This property returns whether page 1 (body) of the document is visible/invisible
        /// </summary>
        public Boolean page1_Visible
        {
            get { return m_page1_Visible; }
            set
            {
                // The visibility setters follow the same pattern as letterHead_Source. Assigning
                // the current value leaves the modified flag alone, so Update stays a no-op for an
                // unchanged document.
                if (m_page1_Visible != value)
                {
                    modified = true;
                    m_page1_Visible = value;
                }
            }
        }

        /// <summary>
        /// Returns the Afrikaans text of Page 1 (body)
        /// </summary>
        public string page1_A
        {
            get { return m_page1_A; }
            set
            {
                // string.Equals here is ordinal and case-sensitive. Changing "Dear Sir" to "dear
                // Sir" therefore counts as a change and marks the document modified.
                if (!(m_page1_A.Equals(value)))
                {
                    modified = true;
                    m_page1_A = value;
                }
            }
        }

        /// <summary>
        /// Returns the English Text of Page 1 (Body)
        /// </summary>
        public string page1_E
        {
            get { return m_page1_E; }
            set
            {
                if (!(m_page1_E.Equals(value)))
                {
                    modified = true;
                    m_page1_E = value;
                }
            }
        }

        /// <summary>
        /// This property returns whether page 2 of the document is visible/invisible
        /// </summary>
        public Boolean page2_Visible
        {
            get { return m_page2_Visible; }
            set
            {
                if (m_page2_Visible != value)
                {
                    modified = true;
                    m_page2_Visible = value;
                }
            }
        }

        /// <summary>
        /// Returns the Afrikaans text of Page 2
        /// </summary>
        public string page2_A
        {
            get { return m_page2_A; }
            set
            {
                if (!(m_page2_A.Equals(value)))
                {
                    modified = true;
                    m_page2_A = value;
                }
            }
        }

        /// <summary>
        /// Returns the English Text of Page 2
        /// </summary>
        public string page2_E
        {
            get { return m_page2_E; }
            set
            {
                if (!(m_page2_E.Equals(value)))
                {
                    modified = true;
                    m_page2_E = value;
                }
            }
        }

        /// <summary>
        /// This property returns whether page 3 of the document is visible/invisible
        /// </summary>
        public Boolean page3_Visible
        {
            get { return m_page3_Visible; }
            set
            {
                if (m_page3_Visible != value)
                {
                    modified = true;
                    m_page3_Visible = value;
                }
            }
        }

        /// <summary>
        /// Returns the Afrikaans text of Page 3
        /// </summary>
        public string page3_A
        {
            get { return m_page3_A; }
            set
            {
                if (!(m_page3_A.Equals(value)))
                {
                    modified = true;
                    m_page3_A = value;
                }
            }
        }

        /// <summary>
        /// Returns the English Text of Page 3
        /// </summary>
        public string page3_E
        {
            get { return m_page3_E; }
            set
            {
                if (!(m_page3_E.Equals(value)))
                {
                    modified = true;
                    m_page3_E = value;
                }
            }
        }

        /// <summary>
        /// This property returns whether page 4 of the document is visible/invisible
        /// </summary>
        public Boolean page4_Visible
        {
            get { return m_page4_Visible; }
            set
            {
                if (m_page4_Visible != value)
                {
                    modified = true;
                    m_page4_Visible = value;
                }
            }
        }

        /// <summary>
        /// Returns the Afrikaans text of Page 4
        /// </summary>
        public string page4_A
        {
            get { return m_page4_A; }
            set
            {
                if (!(m_page4_A.Equals(value)))
                {
                    modified = true;
                    m_page4_A = value;
                }
            }
        }

        /// <summary>
        /// Returns the English Text of Page 4
        /// </summary>
        public string page4_E
        {
            get { return m_page4_E; }
            set
            {
                if (!(m_page4_E.Equals(value)))
                {
                    modified = true;
                    m_page4_E = value;
                }
            }
        }

        /// <summary>
        /// This property returns whether page 5 of the document is visible/invisible
        /// </summary>
        public Boolean page5_Visible
        {
            get { return m_page5_Visible; }
            set
            {
                if (m_page5_Visible != value)
                {
                    modified = true;
                    m_page5_Visible = value;
                }
            }
        }

        /// <summary>
        /// Returns the Afrikaans text of Page 5
        /// </summary>
        public string page5_A
        {
            get { return m_page5_A; }
            set
            {
                if (!(m_page5_A.Equals(value)))
                {
                    modified = true;
                    m_page5_A = value;
                }
            }
        }

        /// <summary>
        /// Returns the English Text of Page 5
        /// </summary>
        public string page5_E
        {
            get { return m_page5_E; }
            set
            {
                if (!(m_page5_E.Equals(value)))
                {
                    modified = true;
                    m_page5_E = value;
                }
            }
        }

        /// <summary>
        /// This property returns whether page 6 of the document is visible/invisible
        /// </summary>
        public Boolean page6_Visible
        {
            get { return m_page6_Visible; }
            set
            {
                if (m_page6_Visible != value)
                {
                    modified = true;
                    m_page6_Visible = value;
                }
            }
        }

        /// <summary>
        /// Returns the Afrikaans text of Page 6
        /// </summary>
        public string page6_A
        {
            get { return m_page6_A; }
            set
            {
                if (!(m_page6_A.Equals(value)))
                {
                    modified = true;
                    m_page6_A = value;
                }
            }
        }

        /// <summary>
        /// Returns the English Text of Page 6
        /// </summary>
        public string page6_E
        {
            get { return m_page6_E; }
            set
            {
                if (!(m_page6_E.Equals(value)))
                {
                    modified = true;
                    m_page6_E = value;
                }
            }
        }

        /// <summary>
        /// Sets/Gets whether the Document will print only in one language.
        /// </summary>
        public bool SingleLanguage
        {
            get { return m_singleLanguage; }
            set
            {
                // Changing this flag alone marks the document modified. On the next Update the A
                // columns of pages 1 to 6 may then be overwritten with the E texts.
                if (m_singleLanguage != value)
                {
                    modified = true;
                    m_singleLanguage = value;
                }
            }
        }

        #endregion

        #region Constructor Functions
        /// <summary>
        /// Starting every page text at string.Empty lets the Equals comparisons in the page setters
        /// run on a fresh object. It also lets GlobalIncident_DocumentExample, which calls this
        /// constructor implicitly, assign pages straight away.
        /// </summary>
        public GlobalIncident_Document()
            : base()
        {
            m_page1_A = string.Empty;
            m_page1_E = string.Empty;
            m_page1_Visible = false;
            m_page2_A = string.Empty;
            m_page2_E = string.Empty;
            m_page2_Visible = false;
            m_page3_A = string.Empty;
            m_page3_E = string.Empty;
            m_page3_Visible = false;
            m_page4_A = string.Empty;
            m_page4_E = string.Empty;
            m_page4_Visible = false;
            m_page5_A = string.Empty;
            m_page5_E = string.Empty;
            m_page5_Visible = false;
            m_page6_A = string.Empty;
            m_page6_E = string.Empty;
            m_page6_Visible = false;
            m_page7_A = string.Empty;
            m_page7_E = string.Empty;
            m_page7_Visible = false;
            m_page8_A = string.Empty;
            m_page8_E = string.Empty;
            m_page8_Visible = false;
            m_page9_A = string.Empty;
            m_page9_E = string.Empty;
            m_page9_Visible = false;
            m_page10_A = string.Empty;
            m_page10_E = string.Empty;
            m_page10_Visible = false;
            m_letterhead = null;
            // "NONE" falls to the default case of the letterhead getter, so a new document has no
            // letterhead until a source is chosen.
            m_letterHead_Source = "NONE";
            m_Template = null;
            m_singleLanguage = false;
            m_singleLanguageFieldExists = false;

        }

        /// <summary>
        /// Constructor Function - loads from main DB.
        /// This constructor function reads from the main DB file.
        /// </summary>
        public GlobalIncident_Document(string tIncidentGuid)
            : base(tIncidentGuid)
        {
            // Cleared after the base constructor so the freshly loaded document starts unmodified.
            // The field assignments below bypass the setters and do not raise the flag again.
            modified = false;
            // Apostrophes in the GUID are doubled, as SQL string literals need, before it is
            // placed in the query. A null GUID becomes an empty string, which makes the WHERE
            // compare against ''.
            DataSet myDataSet = MWDatabaseConnection.getSQLResult("SELECT * FROM DOCUMENTTEXT WHERE INCIDENTGUID='" + (tIncidentGuid ?? string.Empty).Replace("'", "''") + "'");
            // Only the first matching row is read. With no row, the page fields, documentTextGuid
            // and the single-language flags keep their field defaults.
            if (myDataSet.Tables[0].Rows.Count > 0)
            {
                documentTextGuid = myDataSet.Tables[0].Rows[0]["DocumentTextGuid"].ToString();
                m_page1_A = myDataSet.Tables[0].Rows[0]["Page1_A"].ToString();
                m_page1_E = myDataSet.Tables[0].Rows[0]["Page1_E"].ToString();
                // Only the exact string "Y" counts as visible. "N", "y", an empty string or a
                // DBNull value (whose ToString is empty) all load as hidden.
                if (myDataSet.Tables[0].Rows[0]["Page1_Visible"].ToString() == "Y") { m_page1_Visible = true; }
                else { m_page1_Visible = false; }
                m_page2_A = myDataSet.Tables[0].Rows[0]["Page2_A"].ToString();
                m_page2_E = myDataSet.Tables[0].Rows[0]["Page2_E"].ToString();
                if (myDataSet.Tables[0].Rows[0]["Page2_Visible"].ToString() == "Y") { m_page2_Visible = true; }
                else { m_page2_Visible = false; }
                m_page3_A = myDataSet.Tables[0].Rows[0]["Page3_A"].ToString();
                m_page3_E = myDataSet.Tables[0].Rows[0]["Page3_E"].ToString();
                if (myDataSet.Tables[0].Rows[0]["Page3_Visible"].ToString() == "Y") { m_page3_Visible = true; }
                else { m_page3_Visible = false; }
                m_page4_A = myDataSet.Tables[0].Rows[0]["Page4_A"].ToString();
                m_page4_E = myDataSet.Tables[0].Rows[0]["Page4_E"].ToString();
                if (myDataSet.Tables[0].Rows[0]["Page4_Visible"].ToString() == "Y") { m_page4_Visible = true; }
                else { m_page4_Visible = false; }
                m_page5_A = myDataSet.Tables[0].Rows[0]["Page5_A"].ToString();
                m_page5_E = myDataSet.Tables[0].Rows[0]["Page5_E"].ToString();
                if (myDataSet.Tables[0].Rows[0]["Page5_Visible"].ToString() == "Y") { m_page5_Visible = true; }
                else { m_page5_Visible = false; }
                m_page6_A = myDataSet.Tables[0].Rows[0]["Page6_A"].ToString();
                m_page6_E = myDataSet.Tables[0].Rows[0]["Page6_E"].ToString();
                if (myDataSet.Tables[0].Rows[0]["Page6_Visible"].ToString() == "Y") { m_page6_Visible = true; }
                else { m_page6_Visible = false; }
                m_page7_A = myDataSet.Tables[0].Rows[0]["Page7_A"].ToString();
                m_page7_E = myDataSet.Tables[0].Rows[0]["Page7_E"].ToString();
                if (myDataSet.Tables[0].Rows[0]["Page7_Visible"].ToString() == "Y") { m_page7_Visible = true; }
                else { m_page7_Visible = false; }
                m_page8_A = myDataSet.Tables[0].Rows[0]["Page8_A"].ToString();
                m_page8_E = myDataSet.Tables[0].Rows[0]["Page8_E"].ToString();
                if (myDataSet.Tables[0].Rows[0]["Page8_Visible"].ToString() == "Y") { m_page8_Visible = true; }
                else { m_page8_Visible = false; }
                m_page9_A = myDataSet.Tables[0].Rows[0]["Page9_A"].ToString();
                m_page9_E = myDataSet.Tables[0].Rows[0]["Page9_E"].ToString();
                if (myDataSet.Tables[0].Rows[0]["Page9_Visible"].ToString() == "Y") { m_page9_Visible = true; }
                else { m_page9_Visible = false; }
                m_page10_A = myDataSet.Tables[0].Rows[0]["Page10_A"].ToString();
                m_page10_E = myDataSet.Tables[0].Rows[0]["Page10_E"].ToString();
                if (myDataSet.Tables[0].Rows[0]["Page10_Visible"].ToString() == "Y") { m_page10_Visible = true; }
                else { m_page10_Visible = false; }
                // Loaded as stored. An unknown or empty value behaves like "NONE" in the
                // letterhead getter.
                m_letterHead_Source = myDataSet.Tables[0].Rows[0]["LetterHead_Source"].ToString();
                // DataRow's string indexer throws when the column is absent. The catch therefore
                // records that this table has no SINGLELANGUAGE column, and Update later uses the
                // statement without it.
                try
                {
                    if (myDataSet.Tables[0].Rows[0]["SINGLELANGUAGE"].ToString() == "Y")
                    {
                        m_singleLanguage = true;
                        m_singleLanguageFieldExists = true;
                    }
                    else
                    {
                        m_singleLanguage = false;
                        m_singleLanguageFieldExists = true;
                    }
                }
                catch 
                {
                    m_singleLanguage = false;
                    m_singleLanguageFieldExists = false;
                }
            }
        }

        #endregion

        /// <summary>
        /// This commits the changes to the database
        /// </summary>
        public override void Update()
        {
            // Nothing is written unless a setter recorded a change. The base record is saved
            // first, and then the DOCUMENTTEXT row is saved under the same modified check.
            if (modified)
            {
                base.Update();
                FirebirdSql.Data.FirebirdClient.FbParameter[] myParms;
                // The column-aware branch sends 21 parameters. @0 to @11 alternate A and E text
                // for pages 1 to 6, @12 to @17 are the visibility flags as "Y"/"N", @18 is the
                // letterhead source, @19 the single-language flag and @20 the row key.
                if (m_singleLanguageFieldExists)
                {
                    myParms = new FirebirdSql.Data.FirebirdClient.FbParameter[21];
                    // In single-language mode the A column receives the E text. For example, with
                    // page1_E "Hello" and page1_A "Hallo", both PAGE1_A and PAGE1_E are written as
                    // "Hello".
                    if (m_singleLanguage)
                        myParms[0] = new FirebirdSql.Data.FirebirdClient.FbParameter("@0", page1_E);
                    else
                        myParms[0] = new FirebirdSql.Data.FirebirdClient.FbParameter("@0", page1_A);
                    myParms[1] = new FirebirdSql.Data.FirebirdClient.FbParameter("@1", page1_E);
                    if (m_singleLanguage)
                        myParms[2] = new FirebirdSql.Data.FirebirdClient.FbParameter("@2", page2_E);
                    else
                        myParms[2] = new FirebirdSql.Data.FirebirdClient.FbParameter("@2", page2_A);
                    myParms[3] = new FirebirdSql.Data.FirebirdClient.FbParameter("@3", page2_E);
                    if (m_singleLanguage)
                        myParms[4] = new FirebirdSql.Data.FirebirdClient.FbParameter("@4", page3_E);
                    else
                        myParms[4] = new FirebirdSql.Data.FirebirdClient.FbParameter("@4", page3_A);
                    myParms[5] = new FirebirdSql.Data.FirebirdClient.FbParameter("@5", page3_E);
                    if (m_singleLanguage)
                        myParms[6] = new FirebirdSql.Data.FirebirdClient.FbParameter("@6", page4_E);
                    else
                        myParms[6] = new FirebirdSql.Data.FirebirdClient.FbParameter("@6", page4_A);
                    myParms[7] = new FirebirdSql.Data.FirebirdClient.FbParameter("@7", page4_E);
                    if (m_singleLanguage)
                        myParms[8] = new FirebirdSql.Data.FirebirdClient.FbParameter("@8", page5_E);
                    else
                        myParms[8] = new FirebirdSql.Data.FirebirdClient.FbParameter("@8", page5_A);
                    myParms[9] = new FirebirdSql.Data.FirebirdClient.FbParameter("@9", page5_E);
                    if (m_singleLanguage)
                        myParms[10] = new FirebirdSql.Data.FirebirdClient.FbParameter("@10", page6_E);
                    else
                        myParms[10] = new FirebirdSql.Data.FirebirdClient.FbParameter("@10", page6_A);
                    myParms[11] = new FirebirdSql.Data.FirebirdClient.FbParameter("@11", page6_E);
                    myParms[12] = new FirebirdSql.Data.FirebirdClient.FbParameter("@12", (page1_Visible) ? "Y" : "N");
                    myParms[13] = new FirebirdSql.Data.FirebirdClient.FbParameter("@13", (page2_Visible) ? "Y" : "N");
                    myParms[14] = new FirebirdSql.Data.FirebirdClient.FbParameter("@14", (page3_Visible) ? "Y" : "N");
                    myParms[15] = new FirebirdSql.Data.FirebirdClient.FbParameter("@15", (page4_Visible) ? "Y" : "N");
                    myParms[16] = new FirebirdSql.Data.FirebirdClient.FbParameter("@16", (page5_Visible) ? "Y" : "N");
                    myParms[17] = new FirebirdSql.Data.FirebirdClient.FbParameter("@17", (page6_Visible) ? "Y" : "N");
                    myParms[18] = new FirebirdSql.Data.FirebirdClient.FbParameter("@18", letterHead_Source);
                    myParms[19] = new FirebirdSql.Data.FirebirdClient.FbParameter("@19", (m_singleLanguage) ? "Y" : "N");
                    myParms[20] = new FirebirdSql.Data.FirebirdClient.FbParameter("@20", documentTextGuid);
                    MWDatabaseConnection.executeSQL("\r\n                        UPDATE DOCUMENTTEXT SET\r\n                        PAGE1_A=@0,\r\n                        PAGE1_E=@1,\r\n                        PAGE2_A=@2,\r\n                        PAGE2_E=@3,\r\n                        PAGE3_A=@4,\r\n                        PAGE3_E=@5,\r\n                        PAGE4_A=@6,\r\n                        PAGE4_E=@7,\r\n                        PAGE5_A=@8,\r\n                        PAGE5_E=@9,\r\n                        PAGE6_A=@10,\r\n                        PAGE6_E=@11,\r\n                        PAGE1_VISIBLE=@12,\r\n                        PAGE2_VISIBLE=@13,\r\n                        PAGE3_VISIBLE=@14,\r\n                        PAGE4_VISIBLE=@15,\r\n                        PAGE5_VISIBLE=@16,\r\n                        PAGE6_VISIBLE=@17,\r\n                        LETTERHEAD_SOURCE=@18,\r\n                        SINGLELANGUAGE=@19\r\n                        WHERE DOCUMENTTEXTGUID=@20", myParms);
                    // After the write, the A fields are set directly to match what was stored.
                    // Using the fields rather than the setters keeps this copy from raising the
                    // modified flag that is cleared below.
                    if (m_singleLanguage)
                    { m_page1_A = m_page1_E; m_page2_A = m_page2_E; m_page3_A = m_page3_E; m_page4_A = m_page4_E; m_page5_A = m_page5_E; m_page6_A = m_page6_E; }
                }
                else
                {
                    // Here the copy happens before the parameters are built, through the setters,
                    // so the A parameters below already hold the E text. Any modified flag those
                    // setters raise is cleared at the end of Update.
                    if (m_singleLanguage)
                    { page1_A = page1_E; page2_A = page2_E; page3_A = page3_E; page4_A = page4_E; page5_A = page5_E; page6_A = page6_E; }
                    // This branch sends 20 parameters with the same layout but no single-language
                    // value, so the key moves to @19. The SINGLELANGUAGE column is not part of
                    // this statement.
                    myParms = new FirebirdSql.Data.FirebirdClient.FbParameter[20];
                    myParms[0] = new FirebirdSql.Data.FirebirdClient.FbParameter("@0", page1_A);
                    myParms[1] = new FirebirdSql.Data.FirebirdClient.FbParameter("@1", page1_E);
                    myParms[2] = new FirebirdSql.Data.FirebirdClient.FbParameter("@2", page2_A);
                    myParms[3] = new FirebirdSql.Data.FirebirdClient.FbParameter("@3", page2_E);
                    myParms[4] = new FirebirdSql.Data.FirebirdClient.FbParameter("@4", page3_A);
                    myParms[5] = new FirebirdSql.Data.FirebirdClient.FbParameter("@5", page3_E);
                    myParms[6] = new FirebirdSql.Data.FirebirdClient.FbParameter("@6", page4_A);
                    myParms[7] = new FirebirdSql.Data.FirebirdClient.FbParameter("@7", page4_E);
                    myParms[8] = new FirebirdSql.Data.FirebirdClient.FbParameter("@8", page5_A);
                    myParms[9] = new FirebirdSql.Data.FirebirdClient.FbParameter("@9", page5_E);
                    myParms[10] = new FirebirdSql.Data.FirebirdClient.FbParameter("@10", page6_A);
                    myParms[11] = new FirebirdSql.Data.FirebirdClient.FbParameter("@11", page6_E);
                    myParms[12] = new FirebirdSql.Data.FirebirdClient.FbParameter("@12", (page1_Visible) ? "Y" : "N");
                    myParms[13] = new FirebirdSql.Data.FirebirdClient.FbParameter("@13", (page2_Visible) ? "Y" : "N");
                    myParms[14] = new FirebirdSql.Data.FirebirdClient.FbParameter("@14", (page3_Visible) ? "Y" : "N");
                    myParms[15] = new FirebirdSql.Data.FirebirdClient.FbParameter("@15", (page4_Visible) ? "Y" : "N");
                    myParms[16] = new FirebirdSql.Data.FirebirdClient.FbParameter("@16", (page5_Visible) ? "Y" : "N");
                    myParms[17] = new FirebirdSql.Data.FirebirdClient.FbParameter("@17", (page6_Visible) ? "Y" : "N");
                    myParms[18] = new FirebirdSql.Data.FirebirdClient.FbParameter("@18", letterHead_Source);
                    myParms[19] = new FirebirdSql.Data.FirebirdClient.FbParameter("@19", documentTextGuid);
                    MWDatabaseConnection.executeSQL("\r\n                        UPDATE DOCUMENTTEXT SET\r\n                        PAGE1_A=@0,\r\n                        PAGE1_E=@1,\r\n                        PAGE2_A=@2,\r\n                        PAGE2_E=@3,\r\n                        PAGE3_A=@4,\r\n                        PAGE3_E=@5,\r\n                        PAGE4_A=@6,\r\n                        PAGE4_E=@7,\r\n                        PAGE5_A=@8,\r\n                        PAGE5_E=@9,\r\n                        PAGE6_A=@10,\r\n                        PAGE6_E=@11,\r\n                        PAGE1_VISIBLE=@12,\r\n                        PAGE2_VISIBLE=@13,\r\n                        PAGE3_VISIBLE=@14,\r\n                        PAGE4_VISIBLE=@15,\r\n                        PAGE5_VISIBLE=@16,\r\n                        PAGE6_VISIBLE=@17,\r\n                        LETTERHEAD_SOURCE=@18\r\n                        WHERE DOCUMENTTEXTGUID=@19", myParms);
                }
                // Cleared only after both writes return. If executeSQL throws, the flag stays set
                // and a later Update sends the whole row again.
                modified = false;
            }
        }

        /// <summary>
        /// Standard ToString Function
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }


        /// <summary>
        /// Pages that are both required and enabled in the template are switched on. The method
        /// never hides a page, and it writes the fields directly, so it does not mark the document
        /// modified on its own.
        /// </summary>
        public void ApplyTemplate()
        {
            // Each page reads Template, which builds the DocumentTemplate from file_DocE on the
            // first of these reads.
            if (Template.Page1Required && Template.Page1Enabled) m_page1_Visible = true;
            if (Template.Page2Required && Template.Page2Enabled) m_page2_Visible = true;
            if (Template.Page3Required && Template.Page3Enabled) m_page3_Visible = true;
            if (Template.Page4Required && Template.Page4Enabled) m_page4_Visible = true;
            if (Template.Page5Required && Template.Page5Enabled) m_page5_Visible = true;
            if (Template.Page6Required && Template.Page6Enabled) m_page6_Visible = true;
        }

        /// <summary>
        /// Returns all the documents available
        /// </summary>
        public static GlobalIncident_Document[] getAllDocumentsForClient()
        {
            // Selects document incidents whose FILE_DOCE begins with "VDT". The type filter must
            // equal one of three values: the PORTALIND of the system's own team member, the system
            // SGUID itself, or 0. The rows are ordered by description.
            DataSet documentSet = MWDatabaseConnection.getSQLResult("\r\n                    SELECT INCIDENTGUID \r\n                        FROM GLOBALINCIDENT \r\n                            WHERE INCIDENT_TYPE='DOC'\r\n                            AND (TYPEFILTERGUID=(SELECT PORTALIND FROM TEAMMEMBER WHERE SGUID=(SELECT SGUID FROM SETTINGSSYSTEM))\r\n                            OR TYPEFILTERGUID=(SELECT SGUID FROM SETTINGSSYSTEM)\r\n                            OR TYPEFILTERGUID=0)\r\n                            AND FILE_DOCE STARTS WITH 'VDT'\r\n                            ORDER BY DESCRIPTION\r\n                            ");
            // The array is sized from the row count, so no matches give an empty array rather than
            // null.
            GlobalIncident_Document[] documentArray = new GlobalIncident_Document[documentSet.Tables[0].Rows.Count];
            for (int i = 0; i < documentSet.Tables[0].Rows.Count; i++)
            {
                // Each element runs its own constructor queries, so n matching incidents cost one
                // list query plus n DOCUMENTTEXT reads, along with whatever the base constructor
                // queries.
                documentArray[i] = new GlobalIncident_Document(documentSet.Tables[0].Rows[i]["INCIDENTGUID"].ToString());
            }
            return documentArray;
        }




        /// <summary>
        /// Get all the visible documents from the data file
        /// </summary>
        public static GlobalIncident_Document[] getVisibleDocumentsForClient()
        {
            // Same filter as getAllDocumentsForClient with VISIBLE='Y' added. Rows holding any
            // other value are left out here.
            DataSet documentSet = MWDatabaseConnection.getSQLResult("\r\n                    SELECT INCIDENTGUID \r\n                        FROM GLOBALINCIDENT \r\n                            WHERE INCIDENT_TYPE='DOC'\r\n                            AND (TYPEFILTERGUID=(SELECT PORTALIND FROM TEAMMEMBER WHERE SGUID=(SELECT SGUID FROM SETTINGSSYSTEM))\r\n                            OR TYPEFILTERGUID=(SELECT SGUID FROM SETTINGSSYSTEM)\r\n                            OR TYPEFILTERGUID=0)\r\n                            AND FILE_DOCE STARTS WITH 'VDT'\r\n                            AND VISIBLE='Y'\r\n                            ORDER BY DESCRIPTION");
            GlobalIncident_Document[] documentArray = new GlobalIncident_Document[documentSet.Tables[0].Rows.Count];
            for (int i = 0; i < documentSet.Tables[0].Rows.Count; i++)
            {
                documentArray[i] = new GlobalIncident_Document(documentSet.Tables[0].Rows[i]["INCIDENTGUID"].ToString());
            }
            return documentArray;
        }
        /// <summary>
        /// Get all the nonvisible documents from the data file
        /// </summary>
        public static GlobalIncident_Document[] getNonvisibleDocumentsForClient()
        {
            // Same filter with VISIBLE='N'. A document whose VISIBLE is neither 'Y' nor 'N'
            // appears only in getAllDocumentsForClient.
            DataSet documentSet = MWDatabaseConnection.getSQLResult("\r\n                    SELECT INCIDENTGUID \r\n                        FROM GLOBALINCIDENT \r\n                            WHERE INCIDENT_TYPE='DOC'\r\n                            AND (TYPEFILTERGUID=(SELECT PORTALIND FROM TEAMMEMBER WHERE SGUID=(SELECT SGUID FROM SETTINGSSYSTEM))\r\n                            OR TYPEFILTERGUID=(SELECT SGUID FROM SETTINGSSYSTEM)\r\n                            OR TYPEFILTERGUID=0)\r\n                            AND FILE_DOCE STARTS WITH 'VDT'\r\n                            AND VISIBLE='N'\r\n                            ORDER BY DESCRIPTION");
            GlobalIncident_Document[] documentArray = new GlobalIncident_Document[documentSet.Tables[0].Rows.Count];
            for (int i = 0; i < documentSet.Tables[0].Rows.Count; i++)
            {
                documentArray[i] = new GlobalIncident_Document(documentSet.Tables[0].Rows[i]["INCIDENTGUID"].ToString());
            }
            return documentArray;
        }
    }

    /// <summary>
    /// An example document loaded from the example documents file.
    /// </summary>
    public class GlobalIncident_DocumentExample : GlobalIncident_Document
    {

        /// <summary>
        /// The implicit call to the parameterless base constructor starts every page at
        /// string.Empty and the letterhead source at "NONE". This object is therefore not tied to a
        /// DOCUMENTTEXT row and has no documentTextGuid.
        /// </summary>
        public GlobalIncident_DocumentExample(string documentName)
        {
            System.Xml.XmlDocument xmlExampleDocuments = new System.Xml.XmlDocument();
            // A null resolver stops the XmlDocument from fetching external DTDs or entities while
            // loading the file.
            xmlExampleDocuments.XmlResolver = null;
            // A ClickOnce network-deployed copy reads the file from the per-user application data
            // folder. Any other run reads it from the current working directory.
            if (System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed)
            {
                xmlExampleDocuments.Load(Application.UserAppDataPath + "\\ExampleDocuments.xml");
            }
            else
            {
                xmlExampleDocuments.Load(@".\ExampleDocuments.xml");
            }
            // XPath 1.0 string literals have no escape sequence, so a name containing an
            // apostrophe is wrapped in double quotes instead. For example, Smith's Letter becomes
            // "Smith's Letter", while Demand becomes 'Demand'.
            string nameLiteral = (documentName != null && documentName.Contains("'")) ? "\"" + documentName + "\"" : "'" + documentName + "'";
            // contains() matches a substring of Title, and SelectSingleNode returns the first
            // match in document order. For example, "Demand" would select a title "Letter of
            // Demand". With no match the object keeps its empty defaults.
            System.Xml.XmlNode nodeDocument = xmlExampleDocuments.SelectSingleNode("//ExampleDocument[contains(Title, " + nameLiteral + ")]");
            if (nodeDocument != null)
            {
                this.description = nodeDocument.SelectSingleNode("./Title").InnerText;
                this.details = nodeDocument.SelectSingleNode("./Description").InnerText;
                // Both language template fields take the same Template attribute. m_Template is
                // still null here, so the file_DocE setter does not build a template.
                this.file_DocE = nodeDocument.Attributes["Template"].Value;
                this.file_DocA = nodeDocument.Attributes["Template"].Value;
                this.EdSect = nodeDocument.Attributes["Section"].Value;
                //This sets the visibility to be exactly the same as that stored in the .xml file
                page1_Visible = Convert.ToBoolean(nodeDocument.SelectSingleNode("./Page1").Attributes["Visible"].Value);
                page2_Visible = Convert.ToBoolean(nodeDocument.SelectSingleNode("./Page2").Attributes["Visible"].Value);
                page3_Visible = Convert.ToBoolean(nodeDocument.SelectSingleNode("./Page3").Attributes["Visible"].Value);
                page4_Visible = Convert.ToBoolean(nodeDocument.SelectSingleNode("./Page4").Attributes["Visible"].Value);
                page5_Visible = Convert.ToBoolean(nodeDocument.SelectSingleNode("./Page5").Attributes["Visible"].Value);
                page6_Visible = Convert.ToBoolean(nodeDocument.SelectSingleNode("./Page6").Attributes["Visible"].Value);
                //Do the Page Strings
                page1_E = PreparePageForDisplay(nodeDocument.SelectSingleNode("./Page1/English").ChildNodes[0].InnerText);
                page1_A = PreparePageForDisplay(nodeDocument.SelectSingleNode("./Page1/Afrikaans").ChildNodes[0].InnerText);
                page2_E = PreparePageForDisplay(nodeDocument.SelectSingleNode("./Page2/English").ChildNodes[0].InnerText);
                page2_A = PreparePageForDisplay(nodeDocument.SelectSingleNode("./Page2/Afrikaans").ChildNodes[0].InnerText);
                page3_E = PreparePageForDisplay(nodeDocument.SelectSingleNode("./Page3/English").ChildNodes[0].InnerText);
                page3_A = PreparePageForDisplay(nodeDocument.SelectSingleNode("./Page3/Afrikaans").ChildNodes[0].InnerText);
                page4_E = PreparePageForDisplay(nodeDocument.SelectSingleNode("./Page4/English").ChildNodes[0].InnerText);
                page4_A = PreparePageForDisplay(nodeDocument.SelectSingleNode("./Page4/Afrikaans").ChildNodes[0].InnerText);
                page5_E = PreparePageForDisplay(nodeDocument.SelectSingleNode("./Page5/English").ChildNodes[0].InnerText);
                page5_A = PreparePageForDisplay(nodeDocument.SelectSingleNode("./Page5/Afrikaans").ChildNodes[0].InnerText);
                page6_E = PreparePageForDisplay(nodeDocument.SelectSingleNode("./Page6/English").ChildNodes[0].InnerText);
                page6_A = PreparePageForDisplay(nodeDocument.SelectSingleNode("./Page6/Afrikaans").ChildNodes[0].InnerText);
            }
        }

        /// <summary>
        /// Reverses the storage encoding in three steps: base64 text to bytes, gzip decompression,
        /// then bytes to string.
        /// </summary>
        private string PreparePageForDisplay(string pageString)
        {
            // De-code from base64
            byte[] base64decodedBytes = Convert.FromBase64String(pageString);
            // De-compress using GZIP
            base64decodedBytes = Decompress(base64decodedBytes);

            // Encoding.ASCII maps each byte to one character. Only byte values 0 to 127 come back
            // as themselves, so the stored text has to be 7-bit ASCII to read back unchanged.
            return System.Text.Encoding.ASCII.GetString(base64decodedBytes);
        }

        /// <summary>
        /// The decompressed bytes are collected in blocks of up to 4096 bytes.
        /// </summary>
        private byte[] Decompress(byte[] byteData)
        {

            // The output stream grows as needed, so the decompressed size does not have to be
            // known before reading.
            MemoryStream decompressed = new MemoryStream();
            byte[] data = new byte[4096];
            // Bytes that are not valid gzip data make Read throw InvalidDataException, which
            // propagates out through PreparePageForDisplay to the example constructor.
            Stream gz = new System.IO.Compression.GZipStream(new MemoryStream(byteData), System.IO.Compression.CompressionMode.Decompress);
            while (true)
            {
                // Read may return fewer bytes than the buffer holds before the end. Only a return
                // of 0 marks the end of the data, so each partial block is written as it arrives.
                int bytes = gz.Read(data, 0, data.Length);
                if (bytes > 0)
                {
                    decompressed.Write(data, 0, bytes);
                }
                else
                    break;
            }
            // Closing the gzip stream also closes the inner MemoryStream it wraps. The
            // decompressed stream stays open because ToArray is read from it next.
            gz.Close();
            // PreparePageForDisplay decodes the result as ASCII.
            return decompressed.ToArray();
        }
    }
}
