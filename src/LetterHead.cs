/*
 * Represents one row of the DOCUMENTLETTERHEAD table, read and written through
 * MWDatabaseConnection. The constructor loads a row by its guid, then runs a second query to see
 * whether the team member linked to the SETTINGSSYSTEM row points at that guid, which sets
 * defaultLetterhead. Update writes the description and both images back by guid. getLetterheads
 * lists every guid first and then builds a full Letterhead for each, so every object repeats both
 * constructor queries.
 */
namespace Voyager_Content_Manager
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using FirebirdSql.Data.FirebirdClient;

    public class Letterhead
    {
        private string m_documentLetterheadGuid;
        private string m_description;
        private string m_letterheadText_A;
        private string m_letterheadText_E;

        /// <summary>
        /// Both image arrays stay null when no row matched or the column is NULL in the database.
        /// </summary>
        public byte[] letterheadImage_A;
        public byte[] letterheadImage_E;

        /// <summary>
        /// Readonly, so it is fixed by the constructor's second query and does not change if
        /// another letterhead later becomes the default.
        /// </summary>
        public readonly bool defaultLetterhead;

        /// <summary>
        /// Has no setter; the guid only comes from the loaded row and is the key Update writes
        /// against.
        /// </summary>
        public string documentLetterheadGuid
        {
            get { return m_documentLetterheadGuid; }
        }

        public string description
        {
            get { return m_description; }
            set { m_description = value; }
        }

        public string letterheadText_A
        {
            get { return m_letterheadText_A; }
            set { m_letterheadText_A = value; }
        }

        public string letterheadText_E
        {
            get { return m_letterheadText_E; }
            set { m_letterheadText_E = value; }
        }

        public Letterhead(string lGuid)
        {
            // Null is treated as an empty guid and each single quote is doubled to keep the SQL
            // literal closed, e.g. a'b becomes 'a''b'; only the first returned row is used.
            DataSet dS = MWDatabaseConnection.getSQLResult("SELECT * FROM DOCUMENTLETTERHEAD WHERE DOCUMENTLETTERHEADGUID='" + (lGuid ?? "").Replace("'", "''") + "'");

            // When no row matches, every field stays null, and the letterhead is not the default.
            if (dS.Tables[0].Rows.Count > 0)
            {//Reset the letterhead details
                DataRow dR = dS.Tables[0].Rows[0];
                m_documentLetterheadGuid = dR["DOCUMENTLETTERHEADGUID"].ToString();
                m_description = dR["DESCRIPTION"].ToString();
                m_letterheadText_A = dR["LETTERHEADTEXT_A"].ToString();
                m_letterheadText_E = dR["LETTERHEADTEXT_E"].ToString();
                if (!dR["LETTERHEADIMAGE_A"].Equals(DBNull.Value))
                {
                    letterheadImage_A = (byte[])dR["LETTERHEADIMAGE_A"];
                }
                if (!dR["LETTERHEADIMAGE_E"].Equals(DBNull.Value))
                {
                    letterheadImage_E = (byte[])dR["LETTERHEADIMAGE_E"];
                }
            }

            //Check if this is the default letterhead
            defaultLetterhead = false;
            // The team member is chosen by the SGUID taken from SETTINGSSYSTEM, and its
            // DOCUMENTLETTERHEADGUID is compared as text with this letterhead's guid using exact,
            // case-sensitive equality.
            dS = MWDatabaseConnection.getSQLResult("SELECT SGUID, DOCUMENTLETTERHEADGUID FROM TEAMMEMBER WHERE SGUID=(SELECT SGUID FROM SETTINGSSYSTEM)");
            if (dS.Tables[0].Rows.Count > 0)
                if (!dS.Tables[0].Rows[0]["SGUID"].Equals(DBNull.Value))
                    if (dS.Tables[0].Rows[0]["DOCUMENTLETTERHEADGUID"].ToString().Equals(m_documentLetterheadGuid))
                    {
                        defaultLetterhead = true;
                    }
        }

        /// <summary>
        /// Sends description, both images and the guid as parameters, so quotes in the description
        /// need no escaping; it writes the description and both images of the row with this guid.
        /// </summary>
        public void Update()
        {
            FbParameter[] args = new FbParameter[4];
            args[0] = new FbParameter("@Description", description);
            args[1] = new FbParameter("@letterheadimageA", letterheadImage_A);
            args[2] = new FbParameter("@letterheadimageE", letterheadImage_E);
            args[3] = new FbParameter("@letterheadguid", documentLetterheadGuid);

            MWDatabaseConnection.executeSQL(@"
                UPDATE DOCUMENTLETTERHEAD 
                    SET DESCRIPTION=@Description,
                    LETTERHEADIMAGE_A=@letterheadimageA,
                    LETTERHEADIMAGE_E=@letterheadimageE
                    WHERE DOCUMENTLETTERHEADGUID=@letterheadguid
                ", args);
        }

        public override string ToString()
        {
            if (defaultLetterhead)
                return description + " (default)";
            else
                return description;
        }

        /// <summary>
        /// Costs one query for the guid list plus two per letterhead in the constructor, e.g. three
        /// rows mean seven queries; an empty table gives an empty array.
        /// </summary>
        public static Letterhead[] getLetterheads()
        {
            DataSet dS = MWDatabaseConnection.getSQLResult(@"
                SELECT DOCUMENTLETTERHEADGUID
                    FROM DOCUMENTLETTERHEAD
                ");



            Letterhead[] returnLetterheads = new Letterhead[dS.Tables[0].Rows.Count];

            int i = 0;
            foreach (DataRow dR in dS.Tables[0].Rows)
            {
                returnLetterheads[i] = new Letterhead(dR["DOCUMENTLETTERHEADGUID"].ToString());
                i++;
            }

            return returnLetterheads;
        }
    }


}
