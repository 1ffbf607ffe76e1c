/*
 * Tests the data classes against the test database: letterheads and the marking of the default
 * one, how a document's letterhead follows its source, and the codes of miscellaneous fields. It
 * also covers which custom incidents and documents a client sees by type filter and visibility,
 * transactions in MWDatabaseConnection, the INI file reader and writer, and the template fallback.
 * Tests that change shared rows put them back in finally blocks, so later tests see the starting
 * data.
 */
using System;
using System.Linq;
using Xunit;

namespace Voyager_Content_Manager.Tests
{
    public class ModelTests
    {
        /// <summary>
        /// The key of the default letterhead, which the test data is expected to hold.
        /// </summary>
        const string OfficeLetterhead = "{00000000-0000-0000-0000-00000000AA01}";

        [Fact]
        public void LetterheadsMarkTheDefaultAndUpdateStoresDescriptionAndImages()
        {
            string other = Db.NewGuid();
            Db.Execute("INSERT INTO DOCUMENTLETTERHEAD (DOCUMENTLETTERHEADGUID, DESCRIPTION) VALUES (@p0, 'Plaintiff letterhead')", other);
            // Going by the names expected here, ToString adds " (default)" to the default
            // letterhead's description and leaves the others as they are.
            var names = Letterhead.getLetterheads().Select(l => l.ToString()).ToList();
            Assert.Contains("Office letterhead (default)", names);
            Assert.Contains("Plaintiff letterhead", names);

            // Update is expected to write the description and both image arrays, which is checked
            // by reading a fresh Letterhead with the same guid.
            Letterhead letterhead = new Letterhead(other);
            letterhead.description = "Renamed letterhead";
            letterhead.letterheadImage_E = new byte[] { 1, 2, 3 };
            letterhead.letterheadImage_A = new byte[] { 4, 5 };
            letterhead.Update();
            Letterhead stored = new Letterhead(other);
            Assert.Equal("Renamed letterhead", stored.description);
            Assert.Equal(new byte[] { 1, 2, 3 }, stored.letterheadImage_E);
            Assert.Equal(new byte[] { 4, 5 }, stored.letterheadImage_A);
        }

        [Fact]
        public void DocumentLetterheadFollowsItsSource()
        {
            string plaintiff = Db.NewGuid();
            Db.Execute("INSERT INTO DOCUMENTLETTERHEAD (DOCUMENTLETTERHEADGUID, DESCRIPTION) VALUES (@p0, 'Client letterhead')", plaintiff);
            // Team member 2 gets the new letterhead, so the PLAINTIFF source resolves to it; the
            // row is deleted in finally so that it does not remain for other tests.
            Db.Execute("INSERT INTO TEAMMEMBER (SGUID, LOGINNAME, DOCUMENTLETTERHEADGUID, PORTALIND, SOURCESGUID) VALUES (2, 'client', @p0, 0, 1)", plaintiff);
            try
            {
                // Setting letterHead_Source is expected to change the letterhead property at once:
                // DEFAULT gives the office letterhead, PLAINTIFF the client's one and NONE gives
                // null.
                GlobalIncident_Document document = new GlobalIncident_Document();
                document.letterHead_Source = "DEFAULT";
                Assert.Equal(OfficeLetterhead, document.letterhead.documentLetterheadGuid);
                document.letterHead_Source = "PLAINTIFF";
                Assert.Equal(plaintiff, document.letterhead.documentLetterheadGuid);
                document.letterHead_Source = "NONE";
                Assert.Null(document.letterhead);
            }
            finally
            {
                Db.Execute("DELETE FROM TEAMMEMBER WHERE SGUID=2");
            }
        }

        [Fact]
        public void MiscellaneousFieldsHaveDescriptionAndFieldCode()
        {
            string guid = Db.NewGuid();
            Db.Execute("INSERT INTO MISCELLANEOUS_DEF (MISCDEFGUID, DESCRIPTION) VALUES (@p0, 'Account number')", guid);
            MiscellaneousField listed = MiscellaneousField.getMiscellaneousFields().Single(f => f.MiscellaneousGuid == guid);
            MiscellaneousField field = new MiscellaneousField(guid);
            foreach (MiscellaneousField f in new[] { listed, field })
            {
                Assert.Equal("Account number", f.Description);
                // FieldCode is "#MIS" plus the last four characters of the braced guid, so the
                // closing brace counts: a guid ending in "12AB}" gives "#MIS2AB}".
                Assert.Equal("#MIS" + guid.Substring(guid.Length - 4), f.FieldCode);
            }
            // A guid with no row makes the constructor throw. Assert.Throws requires the exact
            // Exception type, not a subclass of it.
            Assert.Throws<Exception>(() => new MiscellaneousField(Db.NewGuid()));
        }

