/*
 * Parses a wizard definition XML file with one forward-only XmlTextReader, and both public methods
 * move that reader's position. readName walks the document to its end. It keeps the last text of
 * the name and description elements and adds page entries from inside pages. That leaves the
 * reader at EOF, so ReadCLWizardSetting reopens the file. It creates an empty list for each page
 * ID, fills those lists from the item elements under settings, and finally captures the output
 * text. Element names are compared lowercased, so tag case does not matter.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Login.Libraries.DataTypes.Enums;
using Login.Libraries.DataTypes;

namespace Login.Libraries
{
    public class CLXmlReader
    {
        /// <summary>
        /// Kept so ReadCLWizardSetting can open a fresh reader on the same file after readName has
        /// consumed it.
        /// </summary>
        private String _fileName;
        /// <summary>
        /// Single cursor over the file; every read in either public method moves it, so the order
        /// of calls decides where each method starts.
        /// </summary>
        private XmlTextReader textReader;
        /// <summary>
        /// Evaluating this property advances the reader one node and returns false once the end of
        /// the document is reached.
        /// </summary>
        public bool Read { get { return textReader.Read(); } }
        public String name = "";
        public String descrition = "";
        public String output = "";
        public List<CLWizardPage> pageNames = new List<CLWizardPage>();

        public CLXmlReader(String fileName)
        {
            _fileName = fileName;
            textReader = new XmlTextReader(_fileName);
            // Stops the reader from fetching external resources such as DTDs referenced by the
            // file.
            textReader.XmlResolver = null;
        }

        /// <summary>
        /// The outer loop inspects the current node before calling Read, so matching starts from
        /// wherever the reader stands. Each inner loop reads to the matching end tag; for
        /// &lt;name&gt;Demo&lt;/name&gt; the Text node sets name to "Demo". Returns "" if no name
        /// element exists and leaves the reader at end of file.
        /// </summary>
        public String readName()
        {
            // ------- Read the name element
            do
            {
                if (((textReader.NodeType == XmlNodeType.Element) && textReader.Name.ToLower().Equals("name")))
                {
                    do
                    {
                        textReader.Read();
                        // ------ Read the Text
                        if (textReader.NodeType == XmlNodeType.Text)
                        {
                            name = textReader.Value;
                        }
                    } while ((textReader.NodeType != XmlNodeType.EndElement) || (!textReader.Name.ToLower().Equals("name")));
                }
                // ------- Read the description element
                if (((textReader.NodeType == XmlNodeType.Element) && textReader.Name.ToLower().Equals("description")))
                {
                    do
                    {
                        textReader.Read();
                        // ------ Read the Text
                        if (textReader.NodeType == XmlNodeType.Text)
                        {
                            descrition = textReader.Value;
                        }
                    } while ((textReader.NodeType != XmlNodeType.EndElement) || (!textReader.Name.ToLower().Equals("description")));
                }
                // ------- Read the pages element
                if (((textReader.NodeType == XmlNodeType.Element) && textReader.Name.ToLower().Equals("pages")))
                {
                    do
                    {
                        textReader.Read();
                        // Reading the page element
                        if ((textReader.NodeType == XmlNodeType.Element) || (textReader.Name.ToLower().Equals("page")))
                        {
                            // The ID attribute is read while the reader is still on the start tag,
                            // before the inner Read moves past it; a missing attribute gives null.
                            CLWizardPage p = new CLWizardPage();
                            p.ID = textReader.GetAttribute("ID");

                            do
                            {
                                textReader.Read();
                                // A page is added only when a text node is found, so a page
                                // without text content never reaches pageNames.
                                if (textReader.NodeType == XmlNodeType.Text)
                                {
                                    p.name = textReader.Value;
                                    pageNames.Add(p);
                                }
                            }
                            while ((textReader.NodeType != XmlNodeType.EndElement) && (!textReader.Name.ToLower().Equals("page")));
                        }
                    }
                    while ((textReader.NodeType != XmlNodeType.EndElement) || (!textReader.Name.ToLower().Equals("pages")));
                }
            }
            while (textReader.Read());
            return name;
        }

        /// <summary>
        /// Maps the valuetype text with exact, case-sensitive matches; anything else, e.g. "Bool"
        /// or "float", keeps the TypeString default.
        /// </summary>
        private SettingType getType(String sss)
        {
            SettingType tip = SettingType.TypeString;
            switch (sss)
            {
                case "string":
                    tip = SettingType.TypeString;
                    break;
                case "bool":
                    tip = SettingType.TypeBool;
                    break;
                case "int":
                    tip = SettingType.TypeNumeric;
                    break;
                case "select":
                    tip = SettingType.TypeSelect;
                    break;
                case "password":
                    tip = SettingType.TypePassword;
                    break;
            }
            return tip;
        }

        /// <summary>
        /// The returned dictionary is keyed by page ID, and each item's WizardPage selects the list
        /// it is added to.
        /// </summary>
        public Dictionary<int, List<CLWizardSetting>> ReadCLWizardSetting()
        {
            Dictionary<int, List<CLWizardSetting>> names = new Dictionary<int, List<CLWizardSetting>>();

            // After readName the reader sits at end of file, so a new reader on the same file is
            // opened with resolution disabled again; otherwise reading continues from the current
            // position.
            if (textReader.EOF)
            {
                textReader.Close();
                textReader = new XmlTextReader(_fileName);
                textReader.XmlResolver = null;
            }

            // ------- Read the pages
            do
            {
                if (((textReader.NodeType == XmlNodeType.Element) && (textReader.Name.ToLower().Equals("pages"))))
                {
                    do
                    {
                        textReader.Read();
                        // ------- Read the page elements
                        if (((textReader.NodeType == XmlNodeType.Element) && (textReader.Name.ToLower().Equals("page"))))
                        {
                            // Add the attribute
                            String value = textReader.GetAttribute("ID");
                            // int.Parse throws when ID is absent or not a whole number, and Add
                            // below throws ArgumentException when two pages share an ID.
                            int page = int.Parse(value);
                            names.Add(page, new List<CLWizardSetting>());
                            do
                            {
                            } while ((textReader.NodeType != XmlNodeType.EndElement) && (!textReader.Name.ToLower().Equals("page")));
                        }
                    }
                    while ((textReader.NodeType != XmlNodeType.EndElement) || (!textReader.Name.ToLower().Equals("pages")));
                }
                // If the document ends before a settings start tag, the pages found so far are
                // returned with empty lists and output unchanged.
                if (!textReader.Read())
                {
                    return names;
                }
            } while ((textReader.NodeType != XmlNodeType.Element) || (!textReader.Name.ToLower().Equals("settings")));

            do
            {
                textReader.Read();
                if (((textReader.NodeType == XmlNodeType.Element) && textReader.Name.ToLower().Equals("item")))
                {
                    CLWizardSetting item = new CLWizardSetting();
                    item.ID = textReader.GetAttribute("ID");
                    item.ValueMapping = textReader.GetAttribute("ValueMapping");
                    // WizardPage and Mandatory must be present: int.Parse and bool.Parse throw on
                    // a missing or malformed value; bool.Parse accepts true or false in any letter
                    // case.
                    item.WizardPage = int.Parse(textReader.GetAttribute("WizardPage"));
                    item.Mandatory = bool.Parse(textReader.GetAttribute("Mandatory"));

                    // Holds the lowercased name of the previous node, so each Text node is routed
                    // by its enclosing tag: for <minimum>10</minimum> the start tag sets previous
                    // to "minimum", then the text sets min to 10.
                    String previous = "";

                    do
                    {
                        textReader.Read();
                        if ((textReader.NodeType == XmlNodeType.Text) && (previous.Equals("displayname")))
                        {
                            item.DisplayName = textReader.Value;
                        }
                        if ((textReader.NodeType == XmlNodeType.Text) && (previous.Equals("valuetype")))
                        {
                            item.ValueType = getType(textReader.Value);
                        }
                        if ((textReader.NodeType == XmlNodeType.Text) && (previous.Equals("defaultvalue")))
                        {
                            item.DefaultValue = textReader.Value;
                        }
                        if ((textReader.NodeType == XmlNodeType.Text) && (previous.Equals("insertvalue")))
                        {
                            item.InsertValue = textReader.Value;
                        }
                        if ((textReader.NodeType == XmlNodeType.Text) && (previous.Equals("commandline")))
                        {
                            item.CommandLineValue = textReader.Value;
                        }
                        if ((textReader.NodeType == XmlNodeType.Text) && (previous.Equals("minimum")))
                        {
                            // TryParse sets min to 0 instead of throwing when the text is not an
                            // integer.
                            int.TryParse(textReader.Value, out item.min);
                        }
                        if ((textReader.NodeType == XmlNodeType.Text) && (previous.Equals("maximum")))
                        {
                            int.TryParse(textReader.Value, out item.max);
                        }
                        // Text nodes have an empty Name, so previous becomes "" after each value.
                        previous = textReader.Name.ToLower();
                    } while ((textReader.NodeType != XmlNodeType.EndElement) || (!textReader.Name.ToLower().Equals("item")));
                    // Throws KeyNotFoundException if WizardPage matches no page ID read from the
                    // pages element.
                    names[item.WizardPage].Add(item);
                }
            } while ((textReader.NodeType != XmlNodeType.EndElement) || (!textReader.Name.ToLower().Equals("settings")));

            // Reads up to the output end tag; the name field holds the previous node's lowercased
            // name here, so afterwards it no longer holds the value from readName.
            do
            {
                textReader.Read();
                if (((textReader.NodeType == XmlNodeType.Text) && (name.Equals("output"))))
                {
                    output = textReader.Value;
                }
                name = textReader.Name.ToLower();
            } while ((textReader.NodeType != XmlNodeType.EndElement) || (!textReader.Name.ToLower().Equals("output")));
            return names;
        }
    }
}
