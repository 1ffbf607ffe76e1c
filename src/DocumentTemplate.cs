/*
 * Loads document template definitions from an XML string held in the program's resources and turns
 * each Template element into a DocumentTemplate. A template carries a name, file name,
 * description, three letterhead flags, a single-language flag and six page slots, each with
 * English, Afrikaans and single-language titles plus Enabled and Required flags. The string
 * constructor picks one Template by its FileName child, falling back to the VDT001.RPT entry,
 * while getDocumentTemplates parses every Template in document order. Both re-parse the resource
 * on each call and share no state, and ToString gives the text shown for a template.
 */
namespace Voyager_Content_Manager
{
    using System;
    using System.Xml;

    /// <summary>
    /// Plain data holder whose public fields are all filled by the XML parsing below; nothing here
    /// checks that the values agree with each other.
    /// </summary>
    public class DocumentTemplate
    {
        /// <summary>
        /// TemplateName comes from the Name child element and Description from the Description
        /// child; FileName is the key the string constructor searches on.
        /// </summary>
        public string TemplateName;
        public string FileName;
        public string Description;

        /// <summary>
        /// Each letterhead flag is read from its own child element, so the XML alone decides
        /// whether none, one or several are true.
        /// </summary>
        public bool UseDefaultLetterhead;
        public bool UsePlaintiffLetterhead;
        public bool UseNoLetterhead;

        /// <summary>
        /// Each PageNEnabled comes from the Enabled attribute of the matching PageN element, not
        /// from a child element.
        /// </summary>
        public bool Page1Enabled;
        public bool Page2Enabled;
        public bool Page3Enabled;
        public bool Page4Enabled;
        public bool Page5Enabled;
        public bool Page6Enabled;

        /// <summary>
        /// Each PageNRequired comes from the Required attribute of the same PageN element as the
        /// matching Enabled flag.
        /// </summary>
        public bool Page1Required;
        public bool Page2Required;
        public bool Page3Required;
        public bool Page4Required;
        public bool Page5Required;
        public bool Page6Required;

        /// <summary>
        /// The E titles come from each PageN's English child, the A titles from its Afrikaans child
        /// and the SingleLanguage titles from its SingleLanguage child; all eighteen are read
        /// whatever the SingleLanguage flag holds.
        /// </summary>
        public string Page1EDisplayTitle;
        public string Page1ADisplayTitle;
        public string Page1SingleLanguageDisplayTitle;
        public string Page2EDisplayTitle;
        public string Page2ADisplayTitle;
        public string Page2SingleLanguageDisplayTitle;
        public string Page3EDisplayTitle;
        public string Page3ADisplayTitle;
        public string Page3SingleLanguageDisplayTitle;
        public string Page4EDisplayTitle;
        public string Page4ADisplayTitle;
        public string Page4SingleLanguageDisplayTitle;
        public string Page5EDisplayTitle;
        public string Page5ADisplayTitle;
        public string Page5SingleLanguageDisplayTitle;
        public string Page6EDisplayTitle;
        public string Page6ADisplayTitle;
        public string Page6SingleLanguageDisplayTitle;

        /// <summary>
        /// Read from the SingleLanguage attribute of the Template element itself, unlike the page
        /// titles of the same name, which are child elements.
        /// </summary>
        public bool SingleLanguage;


        /// <summary>
        /// Leaves every string null and every flag false; getDocumentTemplates uses it and then
        /// fills the fields one by one.
        /// </summary>
        public DocumentTemplate()
        {
        }

