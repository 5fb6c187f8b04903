/*
 * Reads .gis XML files into style and interface objects and answers lookups over them.
 * LoadAllStyles fills lstStyles from the GIS folder, and LoadAllInterfaces fills lstInterfaces
 * from that folder and its Ingame Menu subfolder, so one file can hold both style and script
 * elements. A file whose root GIS element lacks the version in strGameGISversion is skipped as a
 * whole. Each component is built first by LoadInterfaceComponentBase for shared attributes, then
 * by a per-type loader that may call AddEvents. The Get methods scan the lists in load order and
 * return the first match or null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MTV3D65;
using Game;
using System.IO;
using System.Xml;
using Game.BO;

namespace Game.Handlers
{
    public class InterfaceHandler
    {
        /// <summary>
        /// Compared as a plain string with each file's version attribute, so "1.0" loads while
        /// "1.00" or "1" makes the whole file be ignored.
        /// </summary>
        string strGameGISversion = "1.0";

        /// <summary>
        /// Filled only by LoadStyle and searched by GetStyleByName. Nothing here removes entries,
        /// so loading styles twice adds every style again.
        /// </summary>
        public List<StyleBO> lstStyles = new List<StyleBO>();        
        /// <summary>
        /// Filled by LoadInterface, which merges script elements that share an id into one
        /// InterfaceBO. Every component lookup below walks this list and each interface's
        /// lstComponents.
        /// </summary>
        public List<InterfaceBO> lstInterfaces = new List<InterfaceBO>();

        public InterfaceHandler()
        {
         
        }


        #region STYLES

        /// <summary>
        /// Reads only the files directly inside Path\GIS, not subfolders. LoadAllInterfaces reads
        /// this same folder again for script elements.
        /// </summary>
        public void LoadAllStyles(String Path)
        {
            // Path is joined with a backslash and "GIS", so "Data" becomes "Data\GIS". A missing
            // folder makes GetFiles throw a DirectoryNotFoundException.
            string[] files = System.IO.Directory.GetFiles(Path+"\\GIS");

            foreach (string fileName in files)
            {
                // The test looks at the last four characters and is case-sensitive, so "menu.gis"
                // qualifies while "menu.GIS" and "menu.gisx" do not.
                if (fileName.Substring(fileName.Length - 4) == ".gis")
                {
                    LoadStyle(fileName);
                }
            }
        }

        private void LoadStyle(string fileName)
        {
            XmlNodeList Lista;
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, DTDs and external entities named in the file are not fetched while
            // it loads.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(fileName);
            StyleBO NewStyle;

            //Check GIS style version
            string strGISversion = "";
            // SelectNodes("/GIS") matches only a root element named GIS. For any other root the
            // version stays empty and the file is skipped. A GIS root without a version attribute
            // throws a NullReferenceException.
            Lista = xmlDoc.DocumentElement.SelectNodes("/GIS");
            foreach (XmlNode xmlNodeGIS in Lista)
            {
                strGISversion = xmlNodeGIS.Attributes["version"].Value;
            }

            // Nothing is read from a file of another version, and no error is raised for it.
            if (strGameGISversion == strGISversion) 
            {
                // Each style element needs a name attribute. The border, text, background and
                // listitem children are optional. One that is present must have a color child with
                // r, g, b and a attributes, or a NullReferenceException is thrown.
                Lista = xmlDoc.DocumentElement.SelectNodes("/GIS/style");
                foreach (XmlNode xmlNodeStyle in Lista)
                {
                    // A fresh StyleBO is made per element. Colours and font for children that are
                    // left out keep whatever a new StyleBO starts with.
                    NewStyle = new StyleBO();
                    NewStyle.Name = xmlNodeStyle.Attributes["name"].Value;

                    XmlNode xmlNodeborder = xmlNodeStyle.SelectSingleNode("border");

                    if (xmlNodeborder != null)
                    {
                        XmlNode xmlNodeColor = xmlNodeborder.SelectSingleNode("color");
                        // Numbers in GIS files use a decimal point, whatever the current culture.
                        NewStyle.BorderColor = new TV_COLOR(float.Parse(xmlNodeColor.Attributes["r"].Value, CultureInfo.InvariantCulture),
                                                            float.Parse(xmlNodeColor.Attributes["g"].Value, CultureInfo.InvariantCulture),
                                                            float.Parse(xmlNodeColor.Attributes["b"].Value, CultureInfo.InvariantCulture),
                                                            float.Parse(xmlNodeColor.Attributes["a"].Value, CultureInfo.InvariantCulture));
                    }

                    XmlNode xmlNodeText = xmlNodeStyle.SelectSingleNode("text");

                    if (xmlNodeText != null)
                    {
                        // The text element also needs an align attribute, which is stored as
                        // written without checking its value.
                        NewStyle.TextAlignment = xmlNodeText.Attributes["align"].Value;
                        XmlNode xmlNodeColor = xmlNodeText.SelectSingleNode("color");
                        NewStyle.TextColor = new TV_COLOR(float.Parse(xmlNodeColor.Attributes["r"].Value, CultureInfo.InvariantCulture),
                                                            float.Parse(xmlNodeColor.Attributes["g"].Value, CultureInfo.InvariantCulture),
                                                            float.Parse(xmlNodeColor.Attributes["b"].Value, CultureInfo.InvariantCulture),
                                                            float.Parse(xmlNodeColor.Attributes["a"].Value, CultureInfo.InvariantCulture));
                    }

                    XmlNode xmlNodeBackground = xmlNodeStyle.SelectSingleNode("background");

                    if (xmlNodeBackground != null)
                    {
                        XmlNode xmlNodeColor = xmlNodeBackground.SelectSingleNode("color");
                        NewStyle.BackgroundColor = new TV_COLOR(float.Parse(xmlNodeColor.Attributes["r"].Value, CultureInfo.InvariantCulture),
                                                            float.Parse(xmlNodeColor.Attributes["g"].Value, CultureInfo.InvariantCulture),
                                                            float.Parse(xmlNodeColor.Attributes["b"].Value, CultureInfo.InvariantCulture),
                                                            float.Parse(xmlNodeColor.Attributes["a"].Value, CultureInfo.InvariantCulture));
                    }

                    XmlNode xmlNodeListItem = xmlNodeStyle.SelectSingleNode("listitem");

                    if (xmlNodeListItem != null)
                    {
                        XmlNode xmlNodeColor = xmlNodeListItem.SelectSingleNode("color");
                        NewStyle.ListItemColor = new TV_COLOR(float.Parse(xmlNodeColor.Attributes["r"].Value, CultureInfo.InvariantCulture),
                                                       float.Parse(xmlNodeColor.Attributes["g"].Value, CultureInfo.InvariantCulture),
                                                       float.Parse(xmlNodeColor.Attributes["b"].Value, CultureInfo.InvariantCulture),
                                                       float.Parse(xmlNodeColor.Attributes["a"].Value, CultureInfo.InvariantCulture));
                    }

                    XmlNode xmlNodeFont = xmlNodeStyle.SelectSingleNode("font");

                    if (xmlNodeFont != null)
                    {
                        // A font element must have size, bold and corr children, each with a value
                        // attribute. Size goes through int.Parse and bold through bool.Parse,
                        // which accepts "true" or "false" in any letter case. Only corr is parsed
                        // with the invariant culture.
                        XmlNode xmlNodeSize = xmlNodeFont.SelectSingleNode("size");
                        NewStyle.Font = new FontBO();
                        NewStyle.Font.Size = int.Parse(xmlNodeSize.Attributes["value"].Value);

                        XmlNode xmlNodeBold = xmlNodeFont.SelectSingleNode("bold");
                        NewStyle.Font.Bold = bool.Parse(xmlNodeBold.Attributes["value"].Value);

                        XmlNode xmlNodeCorr = xmlNodeFont.SelectSingleNode("corr");
                        NewStyle.Font.Corr = float.Parse(xmlNodeCorr.Attributes["value"].Value, CultureInfo.InvariantCulture);
                    }

                    // Duplicate names are all kept. GetStyleByName then returns the one loaded
                    // first, whether from an earlier file in the GetFiles listing or earlier in
                    // the same file.
                    lstStyles.Add(NewStyle);
                }
            }
        }
        

        //Search style
        public StyleBO GetStyleByName(String Name)
        {
            // Compares Name linearly and by case. Returns null when no style matches, so callers
            // must check the result before using it.
            for (int styleCounter = 0; styleCounter < lstStyles.Count; styleCounter++)
            {
                if (lstStyles[styleCounter].Name == Name)
                {
                    return lstStyles[styleCounter];
                }
            }
            return null;
        }

        #endregion


        #region INTERFACE COMPONENT

        public InterfaceBO GetInterfaceByID(String ID)
        {
            // Returns the first interface with this exact ID, or null. LoadInterface never adds a
            // second interface with an ID already in the list.
            for (int interfaceCounter = 0; interfaceCounter < lstInterfaces.Count; interfaceCounter++)
            {
                if (lstInterfaces[interfaceCounter].ID == ID)
                {
                    return lstInterfaces[interfaceCounter];
                }
            }
            return null;
        }

        public RadioButtonBO GetRadioButtonByID(String ID)
        {

            // Searches every interface's components in load order and compares IDs only among
            // RadioButtonBO items. A button and a radio button can therefore share an ID and each
            // lookup still finds its own. When interfaces repeat an ID, the earlier interface in
            // lstInterfaces wins; null means nothing matched.
            for (int interfaceCounter = 0; interfaceCounter < lstInterfaces.Count; interfaceCounter++)
            {
                for (int interfaceElementCounter = 0; interfaceElementCounter < lstInterfaces[interfaceCounter].lstComponents.Count; interfaceElementCounter++)
                {
                    if (lstInterfaces[interfaceCounter].lstComponents[interfaceElementCounter] is RadioButtonBO)
                    {
                        RadioButtonBO RB;
                        RB = (RadioButtonBO)lstInterfaces[interfaceCounter].lstComponents[interfaceElementCounter];
                        if (RB.ID == ID)
                        {
                            return RB;
                        }
                    }
                }
            }
            return null;
        }

        public ListBO GetListByID(String ID)
        {

            // Same search as GetRadioButtonByID, limited to components that pass the ListBO type
            // test. Like every is test, that test also accepts subclasses.
            for (int interfaceCounter = 0; interfaceCounter < lstInterfaces.Count; interfaceCounter++)
            {
                for (int interfaceElementCounter = 0; interfaceElementCounter < lstInterfaces[interfaceCounter].lstComponents.Count; interfaceElementCounter++)
                {
                    if (lstInterfaces[interfaceCounter].lstComponents[interfaceElementCounter] is ListBO)
                    {
                        ListBO LB;
                        LB = (ListBO)lstInterfaces[interfaceCounter].lstComponents[interfaceElementCounter];
                        if (LB.ID == ID)
                        {
                            return LB;
                        }
                    }
                }
            }
            return null;
        }

        public TextBoxBO GetTextBoxByID(String ID)
        {

            // Same search as GetRadioButtonByID, limited to TextBoxBO components. It returns the
            // first match across all interfaces, or null.
            for (int interfaceCounter = 0; interfaceCounter < lstInterfaces.Count; interfaceCounter++)
            {
                for (int interfaceElementCounter = 0; interfaceElementCounter < lstInterfaces[interfaceCounter].lstComponents.Count; interfaceElementCounter++)
                {
                    if (lstInterfaces[interfaceCounter].lstComponents[interfaceElementCounter] is TextBoxBO)
                    {
                        TextBoxBO TB;
                        TB = (TextBoxBO)lstInterfaces[interfaceCounter].lstComponents[interfaceElementCounter];
                        if (TB.ID == ID)
                        {
                            return TB;
                        }
                    }
                }
            }
            return null;
        }

        public ImageBO GetImageByID(String ID)
        {

            // Same search as GetRadioButtonByID, limited to ImageBO components. It returns the
            // first match across all interfaces, or null.
            for (int interfaceCounter = 0; interfaceCounter < lstInterfaces.Count; interfaceCounter++)
            {
                for (int interfaceElementCounter = 0; interfaceElementCounter < lstInterfaces[interfaceCounter].lstComponents.Count; interfaceElementCounter++)
                {
                    if (lstInterfaces[interfaceCounter].lstComponents[interfaceElementCounter] is ImageBO)
                    {
                        ImageBO IB;
                        IB = (ImageBO)lstInterfaces[interfaceCounter].lstComponents[interfaceElementCounter];
                        if (IB.ID == ID)
                        {
                            return IB;
                        }
                    }
                }
            }
            return null;
        }

        public LabelBO GetLabelByID(String ID)
        {

            // Same search as GetRadioButtonByID, limited to LabelBO components. It returns the
            // first match across all interfaces, or null.
            for (int interfaceCounter = 0; interfaceCounter < lstInterfaces.Count; interfaceCounter++)
            {
                for (int interfaceElementCounter = 0; interfaceElementCounter < lstInterfaces[interfaceCounter].lstComponents.Count; interfaceElementCounter++)
                {
                    if (lstInterfaces[interfaceCounter].lstComponents[interfaceElementCounter] is LabelBO)
                    {
                        LabelBO LB;
                        LB = (LabelBO)lstInterfaces[interfaceCounter].lstComponents[interfaceElementCounter];
                        if (LB.ID == ID)
                        {
                            return LB;
                        }
                    }
                }
            }
            return null;
        }

        public ButtonBO GetButtonByID(String ID)
        {

            // Same search as GetRadioButtonByID, limited to ButtonBO components. It returns the
            // first match across all interfaces, or null.
            for (int interfaceCounter = 0; interfaceCounter < lstInterfaces.Count; interfaceCounter++)
            {
                for (int interfaceElementCounter = 0; interfaceElementCounter < lstInterfaces[interfaceCounter].lstComponents.Count; interfaceElementCounter++)
                {
                    if (lstInterfaces[interfaceCounter].lstComponents[interfaceElementCounter] is ButtonBO)
                    {
                        ButtonBO B;
                        B = (ButtonBO)lstInterfaces[interfaceCounter].lstComponents[interfaceElementCounter];
                        if (B.ID == ID)
                        {
                            return B;
                        }
                    }
                }
            }
            return null;
        }

        public List<RadioButtonBO> GetRadioButtonGroupByID(int GroupID)
        {
            // Always returns a new list, empty rather than null when no radio button has this
            // number. Buttons from different interfaces with the same number end up in one list,
            // so group 1 used in two menus returns both sets. Radio buttons loaded without a
            // selection element have Group 0, so asking for 0 returns all of them.
            List<RadioButtonBO> lstRB = new List<RadioButtonBO>();

            for (int interfaceCounter = 0; interfaceCounter < lstInterfaces.Count; interfaceCounter++)
            {
                for (int interfaceElementCounter = 0; interfaceElementCounter < lstInterfaces[interfaceCounter].lstComponents.Count; interfaceElementCounter++)
                {
                    if (lstInterfaces[interfaceCounter].lstComponents[interfaceElementCounter] is RadioButtonBO)
                    {
                        RadioButtonBO RB;
                        RB = (RadioButtonBO)lstInterfaces[interfaceCounter].lstComponents[interfaceElementCounter];
                        if (RB.Group == GroupID)
                        {
                            lstRB.Add(RB);
                        }
                    }
                } 
            }
            return lstRB;
        }

        public CheckboxBO GetCheckBoxByID(String ID)
        {

            // Same search as GetRadioButtonByID, limited to CheckboxBO components. It returns the
            // first match across all interfaces, or null.
            for (int interfaceCounter = 0; interfaceCounter < lstInterfaces.Count; interfaceCounter++)
            {
                for (int interfaceElementCounter = 0; interfaceElementCounter < lstInterfaces[interfaceCounter].lstComponents.Count; interfaceElementCounter++)
                {
                    if (lstInterfaces[interfaceCounter].lstComponents[interfaceElementCounter] is CheckboxBO)
                    {
                        CheckboxBO CB;
                        CB = (CheckboxBO)lstInterfaces[interfaceCounter].lstComponents[interfaceElementCounter];
                        if (CB.ID == ID)
                        {
                            return CB;
                        }
                    }
                }
            }
            return null;
        }


        public InterfaceComponentBO GetParentControlByID(String ID)
        {

            // Unlike the typed lookups, compares the ID of every component whatever its type and
            // returns the first match. If a panel and a button loaded from one script share an ID,
            // the panel is returned, because LoadInterface adds panels before buttons.
            for (int interfaceCounter = 0; interfaceCounter < lstInterfaces.Count; interfaceCounter++)
            {
                for (int interfaceElementCounter = 0; interfaceElementCounter < lstInterfaces[interfaceCounter].lstComponents.Count; interfaceElementCounter++)
                {
                    InterfaceComponentBO CB;
                    CB = (InterfaceComponentBO)lstInterfaces[interfaceCounter].lstComponents[interfaceElementCounter];
                    if (CB.ID == ID)
                    {
                        return CB;
                    }
                }
            }
            return null;
        }
        #endregion


        #region INTERFACE
        /// <summary>
        /// Loads GIS first and then GIS\Ingame Menu. A script in the subfolder whose id matches one
        /// from GIS is merged into it: its name and visibility overwrite the earlier ones and its
        /// components are appended. LoadAllStyles does not read the subfolder.
        /// </summary>
        public void LoadAllInterfaces(String Path)
        {
            LoadInterfaceFromFolder(Path, "\\GIS");
            LoadInterfaceFromFolder(Path, "\\GIS\\Ingame Menu");
        }
        private void LoadInterfaceFromFolder(string Path, string folder)
        {
            // Lists files without recursion and applies the same case-sensitive ".gis" test as
            // LoadAllStyles. The folder is appended to Path directly, so it must begin with a
            // backslash.
            string[] files = System.IO.Directory.GetFiles(Path + folder);

            foreach (string fileName in files)
            {
                if (fileName.Substring(fileName.Length - 4) == ".gis")
                {
                    LoadInterface(fileName);
                }
            }
        }

        private void LoadInterface(string fileName)
        {
            XmlNodeList Lista;
            XmlDocument xmlDoc = new XmlDocument();
            // Loading mirrors LoadStyle: no external resolution, the same root and version check,
            // and a file of another version is skipped without an error.
            xmlDoc.XmlResolver = null;
            //Check GIS style version
            xmlDoc.Load(fileName);
            string strGISversion = "";
            Lista = xmlDoc.DocumentElement.SelectNodes("/GIS");
            foreach (XmlNode xmlNodeGIS in Lista)
            {
                strGISversion = xmlNodeGIS.Attributes["version"].Value;
            }

            if (strGameGISversion == strGISversion)
            {
                // Each script element becomes, or is merged into, one InterfaceBO. It needs id,
                // name and visible attributes. Here visible is required, unlike on components
                // where it defaults to true.
                Lista = xmlDoc.DocumentElement.SelectNodes("/GIS/script");

                foreach (XmlNode xmlNodeScript in Lista)
                {
                    InterfaceBO newInterface = new InterfaceBO();


                    //If it already exists, reuse it.
                    string newInterfaceID = xmlNodeScript.Attributes["id"].Value;
                    // Looks linearly for an earlier interface with this id. When one is found, the
                    // InterfaceBO made above is dropped and the existing one receives the fields
                    // and components below.
                    for (int interfaceCounter = 0; interfaceCounter < lstInterfaces.Count; interfaceCounter++)
                    {
                        if (lstInterfaces[interfaceCounter].ID == newInterfaceID)
                        {
                            newInterface = lstInterfaces[interfaceCounter];
                            break;
                        }
                    }


                    // These overwrite the values of a reused interface, so for a repeated id the
                    // last file loaded decides Name and Visible.
                    newInterface.ID = xmlNodeScript.Attributes["id"].Value;
                    newInterface.Name = xmlNodeScript.Attributes["name"].Value;
                    newInterface.Visible = bool.Parse(xmlNodeScript.Attributes["visible"].Value);


                    XmlNodeList lstPanels;
                    // Children are read by type in a fixed order: panels, buttons, lines, labels,
                    // lists, radio buttons, check boxes, text boxes, images. lstComponents follows
                    // that order, not the file's, so a label written before a panel still lands
                    // after it. SelectNodes reads only direct children and is case-sensitive, so
                    // those elements must be spelled "RadioButton" and "CheckBox".
                    lstPanels = xmlNodeScript.SelectNodes("panel");

                    foreach (XmlNode xmlNodeInterfacePanel in lstPanels)
                    {
                        PanelBO newPanel = new PanelBO();
                        // The base loader runs first because the per-type loaders read the Style
                        // it sets, for example as the hover style fallback.
                        LoadInterfaceComponentBase(newPanel, xmlNodeInterfacePanel);
                        LoadInterfacePanel(newPanel, xmlNodeInterfacePanel);
                        newInterface.lstComponents.Add(newPanel);
                    }

                    XmlNodeList lstButtons;
                    lstButtons = xmlNodeScript.SelectNodes("button");

                    foreach (XmlNode xmlNodeInterfaceButton in lstButtons)
                    {
                        ButtonBO newButton = new ButtonBO();
                        LoadInterfaceComponentBase(newButton, xmlNodeInterfaceButton);
                        LoadInterfaceButton(newButton, xmlNodeInterfaceButton);
                        newInterface.lstComponents.Add(newButton);
                    }

                    XmlNodeList lstLines;
                    lstLines = xmlNodeScript.SelectNodes("line");

                    foreach (XmlNode xmlNodeInterfaceLine in lstLines)
                    {
                        // Lines get only the shared attributes, with no type-specific loader and
                        // no events.
                        LineBO newLine =  new LineBO();
                        LoadInterfaceComponentBase(newLine, xmlNodeInterfaceLine);
                        newInterface.lstComponents.Add(newLine);
                    }

                    XmlNodeList lstLabels;
                    lstLabels = xmlNodeScript.SelectNodes("label");

                    foreach (XmlNode xmlNodeInterfaceLabel in lstLabels)
                    {
                        LabelBO newLabel = new LabelBO();
                        LoadInterfaceComponentBase(newLabel, xmlNodeInterfaceLabel);
                        LoadInterfaceLabel(newLabel, xmlNodeInterfaceLabel);
                        newInterface.lstComponents.Add(newLabel);
                    }

                    XmlNodeList lstList;
                    lstList = xmlNodeScript.SelectNodes("list");

                    foreach (XmlNode xmlNodeInterfaceList in lstList)
                    {
                        ListBO newList = new ListBO();
                        LoadInterfaceComponentBase(newList, xmlNodeInterfaceList);
                        LoadInterfaceList(newList, xmlNodeInterfaceList);
                        newInterface.lstComponents.Add(newList);
                    }

                    XmlNodeList lstRadioButton;
                    lstRadioButton = xmlNodeScript.SelectNodes("RadioButton");

                    foreach (XmlNode xmlNodeInterfaceRadioButton in lstRadioButton)
                    {
                        RadioButtonBO newRadioButton = new RadioButtonBO();
                        LoadInterfaceComponentBase(newRadioButton, xmlNodeInterfaceRadioButton);
                        LoadInterfaceRadioButton(newRadioButton, xmlNodeInterfaceRadioButton);
                        newInterface.lstComponents.Add(newRadioButton);
                    }

                    XmlNodeList lstCheckBox;
                    lstCheckBox = xmlNodeScript.SelectNodes("CheckBox");

                    foreach (XmlNode xmlNodeInterfaceCheckBox in lstCheckBox)
                    {
                        CheckboxBO newCheckBox = new CheckboxBO();
                        LoadInterfaceComponentBase(newCheckBox, xmlNodeInterfaceCheckBox);
                        LoadInterfaceCheckbox(newCheckBox, xmlNodeInterfaceCheckBox);
                        newInterface.lstComponents.Add(newCheckBox);
                    }

                    XmlNodeList lstTextBox;
                    lstTextBox = xmlNodeScript.SelectNodes("textbox");

                    foreach (XmlNode xmlNodeInterfaceTextBox in lstTextBox)
                    {
                        TextBoxBO newTextBox = new TextBoxBO();
                        LoadInterfaceComponentBase(newTextBox, xmlNodeInterfaceTextBox);
                        LoadInterfaceTextBox(newTextBox, xmlNodeInterfaceTextBox);
                        newInterface.lstComponents.Add(newTextBox);
                    }


                    XmlNodeList lstImage;
                    lstImage = xmlNodeScript.SelectNodes("image");

                    foreach (XmlNode xmlNodeInterfaceImage in lstImage)
                    {
                        ImageBO newImage = new ImageBO();
                        LoadInterfaceComponentBase(newImage, xmlNodeInterfaceImage);
                        LoadInterfaceImage(newImage, xmlNodeInterfaceImage);
                        newInterface.lstComponents.Add(newImage);
                    }

                    // A reused interface is already in the list.
                    if (!lstInterfaces.Contains(newInterface))
                    {
                        // An interface's position in lstInterfaces is fixed by the first file that
                        // defined its id.
                        lstInterfaces.Add(newInterface);
                    }

                }
            }
        }

        private void LoadInterfaceComponentBase(InterfaceComponentBO NewComponent, XmlNode xmlNodeInterfaceComponent)
        {
            // The id and style attributes are required, and a missing one throws a
            // NullReferenceException. parentpanelid defaults to the string "0", not to null.
            NewComponent.ID = xmlNodeInterfaceComponent.Attributes["id"].Value;
            if (xmlNodeInterfaceComponent.Attributes["parentpanelid"] != null)
            {
                NewComponent.ParentPanelID = xmlNodeInterfaceComponent.Attributes["parentpanelid"].Value;
            }
            else
            {
                NewComponent.ParentPanelID = "0";
            }

            // Must be set before any per-type loader runs. The button, label, image and list
            // loaders copy it as the hover style when hoverstyle is left out.
            NewComponent.Style = xmlNodeInterfaceComponent.Attributes["style"].Value;


            if (xmlNodeInterfaceComponent.Attributes["visible"] != null)
            {
                // Visible is optional here and defaults to true, while border visible below
                // defaults to false.
                NewComponent.Visible = bool.Parse(xmlNodeInterfaceComponent.Attributes["visible"].Value);
            }
            else
            {
                NewComponent.Visible = true;
            }

            //<position align="left" x="10" y="10" />
            if (xmlNodeInterfaceComponent.SelectSingleNode("position") != null)
            {
                // Without a position element, Position and Alignment are not assigned and keep the
                // values a new component starts with. With one, x and y are required and align
                // defaults to "left".
                XmlNode xmlNodeInterfaceComponentPosition = xmlNodeInterfaceComponent.SelectSingleNode("position");
                NewComponent.Position = new TV_2DVECTOR(float.Parse(xmlNodeInterfaceComponentPosition.Attributes["x"].Value, CultureInfo.InvariantCulture),
                                                           float.Parse(xmlNodeInterfaceComponentPosition.Attributes["y"].Value, CultureInfo.InvariantCulture));
                if (xmlNodeInterfaceComponentPosition.Attributes["align"] != null)
                {
                    NewComponent.Alignment = xmlNodeInterfaceComponentPosition.Attributes["align"].Value;
                }
                else
                {
                    NewComponent.Alignment = "left";
                }
            }

            //<margin top ="0" bottom="0" left ="0" right="0"/>
            XmlNode xmlNodeInterfaceComponentMargin = xmlNodeInterfaceComponent.SelectSingleNode("margin");
            // Margin and padding are all or nothing: if the element exists, top, bottom, left and
            // right must all be present, so <margin top="2"/> alone throws.
            if (xmlNodeInterfaceComponentMargin != null)
            {
                NewComponent.TopMargin = float.Parse(xmlNodeInterfaceComponentMargin.Attributes["top"].Value, CultureInfo.InvariantCulture);
                NewComponent.BottomMargin = float.Parse(xmlNodeInterfaceComponentMargin.Attributes["bottom"].Value, CultureInfo.InvariantCulture);
                NewComponent.RightMargin = float.Parse(xmlNodeInterfaceComponentMargin.Attributes["right"].Value, CultureInfo.InvariantCulture);
                NewComponent.LeftMargin = float.Parse(xmlNodeInterfaceComponentMargin.Attributes["left"].Value, CultureInfo.InvariantCulture);
            }

            //<padding top ="0" bottom="0" left ="0" right="0"/>
            XmlNode xmlNodeInterfaceComponentPadding = xmlNodeInterfaceComponent.SelectSingleNode("padding");
            if (xmlNodeInterfaceComponentPadding != null)
            {
                NewComponent.TopPadding = float.Parse(xmlNodeInterfaceComponentPadding.Attributes["top"].Value, CultureInfo.InvariantCulture);
                NewComponent.BottomPadding = float.Parse(xmlNodeInterfaceComponentPadding.Attributes["bottom"].Value, CultureInfo.InvariantCulture);
                NewComponent.RightPadding = float.Parse(xmlNodeInterfaceComponentPadding.Attributes["right"].Value, CultureInfo.InvariantCulture);
                NewComponent.LeftPadding = float.Parse(xmlNodeInterfaceComponentPadding.Attributes["left"].Value, CultureInfo.InvariantCulture);
            }

            //<alignment vertical="center" horizontal="center" />
            if (xmlNodeInterfaceComponent.SelectSingleNode("alignment") != null)
            {
                // Either attribute may be left out on its own. Without an alignment element,
                // neither property is assigned.
                XmlNode xmlNodeInterfaceComponentAlignment = xmlNodeInterfaceComponent.SelectSingleNode("alignment");
                if (xmlNodeInterfaceComponentAlignment.Attributes["vertical"] != null)
                {
                    NewComponent.VerticalAlignment = xmlNodeInterfaceComponentAlignment.Attributes["vertical"].Value;
                }
                else
                {
                    // A missing vertical value gets "top" and a missing horizontal value "left".
                    NewComponent.VerticalAlignment = "top";
                }
                if (xmlNodeInterfaceComponentAlignment.Attributes["horizontal"] != null)
                {
                    NewComponent.HorizontalAlignment = xmlNodeInterfaceComponentAlignment.Attributes["horizontal"].Value;
                }
                else
                {
                    NewComponent.HorizontalAlignment = "left";
                }
            }

            //<size width="48" height="38"/>
            XmlNode xmlNodeInterfaceComponentSize = xmlNodeInterfaceComponent.SelectSingleNode("size");
            // A missing width or height becomes -1, so <size width="48"/> gives Width 48 and
            // Height -1. Without a size element both keep their starting values.
            if (xmlNodeInterfaceComponentSize != null)
            {
                if (xmlNodeInterfaceComponentSize.Attributes["height"] != null)
                {
                    NewComponent.Height = float.Parse(xmlNodeInterfaceComponentSize.Attributes["height"].Value, CultureInfo.InvariantCulture);
                }
                else
                {
                    NewComponent.Height = -1;
                }
                if (xmlNodeInterfaceComponentSize.Attributes["width"] != null)
                {
                    NewComponent.Width = float.Parse(xmlNodeInterfaceComponentSize.Attributes["width"].Value, CultureInfo.InvariantCulture);
                }
                else
                {
                    NewComponent.Width = -1;
                }
            }

            //<border visible="false" />
            XmlNode xmlNodeInterfaceComponentBorder = xmlNodeInterfaceComponent.SelectSingleNode("border");
            // A border element must carry visible. With no border element, BorderVisible is false.
            if (xmlNodeInterfaceComponentBorder != null)
            {
                NewComponent.BorderVisible = bool.Parse(xmlNodeInterfaceComponentBorder.Attributes["visible"].Value);
            }
            else
            {
                NewComponent.BorderVisible = false;
            }

            //<background image="aboutbox/layer1_background.png"/>
            XmlNode xmlNodeInterfaceComponentBackground = xmlNodeInterfaceComponent.SelectSingleNode("background");
            // The image name loses its last four characters, so "aboutbox/layer1_background.png"
            // becomes "aboutbox/layer1_background"; this removes a four-character extension such
            // as ".png". A name shorter than four characters makes Substring throw. repeat
            // defaults to "none".
            if (xmlNodeInterfaceComponentBackground != null)
            {
                String BackgroundName = xmlNodeInterfaceComponentBackground.Attributes["image"].Value;
                NewComponent.BackgroundTextureName = BackgroundName.Substring(0, BackgroundName.Length - 4);
                if (xmlNodeInterfaceComponentBackground.Attributes["repeat"] != null)
                {
                    NewComponent.BackgroundRepeat = xmlNodeInterfaceComponentBackground.Attributes["repeat"].Value;
                }
                else
                {
                    NewComponent.BackgroundRepeat = "none";
                }
            }
        }

        private void LoadInterfaceCheckbox(CheckboxBO NewCheckbox, XmlNode xmlNodeInterfaceCheckbox)
        {
            // Check boxes have no hover style fallback: hoverstyle is required here, unlike for
            // buttons, labels, images and lists.
            NewCheckbox.StyleHover = xmlNodeInterfaceCheckbox.Attributes["hoverstyle"].Value;    

            XmlNode xmlNodeText = xmlNodeInterfaceCheckbox.SelectSingleNode("text");
            if (xmlNodeText != null)
            {
                NewCheckbox.Text = xmlNodeText.Attributes["text"].Value;             
            }

            // When images is present, both unchecked and checked are required and lose four
            // characters, as background names do. Without it the texture names stay unset.
            XmlNode xmlNodeImages = xmlNodeInterfaceCheckbox.SelectSingleNode("images");
            if (xmlNodeImages != null)
            {
                String CBName = xmlNodeImages.Attributes["unchecked"].Value;
                NewCheckbox.UncheckedTextureName = CBName.Substring(0, CBName.Length - 4);
                CBName = xmlNodeImages.Attributes["checked"].Value;
                NewCheckbox.CheckedTextureName = CBName.Substring(0, CBName.Length - 4);   
            }

            // Onclick events are added to the check box's own list after all other fields are
            // read.
            AddEvents(xmlNodeInterfaceCheckbox, NewCheckbox.lstEvents);
        }

        private void LoadInterfaceRadioButton(RadioButtonBO NewRadioButton, XmlNode xmlNodeInterfaceRadioButton)
        {
            // Like check boxes, radio buttons require hoverstyle.
            NewRadioButton.StyleHover = xmlNodeInterfaceRadioButton.Attributes["hoverstyle"].Value;

            XmlNode xmlNodeText = xmlNodeInterfaceRadioButton.SelectSingleNode("text");
            if (xmlNodeText != null)
            {
                NewRadioButton.Text = xmlNodeText.Attributes["text"].Value; 
            }

            XmlNode xmlNodeImages = xmlNodeInterfaceRadioButton.SelectSingleNode("images");
            if (xmlNodeImages != null)
            {
                String RBName = xmlNodeImages.Attributes["unchecked"].Value;
                NewRadioButton.UncheckedTextureName = RBName.Substring(0, RBName.Length - 4);
                RBName = xmlNodeImages.Attributes["checked"].Value;
                NewRadioButton.CheckedTextureName = RBName.Substring(0, RBName.Length - 4);
            }

            //<selection checked="true" value="1" group="1" />
            XmlNode xmlNodeSelection = xmlNodeInterfaceRadioButton.SelectSingleNode("selection");
            // Inside selection, checked, value and group are all required. group goes through
            // int.Parse, so "1" works and "one" throws a FormatException. Without selection the
            // button is unselected, with group 0 and no value.
            if (xmlNodeSelection != null)
            {
                NewRadioButton.Selected = bool.Parse(xmlNodeSelection.Attributes["checked"].Value);   
                NewRadioButton.Value = xmlNodeSelection.Attributes["value"].Value; 
                NewRadioButton.Group = int.Parse(xmlNodeSelection.Attributes["group"].Value);   
            }

            AddEvents(xmlNodeInterfaceRadioButton, NewRadioButton.lstEvents);
        }

        private void LoadInterfacePanel(PanelBO NewPanel, XmlNode xmlNodeInterfacePanel)
        {
            // Besides the shared attributes, panels take only their onclick events.
            AddEvents(xmlNodeInterfacePanel, NewPanel.lstEvents);
        }

        private void LoadInterfaceButton(ButtonBO NewButton, XmlNode xmlNodeInterfaceButton)
        {
            // Without hoverstyle, StyleHover is set to the same name as Style.
            if (xmlNodeInterfaceButton.Attributes["hoverstyle"] != null)
            {
                NewButton.StyleHover = xmlNodeInterfaceButton.Attributes["hoverstyle"].Value;
            }
            else
            {
                NewButton.StyleHover = NewButton.Style;
            }

            //<text text="Exit" />

            XmlNode xmlNodeText = xmlNodeInterfaceButton.SelectSingleNode("text");
            if (xmlNodeText != null)
            {
                // OriginalText keeps the text as loaded for RestoreText, as labels do.
                NewButton.OriginalText = xmlNodeText.Attributes["text"].Value;
                NewButton.Text = xmlNodeText.Attributes["text"].Value;
            }

            // Button events are read after the text, into the button's own list.
            AddEvents(xmlNodeInterfaceButton, NewButton.lstEvents);
        }

        private void LoadInterfaceLabel(LabelBO NewLabel, XmlNode xmlNodeInterfaceLabel)
        {
            // Labels get a hover style and text here but load no events.
            if (xmlNodeInterfaceLabel.Attributes["hoverstyle"] != null)
            {
                NewLabel.StyleHover = xmlNodeInterfaceLabel.Attributes["hoverstyle"].Value;
            }
            else
            {
                NewLabel.StyleHover = NewLabel.Style;
            }

            XmlNode xmlNodeText = xmlNodeInterfaceLabel.SelectSingleNode("text");
            if (xmlNodeText != null)
            {                
                // Without a text element, both OriginalText and Text stay unset.
                NewLabel.OriginalText = xmlNodeText.Attributes["text"].Value;
                NewLabel.Text = xmlNodeText.Attributes["text"].Value;
            }
        }

        private void LoadInterfaceTextBox(TextBoxBO NewTextBox, XmlNode xmlNodeInterfaceTextBox)
        {
            // Text boxes require hoverstyle and, like labels, load no events.
            NewTextBox.StyleHover = xmlNodeInterfaceTextBox.Attributes["hoverstyle"].Value;

            XmlNode xmlNodeText = xmlNodeInterfaceTextBox.SelectSingleNode("text");
            if (xmlNodeText != null)
            {
                NewTextBox.OriginalText = xmlNodeText.Attributes["text"].Value;
                NewTextBox.Text = xmlNodeText.Attributes["text"].Value;
            }
        }

        private void LoadInterfaceImage(ImageBO NewImage, XmlNode xmlNodeInterfaceImage)
        {
            // Images fall back to Style for the hover style, as buttons and labels do.
            if (xmlNodeInterfaceImage.Attributes["hoverstyle"] != null)
            {
                NewImage.StyleHover = xmlNodeInterfaceImage.Attributes["hoverstyle"].Value;
            }
            else
            {
                NewImage.StyleHover = NewImage.Style;
            }

            //<image name="./images/graLogosLoadingImg1.jpg" />

            XmlNode xmlNodeImage = xmlNodeInterfaceImage.SelectSingleNode("image");
            // Without an image child element, ImageName is not assigned.
            if (xmlNodeImage != null)
            {
                // The last four characters are dropped as the extension, as for the background and
                // check-box textures, so the name matches the loaded interface texture.
                String ImageName = xmlNodeImage.Attributes["name"].Value;
                NewImage.ImageName = ImageName.Substring(0, ImageName.Length - 4);
            }       
        }

        private void LoadInterfaceList(ListBO NewList, XmlNode xmlNodeInterfaceList)
        {
            // Lists fall back to Style for the hover style, as buttons do.
            if (xmlNodeInterfaceList.Attributes["hoverstyle"] != null)
            {
                NewList.StyleHover = xmlNodeInterfaceList.Attributes["hoverstyle"].Value;
            }
            else
            {
                NewList.StyleHover = NewList.Style;
            }

           // <items>
           //<item text="errtxt005eng" selected ="true" />
           //<item text="errtxt006eng" selected ="false" />
           // </items>

            XmlNode xmlNodeItems = xmlNodeInterfaceList.SelectSingleNode("items");

            // multiselect is optional and defaults to false. Only the flag is stored; item
            // selected values are not checked against it, so several items can be marked selected
            // while it is false.
            if (xmlNodeInterfaceList.Attributes["multiselect"] != null)
            {
                NewList.MultiSelect = bool.Parse(xmlNodeInterfaceList.Attributes["multiselect"].Value);
            }
            else
            {
                NewList.MultiSelect = false;
            }

            if (xmlNodeItems != null)
            {         
                // Items keep the file's order. Each needs a text attribute, which goes to the
                // ListItemBO constructor, and selected defaults to false. Each item collects its
                // own onclick events, separate from the list's.
                foreach (XmlNode xmlNodeItem in xmlNodeItems.SelectNodes("item"))
                {
                    ListItemBO newItem = new ListItemBO(xmlNodeItem.Attributes["text"].Value);
                    if (xmlNodeItem.Attributes["selected"] != null)
                    {
                        newItem.Selected = bool.Parse(xmlNodeItem.Attributes["selected"].Value);
                    }
                    else
                    {
                        newItem.Selected = false;
                    }
                    AddEvents(xmlNodeItem, newItem.lstEvents);
                    NewList.lstItems.Add(newItem);
                }
            }

            // List-level events are read last, after all items.
            AddEvents(xmlNodeInterfaceList, NewList.lstEvents);
        }

        private void AddEvents(XmlNode xmlNodeInterfaceComponent, List<EventBO> lstEvents)
        {
            // Reads every direct events child and every onclick inside each, appending one EventBO
            // per onclick in document order. Other element names under events are ignored. The
            // list passed in is added to, not cleared.
            foreach (XmlNode xmlNodeInterfaceEvent in xmlNodeInterfaceComponent.SelectNodes("events"))
            {
                foreach (XmlNode xmlNodeOnClick in xmlNodeInterfaceEvent.SelectNodes("onclick"))
                {
                    if (xmlNodeOnClick != null)
                    {
                        EventBO newEvent = new EventBO();

                        // command and parameter1 are required, and a missing one throws a
                        // NullReferenceException.
                        newEvent.Command = xmlNodeOnClick.Attributes["command"].Value;
                        newEvent.Parameter1 = xmlNodeOnClick.Attributes["parameter1"].Value;
                        // parameter2 to parameter6 are optional and each is set only when present.
                        // An onclick with parameter3 but no parameter2 leaves Parameter2 at its
                        // starting value.
                        if (xmlNodeOnClick.Attributes["parameter2"] != null)
                        {
                            newEvent.Parameter2 = xmlNodeOnClick.Attributes["parameter2"].Value;
                        }
                        if (xmlNodeOnClick.Attributes["parameter3"] != null)
                        {
                            newEvent.Parameter3 = xmlNodeOnClick.Attributes["parameter3"].Value;
                        }
                        if (xmlNodeOnClick.Attributes["parameter4"] != null)
                        {
                            newEvent.Parameter4 = xmlNodeOnClick.Attributes["parameter4"].Value;
                        }
                        if (xmlNodeOnClick.Attributes["parameter5"] != null)
                        {
                            newEvent.Parameter5 = xmlNodeOnClick.Attributes["parameter5"].Value;
                        }
                        if (xmlNodeOnClick.Attributes["parameter6"] != null)
                        {
                            newEvent.Parameter6 = xmlNodeOnClick.Attributes["parameter6"].Value;
                        }

                        lstEvents.Add(newEvent);
                    }
                }
            }
        }
        #endregion
        
    }
}
