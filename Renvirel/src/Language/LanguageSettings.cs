/*
 * Loads interface texts from per-language XML files and applies them to Windows Forms controls
 * found by name. LoadAvaibleLanguages scans the languages folder to list language ids, and maps
 * each language node's name to its file id. LoadFormTexts then parses one file into a list of
 * FormTexts, one per form, holding group box, combo box, list box, simple control, message box and
 * simple text entries. ApplySettingsOnTheForm and the message-box and simple-text getters only
 * read that list, so they depend on LoadFormTexts having run. All state is static and shared: the
 * parsed document, the FormTexts list, CurrentLanguage and IsLoaded.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml;
using Renvirel.Settings;
using Renvirel.Controls;
using Renvirel.DirectoryStructure;

namespace Renvirel.Language
{
    public static class LanguageSettings
    {
        /// <summary>
        /// Holds the file last loaded by LoadXml and is reused by each load;
        /// GetMixedValueControlTexts reads whatever it holds at call time.
        /// </summary>
        static XmlDocument xmlDoc = new XmlDocument() { XmlResolver = null };
        public static string CurrentLanguage;
        /// <summary>
        /// Filled only by LoadAvaibleLanguages, which appends without clearing, so calling that
        /// method twice lists each id twice.
        /// </summary>
        static List<string> avaibleLangs = new List<string>();
        static List<FormTexts> forms = new List<FormTexts>();

        /// <summary>
        /// Built once from ProgramRoot, and the setter can point later loads elsewhere. The path
        /// must end in a backslash, because file names are appended to it directly.
        /// </summary>
        static string xmlLanguagesFolder = LocalStructure.ProgramRoot + @"\config\languages\";
        static string langXmlFilePreFix = "renvirelLang";

        /// <summary>
        /// Maps the name attribute of each top-level node in a language file to that file's id; a
        /// node named "English" in renvirelLang_en.xml gives "English" → "en".
        /// </summary>
        public static Dictionary<string, String> LangIds = new Dictionary<string, string>();

        public static bool IsLoaded = false;

        public static List<string> AvaibleLangs
        {
            get { return avaibleLangs; }
        }

        public static string XmlLanguagesFolder
        {
            get { return xmlLanguagesFolder; }
            set { xmlLanguagesFolder = value; }
        }

        public static List<FormTexts> Forms
        {
            get { return forms; }
        }

        #region RecursiveSearching Methods

        /// <summary>
        /// Compared with the runtime type's full name, so only these exact types are descended
        /// into. A subclass of them, or any other parent control such as a UserControl, hides its
        /// children from every search below.
        /// </summary>
        static List<string> containerTypes = new List<string>()
        {
            "System.Windows.Forms.GroupBox",
            "System.Windows.Forms.Panel",
            "System.Windows.Forms.TableLayoutPanel",
            "System.Windows.Forms.FlowLayoutPanel",
            "System.Windows.Forms.TabControl",
            "System.Windows.Forms.TabPage",
            "CyvaNia.AddressPositionGroupBox"
        };

        private static bool IsControlContainer(Control control)
        {
            if (containerTypes.Contains(control.GetType().ToString()))
                return true;
            return false;
        }

        /// <summary>
        /// For simple controls.
        /// </summary>
        private static void RecursiveSimpleControlSearching(string name, string value, System.Windows.Forms.Control.ControlCollection where, bool forceSearch)
        {
            // Containers are only recursed into, never matched themselves; their own texts are set
            // by RecursiveSetTextOfGroupBoxes.
            foreach (System.Windows.Forms.Control item in where)
            {
                if (IsControlContainer(item))
                {
                    RecursiveSimpleControlSearching(name, value, item.Controls, forceSearch);
                }
                else
                {
                    if (item.Name == name)
                    {
                        item.Text = value;
                        // The break only leaves the current collection. With forceSearch false, a
                        // same-named control in a different container is still reached by the
                        // outer loops, but later siblings in the same collection are skipped; with
                        // forceSearch true they are all set.
                        if (forceSearch)
                            continue;
                        break;
                    }
                }
            }
        }

        private static void RecursiveSimpleControlSearching(string name, string value, System.Windows.Forms.Control.ControlCollection where)
        {
            RecursiveSimpleControlSearching(name, value, where, false);
        }

        private static void RecursiveComboBoxSearching(string name, Dictionary<string, bool> items, System.Windows.Forms.Control.ControlCollection where)
        {
            foreach (System.Windows.Forms.Control item in where)
            {
                if (IsControlContainer(item))
                {
                    RecursiveComboBoxSearching(name, items, item.Controls);
                }
                else
                {
                    if (item.Name == name)
                    {
                        int i = 0;
                        // The cast throws InvalidCastException if a control of another type
                        // carries the configured name.
                        ComboBox comboBox = (ComboBox)item;
                        comboBox.Items.Clear();
                        // Items are added in the dictionary's enumeration order, and i tracks each
                        // one's index. If several are flagged true the last one stays selected;
                        // flags false, true, true select index 2.
                        foreach (KeyValuePair<string, bool> pair in items)
                        {
                            comboBox.Items.Add(pair.Key);
                            if (pair.Value)
                            {
                                comboBox.SelectedIndex = i;
                            }
                            i++;
                        }
                        // Stops at the first match in this collection only; same-named combo boxes
                        // in other containers are still reached.
                        break;
                    }
                }
            }
        }

        private static void RecursiveListBoxSearching(string name, Dictionary<string, bool> items, System.Windows.Forms.Control.ControlCollection where)
        {
            foreach (System.Windows.Forms.Control item in where)
            {
                if (IsControlContainer(item))
                {
                    RecursiveListBoxSearching(name, items, item.Controls);
                }
                else
                {
                    if (item.Name == name)
                    {
                        int i = 0;
                        // Same rules as for combo boxes: a control of another type with this name
                        // throws InvalidCastException, and the last item flagged true stays
                        // selected.
                        ListBox listBox = (ListBox)item;
                        listBox.Items.Clear();
                        foreach (KeyValuePair<string, bool> pair in items)
                        {
                            listBox.Items.Add(pair.Key);
                            if (pair.Value)
                            {
                                listBox.SelectedIndex = i;
                            }
                            i++;
                        }
                        break;
                    }
                }
            }
        }

        #endregion

        private static void LoadXml(string langId)
        {
            // File name pattern: folder + "renvirelLang_" + id + ".xml", e.g. id "en" gives
            // "renvirelLang_en.xml".
            xmlDoc.Load(xmlLanguagesFolder + langXmlFilePreFix + "_" + langId + ".xml");
        }

        /// <summary>
        /// Adds to Forms.Last(), so it must run after a FormTexts has been added; on an empty list
        /// Last() throws InvalidOperationException. Element names other than the six handled here
        /// are ignored.
        /// </summary>
        public static void LoadControlFromNode(XmlNode controlNode)
        {
            if (controlNode.Name == "combobox")
            {
                GetComboBoxTextOfNearestNode(controlNode, Forms.Last());
            }

            if (controlNode.Name == "listbox")
            {
                GetListBoxTextOfNearestNode(controlNode, Forms.Last());
            }

            if (controlNode.Name == "label" ||
                controlNode.Name == "button" ||
                controlNode.Name == "checkbox" ||
                controlNode.Name == "radiobutton")
            {
                GetSimpleControlTextOfNearestNode(controlNode, Forms.Last());
            }
        }

        /// <summary>
        /// Clears forms before loading, so if the file fails to load the previous texts are gone,
        /// CurrentLanguage already holds the new name and IsLoaded is false. A missing id
        /// attribute on a top-level node, or a missing name or text attribute, shows up as
        /// NullReferenceException and is rethrown as InvalidXmlNodeException.
        /// </summary>
        public static void LoadFormTexts(string languageName)
        {
            CurrentLanguage = languageName;
            forms.Clear();
            IsLoaded = false;

            LoadXml(languageName);
            bool avaible = false;

            // Expected shape: root, then language nodes with an id attribute, each holding a forms
            // node whose children are form nodes with name and text attributes. Inside a form, the
            // groupboxes, controls, messageboxes and simpletexts children are read and others are
            // skipped. Every top-level node whose id matches is merged into the same list.
            foreach (XmlNode childNode in xmlDoc.DocumentElement.ChildNodes)
            {
                // Only NullReferenceException is wrapped. InvalidXmlNodeException from the
                // helpers, FormatException from isDefault values and ArgumentException from
                // duplicate item texts pass through unchanged.
                try
                {
                    if (childNode.Attributes["id"].Value == languageName)
                    {
                        avaible = true;
                        foreach (XmlNode xn in childNode.ChildNodes)
                        {

                            if (xn.Name == "forms")
                            {
                                foreach (XmlNode formNode in xn.ChildNodes)
                                {
                                    forms.Add(new FormTexts(
                                        formNode.Attributes["name"].Value,
                                        formNode.Attributes["text"].Value));
                                    // Group box names and titles are recorded before the controls
                                    // inside them; the groupboxes node is walked again below to
                                    // read those controls.
                                    GetGroupBoxTextsOfForm(formNode, Forms.Last());

                                    foreach (XmlNode node in formNode.ChildNodes)
                                    {
                                        if (node.Name == "groupboxes")
                                        {
                                            foreach (XmlNode groupboxNode in node.ChildNodes)
                                            {
                                                foreach (XmlNode controlNode in groupboxNode.ChildNodes)
                                                {
                                                    // A section element only groups controls: its
                                                    // children are read as if they sat directly in the
                                                    // group box.
                                                    if (controlNode.Name == "section")
                                                    {
                                                        foreach (XmlNode sectionControlNode in controlNode.ChildNodes)
                                                        {
                                                            LoadControlFromNode(sectionControlNode);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        LoadControlFromNode(controlNode);
                                                    }
                                                }
                                            }
                                        }
                                        else if (node.Name == "controls")
                                        {
                                            foreach (XmlNode controlNode in node)
                                            {
                                                LoadControlFromNode(controlNode);
                                            }
                                        }
                                        else if (node.Name == "messageboxes")
                                            GetMessageBoxesOfForm(node, Forms.Last());
                                        else if (node.Name == "simpletexts")
                                            GetSimpleTextsOfForm(node, Forms.Last());
                                    }
                                }
                            }
                        }
                    }
                }
                catch (NullReferenceException ex)
                {
                    throw new Settings.InvalidXmlNodeException("Hibás xml fájl.", ex);
                }
            }
            // Checked only after the whole file is read. If no id matched,
            // LanguageNotFoundException is thrown and IsLoaded stays false with the form list
            // empty.
            if (!avaible)
                throw new LanguageNotFoundException();
            IsLoaded = true;
        }

        private static void GetSimpleControlTextOfNearestNode(XmlNode controlNode, FormTexts ft)
        {
            // The displayed text is the element's content, not an attribute.
            ft.simpleControls.Add(controlNode.Attributes["name"].Value, controlNode.InnerText);
        }

        private static void GetGroupBoxTextsOfForm(XmlNode xn, FormTexts ft)
        {
            foreach (XmlNode childNode in xn.ChildNodes)
            {
                if (childNode.Name == "groupboxes")
                {
                    foreach (XmlNode groupboxNode in childNode.ChildNodes)
                    {
                        if (groupboxNode.Name == "groupbox")
                        {
                            // Each child needs name and text attributes, and any element other
                            // than groupbox aborts the whole load.
                            ft.groupBoxes.Add(groupboxNode.Attributes["name"].Value, groupboxNode.Attributes["text"].Value);
                        }
                        else
                        {
                            throw new Settings.InvalidXmlNodeException("A groupboxes tagen belül szerepel legalább egy nem groupbox tag.");
                        }
                    }
                }
            }
        }

        private static void GetComboBoxTextOfNearestNode(XmlNode comboboxNode, FormTexts ft)
        {
            Dictionary<string, bool> items = new Dictionary<string, bool>();
            items.Clear();
            foreach (XmlNode itemNode in comboboxNode)
            {
                // Each item needs an isDefault attribute. Convert.ToBoolean accepts "true" or
                // "false" in any letter case and throws FormatException otherwise, and two items
                // with the same text throw ArgumentException.
                items.Add(itemNode.InnerText, Convert.ToBoolean(itemNode.Attributes["isDefault"].Value));
            }
            ft.comboBoxes.Add(comboboxNode.Attributes["name"].Value, items);
        }

        private static void GetListBoxTextOfNearestNode(XmlNode listboxNode, FormTexts ft)
        {
            Dictionary<string, bool> items = new Dictionary<string, bool>();
            items.Clear();
            foreach (XmlNode itemNode in listboxNode)
            {
                // Items follow the same rules as combo box items.
                items.Add(itemNode.InnerText, Convert.ToBoolean(itemNode.Attributes["isDefault"].Value));
            }
            ft.listBoxes.Add(listboxNode.Attributes["name"].Value, items);
        }

        private static void GetMessageBoxesOfForm(XmlNode xn, FormTexts ft)
        {
            foreach (XmlNode childNode in xn.ChildNodes)
            {
                if (childNode.Name == "messagebox")
                {
                    string title = "";
                    string message = "";
                    // Title and message come from child elements; if either is repeated, the last
                    // one wins.
                    foreach (XmlNode innerChildNode in childNode.ChildNodes)
                    {
                        if (innerChildNode.Name == "title")
                        {
                            title = innerChildNode.InnerText;
                        }
                        if (innerChildNode.Name == "message")
                        {
                            message = innerChildNode.InnerText;
                        }
                    }
                    // Both must be non-empty, so a box with only a title aborts the load, naming
                    // the box in the error.
                    if (title != "" && message != "")
                    {
                        // The name attribute becomes the key that MultiLanguage.ShowMessageBox
                        // looks up.
                        ft.MessageBoxes.Add(childNode.Attributes["name"].Value, new MessageBoxStruct(title, message));
                    }
                    else
                    {
                        throw new Settings.InvalidXmlNodeException("Egy messageboxhoz nem szerepel minden adat a beállítófájlban (" + childNode.Attributes["name"].Value + ").");
                    }
                }
                else
                {
                    throw new Settings.InvalidXmlNodeException("A messageboxes tagen belül szerepel legalább egy nem messagebox tag.");
                }
            }
        }

        private static void GetSimpleTextsOfForm(XmlNode xn, FormTexts ft)
        {
            foreach (XmlNode childNode in xn.ChildNodes)
            {
                if (childNode.Name == "simpletext")
                {
                    // Each simpletext's name maps to its content, and any other element under
                    // simpletexts aborts the load.
                    ft.SimpleTexts.Add(childNode.Attributes["name"].Value, childNode.InnerText);
                }
                else
                {
                    throw new Settings.InvalidXmlNodeException("Legalább egy simpletexts element nem simpletext!");
                }
            }
        }

        /// <summary>
        /// Reads the currently loaded document, matching language nodes by their name attribute
        /// rather than id. It walks the first child of the language node, treats its children's
        /// children as forms, and collects every non-combobox control with more than one child into
        /// a table of item name to item text. An unknown language prints a console message and
        /// returns an empty dictionary instead of throwing.
        /// </summary>
        private static Dictionary<string, Hashtable> GetMixedValueControlTexts(string lang)
        {

            Dictionary<string, Hashtable> result = new Dictionary<string, Hashtable>();
            bool avaible = false;

            foreach (XmlNode childNode in xmlDoc.DocumentElement.ChildNodes)
            {
                if (childNode.Attributes["name"].Value == lang)
                {
                    avaible = true;
                    foreach (XmlNode generallyNode in childNode.ChildNodes[0].ChildNodes)
                    {
                        foreach (XmlNode formNode in generallyNode)
                        {
                            foreach (XmlNode controlNode in formNode)
                            {
                                if (controlNode.ChildNodes.Count > 1 &&
                                    controlNode.Name != "combobox")
                                {
                                    Console.WriteLine(controlNode.Attributes["name"].Value);
                                    Hashtable items = new Hashtable();
                                    foreach (XmlNode itemNode in controlNode)
                                    {
                                        items.Add(itemNode.Attributes["name"].Value, itemNode.InnerText);
                                    }
                                    result.Add(controlNode.Attributes["name"].Value, items);
                                }
                            }
                        }
                    }
                }
            }
            if (!avaible)
                Console.WriteLine("Nincs ilyen nyelv.");
            return result;
        }

        /// <summary>
        /// Stores each child's name attribute and content as an other-control text; these are
        /// applied later without forceSearch.
        /// </summary>
        private static void GetOtherControlTextsOfNode(XmlNode xn, FormTexts ft)
        {
            foreach (XmlNode childNode in xn.ChildNodes)
            {
                ft.otherControls.Add(childNode.Attributes["name"].Value, childNode.InnerText);
            }
        }

        public static void LoadAvaibleLanguages()
        {

            #region Funny LocalDirectory Crawler
            // Every file in the folder is examined, and any file not ending in .xml throws
            // InvalidLanguageFileNameException, so the folder may hold language files only.
            string[] fileLangNames = Directory.GetFiles(xmlLanguagesFolder);

            foreach (string item in fileLangNames)
            {
                // For "...\renvirelLang_en.xml", this yields "renvirelLang_en", then
                // "renvirelLang" and "en", giving id "en". A name with no underscore, or with two,
                // throws. Only the part after the underscore is kept.
                string[] temp = item.Split(new char[] { '\\' });
                temp = temp.Last().Split(new char[] { '.' });
                if (temp.Last() != "xml")
                {
                    throw new InvalidLanguageFileNameException(item);
                }
                temp = temp[0].Split(new char[] { '_' });
                if (temp.Length == 2)
                {
                    avaibleLangs.Add(temp[1]);
                    // A local document is used, so the shared one holding the current language is
                    // not replaced.
                    XmlDocument xmlDoc = new XmlDocument() { XmlResolver = null };
                    xmlDoc.Load(item);
                    foreach (XmlNode childNode in xmlDoc.DocumentElement.ChildNodes)
                    {
                        // Dictionary.Add throws ArgumentException if the same name appears twice,
                        // across files or on a repeated call.
                        LangIds.Add(childNode.Attributes["name"].Value, temp[1]);
                    }
                }
                else
                {
                    throw new InvalidLanguageFileNameException(item);
                }
            }

            #endregion
        }

        /// <summary>
        /// Returns the first FormTexts whose name equals Form.Name, so a form's Name must match the
        /// name attribute in the file.
        /// </summary>
        private static FormTexts GetTextsOfForm(System.Windows.Forms.Form form)
        {
            foreach (var item in forms)
            {
                if (item.Name == form.Name)
                {
                    return item;
                }
            }
            throw new FormNotFoundException("Nincs ilyen nevű form a beállítófájlban: " + form.Name + ".");
        }

        /// <summary>
        /// Only container types are considered. A matching one gets the text, and the search at
        /// that level stops without looking inside it. Non-matching containers are searched inside.
        /// Any listed container type can be named here, not only group boxes.
        /// </summary>
        private static void RecursiveSetTextOfGroupBoxes(System.Windows.Forms.Control.ControlCollection controlCollection, DictionaryEntry element)
        {
            foreach (Control control in controlCollection)
            {
                if (IsControlContainer(control))
                {
                    if (element.Key.ToString() == control.Name)
                    {
                        control.Text = element.Value.ToString();
                        break;
                    }
                    else
                        RecursiveSetTextOfGroupBoxes(control.Controls, element);
                }
            }
        }

        public static void ApplySettingsOnTheForm(System.Windows.Forms.Form form)
        {
            FormTexts actFormTexts = GetTextsOfForm(form);

            // Only the form caption goes through ThreadSafeOperation; the control updates below
            // run on the calling thread.
            ThreadSafeOperation.InvokeControlAsync(form, delegate(Form s)
            {
                s.Text = actFormTexts.Text;
            });

            foreach (DictionaryEntry item in actFormTexts.groupBoxes)
            {
                RecursiveSetTextOfGroupBoxes(form.Controls, item);
            }

            foreach (KeyValuePair<string, Dictionary<string, bool>> item in actFormTexts.comboBoxes)
            {
                RecursiveComboBoxSearching(item.Key, item.Value, form.Controls);
            }

            foreach (KeyValuePair<string, Dictionary<string, bool>> item in actFormTexts.listBoxes)
            {
                RecursiveListBoxSearching(item.Key, item.Value, form.Controls);
            }

            // Simple controls use forceSearch, so every same-named control in a collection is set,
            // while other controls stop at the first. Because other controls are applied last, a
            // name present in both ends with the other-control text.
            foreach (DictionaryEntry item in actFormTexts.simpleControls)
            {
                RecursiveSimpleControlSearching(item.Key.ToString(), item.Value.ToString(), form.Controls, true);
            }

            foreach (DictionaryEntry item in actFormTexts.otherControls)
            {
                RecursiveSimpleControlSearching(item.Key.ToString(), item.Value.ToString(), form.Controls);
            }
        }

        /// <summary>
        /// Returns the message boxes of the first form with this name; a missing form throws
        /// SettingsException rather than returning an empty set.
        /// </summary>
        public static Dictionary<string, MessageBoxStruct> GetMessageBoxStuctsOfForm(string formName)
        {
            foreach (var item in forms)
            {
                if (item.Name == formName)
                    return item.MessageBoxes;
            }
            throw new Settings.SettingsException("The language settings file doesn't contains the form name: " + formName + "." );
        }

        public static String GetSimpleTextValueOfForm(string formName, string simpleTextName)
        {
            foreach (var item in forms)
            {
                if (item.Name == formName)
                {
                    // Only the first form with this name is checked, so a missing text throws
                    // instead of searching later same-named forms.
                    if (item.SimpleTexts.Keys.Contains(simpleTextName))
                        return item.SimpleTexts[simpleTextName];
                    else
                        throw new RenvirelException("Nincs ilyen simpletext a beállítófájlban:" + formName + "::" + simpleTextName + ".");
                }
            }
            throw new RenvirelException("Nincs ilyen form a beállítófájlban: " + formName + ".");
        }

        /// <summary>
        /// Texts shared across the program sit under a form named Generally.
        /// </summary>
        public static String GetSimpleTextValueOfGenerallyForm(string simpleTextName)
        {
            return GetSimpleTextValueOfForm("Generally", simpleTextName);
        }
    }
}