        [Fact]
        public void ClientListsFollowTypeFilterAndVisibility()
        {
            // This system's SGUID is 1; its team member's PORTALIND is set to 5 here.
            Db.Execute("UPDATE TEAMMEMBER SET PORTALIND=5 WHERE SGUID=1");
            try
            {
                // Type filter 0 is shown to every system, 1 matches this system's SGUID and 5
                // matches its PORTALIND, so these three are listed and the incident with filter 9
                // is not.
                string[] shown = {
                    Db.Incident("CUS", "Custom for all", "", "", "Y", 0),
                    Db.Incident("CUS", "Custom for this system", "", "", "Y", 1),
                    Db.Incident("CUS", "Custom for the portal", "", "", "Y", 5) };
                string otherSystem = Db.Incident("CUS", "Custom for another system", "", "", "Y", 9);
                string hidden = Db.Incident("CUS", "Custom hidden", "", "", "N", 0);
                Func<bool, bool, string[]> custom = (active, inactive) =>
                    GlobalIncident.getClientCustomIncidents(active, inactive).Select(i => i.incidentGuid).ToArray();
                // The two flags select visible and hidden incidents: (true, false) gives the three
                // shown ones, (false, true) gives the hidden one, (true, true) gives both for a
                // count of 4, and (false, false) gives none.
                Assert.Equal(shown.OrderBy(g => g), custom(true, false).OrderBy(g => g));
                Assert.Equal(new[] { hidden }, custom(false, true));
                Assert.Equal(4, custom(true, true).Length);
                Assert.DoesNotContain(otherSystem, custom(true, true));
                Assert.Empty(custom(false, false));

                string letter = Db.Incident("DOC", "Letter for the portal", "VDT001.RPT", "DOC01", "N", 5);
                // The incident whose file is not one of the document templates must be left out
                // even with filter 0, and so must the letter with filter 9.
                string report = Db.Incident("DOC", "Not a document template", "ABC001.RPT", "DOC01", "N", 0);
                string elsewhere = Db.Incident("DOC", "Letter elsewhere", "VDT001.RPT", "DOC01", "N", 9);
                var all = GlobalIncident_Document.getAllDocumentsForClient().Select(d => d.incidentGuid).ToList();
                Assert.Contains(letter, all);
                Assert.DoesNotContain(report, all);
                Assert.DoesNotContain(elsewhere, all);
            }
            finally
            {
                // Resets PORTALIND even when an assert fails, so that other tests see 0 again.
                Db.Execute("UPDATE TEAMMEMBER SET PORTALIND=0 WHERE SGUID=1");
            }
        }

        [Fact]
        public void TransactionsRollBackAndCommit()
        {
            string rolledBack = Db.NewGuid();
            // Db.Execute passes no transaction, yet the rollback removes its insert, so it joins
            // the one that beginTransaction opened. A Commit after the rollback is then expected
            // to throw.
            MWDatabaseConnection.beginTransaction();
            Db.Execute("INSERT INTO MISCELLANEOUS_DEF (MISCDEFGUID, DESCRIPTION) VALUES (@p0, 'rolled back')", rolledBack);
            MWDatabaseConnection.Rollback();
            Assert.Equal("0", Db.Value("SELECT COUNT(*) FROM MISCELLANEOUS_DEF WHERE MISCDEFGUID=@p0", rolledBack));
            Assert.Throws<Exception>(() => MWDatabaseConnection.Commit());

            string committed = Db.NewGuid();
            var txn = MWDatabaseConnection.getNewTransaction();
            // Here the transaction is passed explicitly, and the uncommitted row can be read
            // within that same transaction.
            MWDatabaseConnection.executeSQL("INSERT INTO MISCELLANEOUS_DEF (MISCDEFGUID, DESCRIPTION) VALUES ('" + committed + "', 'committed')", txn);
            var seen = MWDatabaseConnection.getSQLResult("SELECT DESCRIPTION FROM MISCELLANEOUS_DEF WHERE MISCDEFGUID='" + committed + "'", txn);
            Assert.Equal("committed", seen.Tables[0].Rows[0][0].ToString());
            MWDatabaseConnection.Commit(txn);
            Assert.Equal("1", Db.Value("SELECT COUNT(*) FROM MISCELLANEOUS_DEF WHERE MISCDEFGUID=@p0", committed));

            // A commit that the server refuses (tests/run.sh adds the trigger): later commands do
            // not join that transaction, so one made before its rollback fails instead of being lost.
            txn = MWDatabaseConnection.getNewTransaction();
            // Sets the context variable that the trigger checks, so the commit of this transaction
            // is refused.
            MWDatabaseConnection.getSQLResult("SELECT RDB$SET_CONTEXT('USER_TRANSACTION', 'REFUSE', '1') FROM RDB$DATABASE", txn);
            Assert.ThrowsAny<Exception>(() => MWDatabaseConnection.Commit(txn));
            string after = Db.NewGuid();
            const string insertAfter = "INSERT INTO MISCELLANEOUS_DEF (MISCDEFGUID, DESCRIPTION) VALUES (@p0, 'after')";
            Assert.ThrowsAny<Exception>(() => Db.Execute(insertAfter, after));
            MWDatabaseConnection.Rollback(txn);
            // After the refused transaction is rolled back, the same insert succeeds and is
            // counted once.
            Db.Execute(insertAfter, after);
            Assert.Equal("1", Db.Value("SELECT COUNT(*) FROM MISCELLANEOUS_DEF WHERE MISCDEFGUID=@p0", after));
        }

        [Fact]
        public void IniFileWritesAndReadsThroughTheKernel32Replacement()
        {
            IniFile ini = new IniFile(@"C:\settings-test.ini");
            // Writing a key a second time replaces its value, section and key names match
            // regardless of case, and a missing key reads as an empty string.
            ini.IniWriteValue("First", "Name", "one");
            ini.IniWriteValue("Second", "Name", "two");
            ini.IniWriteValue("First", "Name", "changed");
            Assert.Equal("changed", ini.IniReadValue("First", "Name"));
            Assert.Equal("two", ini.IniReadValue("second", "name"));
            Assert.Equal("", ini.IniReadValue("First", "Missing"));
        }

        [Fact]
        public void UnknownTemplateFallsBackToVDT001()
        {
            // An unknown file name keeps its FileName but takes the name and page rules of
            // VDT001.RPT, the Letter template. The list of templates holds three.
            DocumentTemplate template = new DocumentTemplate("unknown");
            Assert.Equal("Letter", template.TemplateName);
            Assert.Equal("unknown", template.FileName);
            Assert.True(template.Page1Required);
            Assert.Equal(3, DocumentTemplate.getDocumentTemplates().Length);
        }
    }
}