        /// <summary>
        /// Finds the Template whose FileName child equals p_FileName and copies its values into
        /// this object, throwing when neither that entry nor the VDT001.RPT entry exists.
        /// </summary>
        public DocumentTemplate(string p_FileName)
        {
            // The file name is put unchanged between single quotes, so the XPath match is exact
            // and case-sensitive, e.g. "vdt001.rpt" does not match a FileName of VDT001.RPT.
            string xPath = "/DocumentTemplates/Template[FileName='" + p_FileName + "']";
            
            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
            // The resource string is parsed again on every construction; LoadXml throws
            // XmlException if that string is not well-formed XML.
            xmlDocument.LoadXml(Properties.Resources.DocumentTemplates);
            System.Xml.XmlNode xmlNode = xmlDocument.SelectSingleNode(xPath);

            // An unknown file name does not fail here: the lookup is repeated for the fixed
            // VDT001.RPT entry, and only when that is also absent does the else branch throw.
            if (xmlNode == null)
            {
                xPath = "/DocumentTemplates/Template[FileName='VDT001.RPT']";
                xmlNode = xmlDocument.SelectSingleNode(xPath);
            }

            if (xmlNode != null)
            {
                // Every child and attribute read below must exist: SelectSingleNode or the
                // attribute indexer returns null for a missing one, and reading InnerText or Value
                // on it throws NullReferenceException.
                TemplateName = xmlNode.SelectSingleNode("./Name").InnerText;
                // Taken from the argument, not the XML, so after the fallback the object keeps the
                // requested name while all other fields describe the VDT001.RPT entry.
                FileName = p_FileName;
                Description = xmlNode.SelectSingleNode("./Description").InnerText;
                // Convert.ToBoolean accepts only "True" or "False" in any letter case, with
                // surrounding spaces allowed; any other text, including "1" or an empty element,
                // throws FormatException.
                UseDefaultLetterhead = Convert.ToBoolean(xmlNode.SelectSingleNode("./UseDefaultLetterhead").InnerText);
                UsePlaintiffLetterhead = Convert.ToBoolean(xmlNode.SelectSingleNode("./UsePlaintiffLetterhead").InnerText);
                UseNoLetterhead = Convert.ToBoolean(xmlNode.SelectSingleNode("./UseNoLetterhead").InnerText);
                SingleLanguage = Convert.ToBoolean(xmlNode.Attributes["SingleLanguage"].Value);

                Page1EDisplayTitle = xmlNode.SelectSingleNode("./Page1/English").InnerText;
                Page1ADisplayTitle = xmlNode.SelectSingleNode("./Page1/Afrikaans").InnerText;
                Page1SingleLanguageDisplayTitle = xmlNode.SelectSingleNode("./Page1/SingleLanguage").InnerText;
                // The PageN element is looked up once for Enabled and again for Required, and the
                // same pattern repeats for pages 2 to 6.
                Page1Enabled = Convert.ToBoolean(xmlNode.SelectSingleNode("./Page1").Attributes["Enabled"].Value);
                Page1Required = Convert.ToBoolean(xmlNode.SelectSingleNode("./Page1").Attributes["Required"].Value);

                Page2EDisplayTitle = xmlNode.SelectSingleNode("./Page2/English").InnerText;
                Page2ADisplayTitle = xmlNode.SelectSingleNode("./Page2/Afrikaans").InnerText;
                Page2SingleLanguageDisplayTitle = xmlNode.SelectSingleNode("./Page2/SingleLanguage").InnerText;
                Page2Enabled = Convert.ToBoolean(xmlNode.SelectSingleNode("./Page2").Attributes["Enabled"].Value);
                Page2Required = Convert.ToBoolean(xmlNode.SelectSingleNode("./Page2").Attributes["Required"].Value);

                Page3EDisplayTitle = xmlNode.SelectSingleNode("./Page3/English").InnerText;
                Page3ADisplayTitle = xmlNode.SelectSingleNode("./Page3/Afrikaans").InnerText;
                Page3SingleLanguageDisplayTitle = xmlNode.SelectSingleNode("./Page3/SingleLanguage").InnerText;
                Page3Enabled = Convert.ToBoolean(xmlNode.SelectSingleNode("./Page3").Attributes["Enabled"].Value);
                Page3Required = Convert.ToBoolean(xmlNode.SelectSingleNode("./Page3").Attributes["Required"].Value);

                Page4EDisplayTitle = xmlNode.SelectSingleNode("./Page4/English").InnerText;
                Page4ADisplayTitle = xmlNode.SelectSingleNode("./Page4/Afrikaans").InnerText;
                Page4SingleLanguageDisplayTitle = xmlNode.SelectSingleNode("./Page4/SingleLanguage").InnerText;
                Page4Enabled = Convert.ToBoolean(xmlNode.SelectSingleNode("./Page4").Attributes["Enabled"].Value);
                Page4Required = Convert.ToBoolean(xmlNode.SelectSingleNode("./Page4").Attributes["Required"].Value);

                Page5EDisplayTitle = xmlNode.SelectSingleNode("./Page5/English").InnerText;
                Page5ADisplayTitle = xmlNode.SelectSingleNode("./Page5/Afrikaans").InnerText;
                Page5SingleLanguageDisplayTitle = xmlNode.SelectSingleNode("./Page5/SingleLanguage").InnerText;
                Page5Enabled = Convert.ToBoolean(xmlNode.SelectSingleNode("./Page5").Attributes["Enabled"].Value);
                Page5Required = Convert.ToBoolean(xmlNode.SelectSingleNode("./Page5").Attributes["Required"].Value);

                Page6EDisplayTitle = xmlNode.SelectSingleNode("./Page6/English").InnerText;
                Page6ADisplayTitle = xmlNode.SelectSingleNode("./Page6/Afrikaans").InnerText;
                Page6SingleLanguageDisplayTitle = xmlNode.SelectSingleNode("./Page6/SingleLanguage").InnerText;
                Page6Enabled = Convert.ToBoolean(xmlNode.SelectSingleNode("./Page6").Attributes["Enabled"].Value);
                Page6Required = Convert.ToBoolean(xmlNode.SelectSingleNode("./Page6").Attributes["Required"].Value);
            }
            else { throw new Exception("Could not locate Template in XML"); }
        }

