/*
 * Holds one miscellaneous field definition from the MISCELLANEOUS_DEF table: its guid, its
 * description and a derived field code. Instances come from a single-guid lookup, from a guid and
 * description already in hand, or in bulk from getMiscellaneousFields, which reads every row
 * ordered by guid.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;

namespace Voyager_Content_Manager
{
    public class MiscellaneousField
    {
        public string MiscellaneousGuid;
        public string Description;
        public string FieldCode;

        public MiscellaneousField()
        {
           
            MiscellaneousGuid = "";
            Description = "";
            FieldCode = "";
            
        }
        /// <summary>
        /// Looks up one definition with a parameterised query; if no row matches, it blanks all
        /// three fields and then throws.
        /// </summary>
        public MiscellaneousField(string p_MiscGuid)
        {
          string q = "SELECT DESCRIPTION FROM MISCELLANEOUS_DEF WHERE MISCDEFGUID=@defguid; ";
                FirebirdSql.Data.FirebirdClient.FbParameter[] p = new FirebirdSql.Data.FirebirdClient.FbParameter[1];
                p[0] = new FirebirdSql.Data.FirebirdClient.FbParameter("@defguid",p_MiscGuid );
                DataSet data = MWDatabaseConnection.getSQLResult(q,p);
                if (data.Tables[0].Rows.Count > 0) {
                    MiscellaneousGuid = p_MiscGuid;
                    Description = data.Tables[0].Rows[0]["DESCRIPTION"].ToString();
                    // The code is "#MIS" plus the guid's last four characters, so a guid ending
                    // "AB12" gives "#MISAB12"; a guid shorter than four characters makes Substring
                    // throw.
                    FieldCode = "#MIS" + p_MiscGuid.Substring(p_MiscGuid.Length - 4, 4);
                } 
                else {
                    MiscellaneousGuid = "";
                    Description = "";
                    FieldCode = "";
                    throw new Exception(String.Format("Definition for Miscellaneous Field with guid : {0} does not exist ", p_MiscGuid));
                }
           
        }
    
        /// <summary>
        /// Makes no database call and trusts the given description.
        /// </summary>
        public MiscellaneousField(string p_MiscGuid , string p_Description)
        {
            MiscellaneousGuid =p_MiscGuid;
            Description = p_Description;
            FieldCode = "#MIS" +  p_MiscGuid.Substring(p_MiscGuid.Length-4,4);
            
        }

        public static MiscellaneousField[] getMiscellaneousFields()
        {
                    string query = "SELECT MISCDEFGUID, DESCRIPTION FROM MISCELLANEOUS_DEF ORDER BY MISCDEFGUID; ";
                    DataSet doc_dataset = MWDatabaseConnection.getSQLResult(query);
                    // The array is sized to the row count, so an empty table returns an empty
                    // array.
                    MiscellaneousField[] fields = new MiscellaneousField[doc_dataset.Tables[0].Rows.Count];
                    for (int i=0; i < doc_dataset.Tables[0].Rows.Count; i++) {
                        fields[i] = new MiscellaneousField(doc_dataset.Tables[0].Rows[i]["MISCDEFGUID"].ToString(),doc_dataset.Tables[0].Rows[i]["DESCRIPTION"].ToString());
                    }
            return fields;
        }
    }
}