        /// <summary>
        /// Builds one DocumentTemplate per Template element, in document order, filling fields the
        /// same way as the string constructor but taking FileName from each element's own FileName
        /// child.
        /// </summary>
        public static DocumentTemplate[] getDocumentTemplates()
        {
            string xPath = "/DocumentTemplates/Template";

            System.Xml.XmlDocument xmlDocument = new System.Xml.XmlDocument();
            xmlDocument.LoadXml(Properties.Resources.DocumentTemplates);
            System.Xml.XmlNodeList xmlNodeList = xmlDocument.SelectNodes(xPath);

            // The array is sized to the node count, so a resource with no Template elements yields
            // an empty array rather than null.
            DocumentTemplate[] templates = new DocumentTemplate[xmlNodeList.Count];
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                templates[i] = new DocumentTemplate();
                templates[i].TemplateName = xmlNodeList[i].SelectSingleNode("./Name").InnerText;
                templates[i].FileName = xmlNodeList[i].SelectSingleNode("./FileName").InnerText;
                templates[i].Description = xmlNodeList[i].SelectSingleNode("./Description").InnerText;
                templates[i].UseDefaultLetterhead = Convert.ToBoolean(xmlNodeList[i].SelectSingleNode("./UseDefaultLetterhead").InnerText);
                templates[i].UsePlaintiffLetterhead = Convert.ToBoolean(xmlNodeList[i].SelectSingleNode("./UsePlaintiffLetterhead").InnerText);
                templates[i].UseNoLetterhead = Convert.ToBoolean(xmlNodeList[i].SelectSingleNode("./UseNoLetterhead").InnerText);
                // A Template lacking any expected child or attribute makes this loop throw, so one
                // malformed entry stops the whole list from being returned.
                templates[i].SingleLanguage = Convert.ToBoolean(xmlNodeList[i].Attributes["SingleLanguage"].Value);

                templates[i].Page1EDisplayTitle = xmlNodeList[i].SelectSingleNode("./Page1/English").InnerText;
                templates[i].Page1ADisplayTitle = xmlNodeList[i].SelectSingleNode("./Page1/Afrikaans").InnerText;
                templates[i].Page1SingleLanguageDisplayTitle = xmlNodeList[i].SelectSingleNode("./Page1/SingleLanguage").InnerText;
                templates[i].Page1Enabled = Convert.ToBoolean(xmlNodeList[i].SelectSingleNode("./Page1").Attributes["Enabled"].Value);
                templates[i].Page1Required = Convert.ToBoolean(xmlNodeList[i].SelectSingleNode("./Page1").Attributes["Required"].Value);

                templates[i].Page2EDisplayTitle = xmlNodeList[i].SelectSingleNode("./Page2/English").InnerText;
                templates[i].Page2ADisplayTitle = xmlNodeList[i].SelectSingleNode("./Page2/Afrikaans").InnerText;
                templates[i].Page2SingleLanguageDisplayTitle = xmlNodeList[i].SelectSingleNode("./Page2/SingleLanguage").InnerText;
                templates[i].Page2Enabled = Convert.ToBoolean(xmlNodeList[i].SelectSingleNode("./Page2").Attributes["Enabled"].Value);
                templates[i].Page2Required = Convert.ToBoolean(xmlNodeList[i].SelectSingleNode("./Page2").Attributes["Required"].Value);

                templates[i].Page3EDisplayTitle = xmlNodeList[i].SelectSingleNode("./Page3/English").InnerText;
                templates[i].Page3ADisplayTitle = xmlNodeList[i].SelectSingleNode("./Page3/Afrikaans").InnerText;
                templates[i].Page3SingleLanguageDisplayTitle = xmlNodeList[i].SelectSingleNode("./Page3/SingleLanguage").InnerText;
                templates[i].Page3Enabled = Convert.ToBoolean(xmlNodeList[i].SelectSingleNode("./Page3").Attributes["Enabled"].Value);
                templates[i].Page3Required = Convert.ToBoolean(xmlNodeList[i].SelectSingleNode("./Page3").Attributes["Required"].Value);

                templates[i].Page4EDisplayTitle = xmlNodeList[i].SelectSingleNode("./Page4/English").InnerText;
                templates[i].Page4ADisplayTitle = xmlNodeList[i].SelectSingleNode("./Page4/Afrikaans").InnerText;
                templates[i].Page4SingleLanguageDisplayTitle = xmlNodeList[i].SelectSingleNode("./Page4/SingleLanguage").InnerText;
                templates[i].Page4Enabled = Convert.ToBoolean(xmlNodeList[i].SelectSingleNode("./Page4").Attributes["Enabled"].Value);
                templates[i].Page4Required = Convert.ToBoolean(xmlNodeList[i].SelectSingleNode("./Page4").Attributes["Required"].Value);

                templates[i].Page5EDisplayTitle = xmlNodeList[i].SelectSingleNode("./Page5/English").InnerText;
                templates[i].Page5ADisplayTitle = xmlNodeList[i].SelectSingleNode("./Page5/Afrikaans").InnerText;
                templates[i].Page5SingleLanguageDisplayTitle = xmlNodeList[i].SelectSingleNode("./Page5/SingleLanguage").InnerText;
                templates[i].Page5Enabled = Convert.ToBoolean(xmlNodeList[i].SelectSingleNode("./Page5").Attributes["Enabled"].Value);
                templates[i].Page5Required = Convert.ToBoolean(xmlNodeList[i].SelectSingleNode("./Page5").Attributes["Required"].Value);

                templates[i].Page6EDisplayTitle = xmlNodeList[i].SelectSingleNode("./Page6/English").InnerText;
                templates[i].Page6ADisplayTitle = xmlNodeList[i].SelectSingleNode("./Page6/Afrikaans").InnerText;
                templates[i].Page6SingleLanguageDisplayTitle = xmlNodeList[i].SelectSingleNode("./Page6/SingleLanguage").InnerText;
                templates[i].Page6Enabled = Convert.ToBoolean(xmlNodeList[i].SelectSingleNode("./Page6").Attributes["Enabled"].Value);
                templates[i].Page6Required = Convert.ToBoolean(xmlNodeList[i].SelectSingleNode("./Page6").Attributes["Required"].Value);
            }

            return templates;
        }

        /// <summary>
        /// With TemplateName "Letter" and Description "Demand", this returns "Letter - Demand";
        /// null fields become empty text in the concatenation.
        /// </summary>
        public override string ToString()
        {
            return TemplateName + " - " + Description;
        }
    }
}
