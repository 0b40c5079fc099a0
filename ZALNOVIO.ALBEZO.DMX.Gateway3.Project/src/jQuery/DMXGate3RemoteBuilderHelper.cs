/*
 * Turns DMX group definitions into jQuery Mobile style HTML pages. It composes Token objects into
 * lists, tables, sliders, switches and buttons and returns their built markup. XML is deserialized
 * into a DMXGroupCollection, and GetDMXGroupTemplate classifies a group so a caller can pick the
 * matching BuildPage_* method. Each page comes in a master variant or a slave variant whose
 * sliders carry no change handler. Every page builder except the dimming one collects the shown
 * object numbers and HTML ids into a varDMXPolling and appends it to m_listDMXPollingVars. The
 * builders read m_Texte, m_MenuItems, the header button fields and that list, so these must be set
 * before any page is built.
 */
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.jQuery
{
    /// <summary>
    /// The base class supplies the fireMsgDebug, fireMsgInfo and fireMsgException calls used here
    /// for logging. Nearly everything is protected, so a derived class supplies the data fields and
    /// calls the page builders. Only the TXT2_ message keys and Translator are public.
    /// </summary>
    public class DMXGate3RemoteBuilderHelper : ZALNOVIO.ALBEZO.Core.Helper.ALBEZOLogEvents
    {
        /// <summary>
        /// Text keys. AddTextSelectIDS registers each of them in m_Texte, and the builders read the
        /// translated label back through m_Texte.Value(key). Each key string is used as given, so
        /// renaming a value changes which entry is looked up, while renaming the constant does not.
        /// </summary>
        protected const string TXT_APP_TITLE = "AppTitle";
        protected const string TXT_LANGUAGE = "Language";
        protected const string TXT_MENU = "Menu";
        protected const string TXT_COLOR = "Color";
        protected const string TXT_DMX_GROUPES = "DmxGroups";
        protected const string TXT_COLOR_PALETTE = "ColorPalette";
        protected const string TXT_COLOR_SELECTION = "ColorSelection";
        protected const string TXT_COLOR_TAKE = "ColorTake";
        protected const string TXT_COLOR_R = "ColorR";
        protected const string TXT_COLOR_G = "ColorG";
        protected const string TXT_COLOR_B = "ColorB";
        protected const string TXT_SCENE_CREATE = "SceneCreate";
        protected const string TXT_SCENE_RECALL = "SceneRecall";
        protected const string TXT_SCENE_EDIT = "SceneEdit";
        protected const string TXT_DMXGRPS_FILTER = "DMXGrpsFilter";
        protected const string TXT_DIMMING_UP = "DimmingUp";
        protected const string TXT_DIMMING_DOWN = "DimmingDown";
        protected const string TXT_DIMMING_STOP = "DimmingStop";
        protected const string TXT_COLOR_FROM_PALETTE = "ColorFromPalette";
        protected const string TXT_COLOR_FROM_PICKER = "ColorFromPicker";
        /// <summary>
        /// Label of the apply button that the MRGBW master page places below its White and Master
        /// sliders.
        /// </summary>
        protected const string TXT_BUTTON_ANWENDEN = "Anwenden";
        protected const string TXT_BUTTON_BACK = "ButtonBack";
        protected const string TXT_BUTTON_UPDATE = "BtnHeaderUpdate";
        protected const string TXT_SWITCH_OFF = "SwitchOff";
        protected const string TXT_SWITCH_ON = "SwitchOn";
        protected const string TXT_SCENE_NAME = "SceneName";
        protected const string TXT_DO_SELECT_SCENE = "TxtDoSelectScene";
        protected const string TXT_OPTIONS = "TxtOptions";
        protected const string TXT_NAME = "TxtName";
        protected const string TXT_DATE_CREADED = "TxtDateCreated";
        protected const string TXT_RAMPE = "TxtRampe";
        protected const string TXT_MASTER = "TxtMaster";
        protected const string TXT_START_MASTER = "TxtStartMaster";
        protected const string TXT_START_SLAVE = "TxtStartSlave";
        protected const string TXT_PAGE_DMX_GROUPS_SELECT = "TxtPageDmxGroupsSelect";
        protected const string TXT_DMX_GROUPS_SELECT_FILTER = "TxtDmxGroupsSelectFilter";
        //Version
        protected const string TXT_VERSION_DMXG3 = "TxtVersionDmxGate3";
        protected const string TXT_VERSION_XPORTPRO = "TxtVersionXportPro";
        protected const string TXT_VERSION_REMOTE = "TxtVersionRemote";
        protected const string TXT_VERSION_GATEWAY = "TxtVersionGateway";
        //Diagnose
        protected const string TXT_DMX_DIAGNOSE = "TxtDmxDiagnose";
        protected const string TXT_DMX_DIAGNOSE_ON_OFF = "TxtDmxDiagnoseOnOff";
        protected const string TXT_DMX_DIAGNOSE_CHANNEL = "TxtDmxDiagnoseChannel";
        protected const string TXT_DMX_DIAGNOSE_VALUE = "TxtDmxDiagnoseValue";
        //Buttons
        protected const string BTN_DMX_GROUPS_SELECT = "BtnDmxGroupsSelect";
        protected const string BTN_SCENE_CREATE = "BtnSceneCreate";
        protected const string BTN_SCENE_DELETE = "BtnSceneDelete";
        protected const string BTN_SCENE_SAVE = "BtnSceneSave";
        protected const string BTN_ACCEPT_DMX_GROUPS = "BtnAcceptDmxGroups";
        protected const string BTN_RECALL_SZENE = "BtnRecallScene";
        protected const string BTN_DIAG_ACCEPT = "BtnDiagAccept";
        //Messages
        public const string TXT2_NO_NAME_DEFINED = "TXT2_NO_NAME_DEFINED";
        /// <summary>
        /// The TXT2_ message keys are public, unlike the other keys, so code outside this class can
        /// pass them around. Each key's text equals its constant name.
        /// </summary>
        public const string TXT2_NO_DMXGRP_DEFINED = "TXT2_NO_DMXGRP_DEFINED";
        public const string TXT2_SCENE_NAME_EXISTS = "TXT2_SCENE_NAME_EXISTS";
        public const string TXT2_SCENE_SAVED = "TXT2_SCENE_SAVED";
        public const string TXT2_SCENE_DELETED = "TXT2_SCENE_DELETED";
        public const string TXT2_QUESTION_SCENE_DELETE = "TXT2_QUESTION_SCENE_DELETE";
        public const string TXT2_WRONG_CHARSET = "TXT2_WRONG_CHARSET";
        public const string TXT2_CHANNEL_CONFLICT = "TXT2_CHANNEL_CONFLICT";
        //Variables
        //---------
        protected const string TXT_BRBRBR = "<br><br><br><br><br><br><br><br><br><br><br><br>";
        /// <summary>
        /// Raw opening tag of an inset listview, added as plain text rather than as a Token.
        /// Whoever adds it must also add a literal "&lt;/ul&gt;\n" afterwards. The builders pair
        /// them by hand, and the MRGBW slave page closes its shared color list only after the third
        /// color slider.
        /// </summary>
        protected const string JQUERY_UL = "<ul data-role=\"listview\" data-inset=\"true\" data-filter=\"false\" data-theme=\"a\" selected=\"true\">\n";
        //HTML Page ID
        protected const string ID_PAGE_HOME = "PageHome";
        protected const string ID_PAGE_HOME_BUTTONS = "PageHomeButtons";
        protected const string ID_PAGE_HOME_TITLE = "PageHomeTitle";
        protected const string ID_PAGE_DMX_GROUPS_MASTER = "PageDMXGroupsMaster";
        protected const string ID_PAGE_DMX_GROUPS_SLAVE = "PageDMXGroupsSlave";
        protected const string ID_PAGE_SETUP_COLOR_PALETTE = "PageSetupColorPalette";
        /// <summary>
        /// The MRGBW master page writes this same page name literally into its
        /// handleJumpToSubroutine call. Renaming this constant alone does not move that jump
        /// target.
        /// </summary>
        protected const string ID_PAGE_SELECT_COLOR_FROM_PALETTE = "PageSelectColorFromPalette";
        /// <summary>
        /// Also written literally in the MRGBW master page's picker button, for the same reason as
        /// the palette page id above.
        /// </summary>
        protected const string ID_PAGE_COLOR_PICKER = "PageColorPicker";
        protected const string ID_PAGE_SCENE_CREATE = "PageSceneCreate";
        protected const string ID_PAGE_SCENE_RECALL = "PageSceneRecall";
        protected const string ID_PAGE_SCENE_EDIT = "PageSceneEdit";
        protected const string ID_PAGE_DMX_GROUPS_SELECT = "PageDmxGroupsSelect";
        protected const string ID_PAGE_DIAGNOSE_DMX_MASTER = "PageDiagnoseDmxMaster";
        protected const string ID_PAGE_OPTIONS = "PageOptions";
        //HTML Input ID
        protected const string ID_INPUT_SCENE_NAME_EDIT = "InputSceneNameEdit";
        protected const string ID_INPUT_SCENE_NAME_CREATE = "InputSceneNameCreate";
        protected const string ID_INPUT_SCENE_NAME_RECALL = "InputSceneNameRecall";
        protected const string ID_AREA_COLOR_PICKER = "AreaColorPicker";
        protected const string ID_FIELD_COLOR_PICKER = "FieldColorPicker";
        protected const string ID_TITLE_PALETTE_COLOR_PICKER = "TitlePaletteColorPicker";
        protected const string ID_BUTTON_PALETTE_COLOR = "ButtonPaletteColor";
        protected const string ID_BUTTON_SELECT_COLOR = "ButtonSelectColor";
        protected const string ID_SLIDER_COLOR_PICKER_RED = "SliderColorPickerRed";
        protected const string ID_SLIDER_COLOR_PICKER_GREEN = "SliderColorPickerGreen";
        protected const string ID_SLIDER_COLOR_PICKER_BLUE = "SliderColorPickerBlue";
        protected const string ID_OPTION_RAMPE = "OptionRampe";
        protected const string ID_OPTION_MASTER = "OptionMaster";
        //VERSION
        protected const string ID_VERSION_REMOTE = "VersionRemote";
        protected const string ID_VERSION_XPORTPRO = "VersionXPortPro";
        protected const string ID_VERSION_GATEWAY = "VersionGateway";
        //const
        protected const int MAX_COLOR_PALETTE = 16;
        //Variables
        //---------
        protected DataConnector m_DCon;
        protected DMXGroupCollection m_DMXData;
        protected List<DMXGw3MenuItem> m_MenuItems;
        protected ETTTranslatedTextCollection m_Texte;
        protected string m_Result;
        protected int m_CntRefIndex;
        /// <summary>
        /// Counter behind NewHtmlTokenID. It starts at the int default of 0 and is only incremented
        /// there. Ids generated by one instance therefore stay distinct across every page it
        /// builds, unless something else assigns the field.
        /// </summary>
        protected int m_NewHtmlTokenID;
        /// <summary>
        /// m_BackButton is passed into every page header. m_UpdateButton goes only into the headers
        /// that also receive a polling variable name: the switch, value, MRGBW and default master
        /// pages.
        /// </summary>
        protected string m_BackButton;
        protected string m_UpdateButton;
        //
        //Auflistung aller Polling Slaves
        protected listDMXPollingVars m_listDMXPollingVars;
        public ETTTranslatedTextCollection.TextTranslator Translator;
        /// <summary>
        /// Registers the text keys, grouped as in the constant list above; m_Texte must already
        /// exist or the first Add throws. The builders only read keys, so a new label constant
        /// needs an Add here to be registered by this class.
        /// </summary>
        protected void AddTextSelectIDS()
        {
            //Language Menu
            m_Texte.Add(TXT_APP_TITLE);
            m_Texte.Add(TXT_LANGUAGE);

            //Menu
            m_Texte.Add(TXT_MENU);

            //Color
            m_Texte.Add(TXT_COLOR);
            m_Texte.Add(TXT_DMX_GROUPES);
            m_Texte.Add(TXT_COLOR_PALETTE);
            m_Texte.Add(TXT_COLOR_SELECTION);
            m_Texte.Add(TXT_COLOR_TAKE);
            m_Texte.Add(TXT_COLOR_R);
            m_Texte.Add(TXT_COLOR_G);
            m_Texte.Add(TXT_COLOR_B);

            //Scene
            m_Texte.Add(TXT_SCENE_CREATE);
            m_Texte.Add(TXT_SCENE_RECALL);
            m_Texte.Add(TXT_SCENE_EDIT);


            //DMXGrps
            m_Texte.Add(TXT_DMXGRPS_FILTER);

            //Text
            m_Texte.Add(TXT_DIMMING_UP);
            m_Texte.Add(TXT_DIMMING_DOWN);
            m_Texte.Add(TXT_DIMMING_STOP);
            m_Texte.Add(TXT_COLOR_FROM_PALETTE);
            m_Texte.Add(TXT_COLOR_FROM_PICKER);
            m_Texte.Add(TXT_BUTTON_ANWENDEN);
            m_Texte.Add(TXT_BUTTON_BACK);
            m_Texte.Add(TXT_BUTTON_UPDATE);
            m_Texte.Add(TXT_SWITCH_OFF);
            m_Texte.Add(TXT_SWITCH_ON);
            m_Texte.Add(TXT_SCENE_NAME);
            m_Texte.Add(TXT_DO_SELECT_SCENE);
            m_Texte.Add(TXT_OPTIONS);
            m_Texte.Add(TXT_NAME);
            m_Texte.Add(TXT_DATE_CREADED);
            m_Texte.Add(TXT_RAMPE);
            m_Texte.Add(TXT_MASTER);
            m_Texte.Add(TXT_START_MASTER);
            m_Texte.Add(TXT_START_SLAVE);
            m_Texte.Add(TXT_PAGE_DMX_GROUPS_SELECT);
            m_Texte.Add(TXT_DMX_GROUPS_SELECT_FILTER);

            //Version
            m_Texte.Add(TXT_VERSION_DMXG3);
            m_Texte.Add(TXT_VERSION_XPORTPRO);
            m_Texte.Add(TXT_VERSION_REMOTE);
            m_Texte.Add(TXT_VERSION_GATEWAY);

            //Diagnose
            m_Texte.Add(TXT_DMX_DIAGNOSE);
            m_Texte.Add(TXT_DMX_DIAGNOSE_ON_OFF);
            m_Texte.Add(TXT_DMX_DIAGNOSE_CHANNEL);
            m_Texte.Add(TXT_DMX_DIAGNOSE_VALUE);

            //BUTTONS
            m_Texte.Add(BTN_DMX_GROUPS_SELECT);
            m_Texte.Add(BTN_SCENE_CREATE);
            m_Texte.Add(BTN_SCENE_DELETE);
            m_Texte.Add(BTN_SCENE_SAVE);
            m_Texte.Add(BTN_ACCEPT_DMX_GROUPS);
            m_Texte.Add(BTN_RECALL_SZENE);
            m_Texte.Add(BTN_DIAG_ACCEPT);

            //Messages
            m_Texte.Add(TXT2_NO_NAME_DEFINED);
            m_Texte.Add(TXT2_NO_DMXGRP_DEFINED);
            m_Texte.Add(TXT2_SCENE_NAME_EXISTS);
            m_Texte.Add(TXT2_SCENE_SAVED);
            m_Texte.Add(TXT2_SCENE_DELETED);
            m_Texte.Add(TXT2_QUESTION_SCENE_DELETE);
            m_Texte.Add(TXT2_WRONG_CHARSET);
            m_Texte.Add(TXT2_CHANNEL_CONFLICT);
        }
        /// <summary>
        /// Deserializes a DMXGroupCollection from an XML string. Any failure is reported through
        /// fireMsgException and makes the method return null, so callers must check the result.
        /// Failures include malformed XML, a null _XMLData (the StringReader constructor throws)
        /// and XML whose root does not match the serialized type.
        /// </summary>
        protected DMXGroupCollection BuildDataBase(string _XMLData)
        {
            DMXGroupCollection Result = null;

            XmlTextReader reader = null;
            try
            {
                System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(DMXGroupCollection));
                reader = new XmlTextReader(new StringReader(_XMLData));
                // With DtdProcessing.Prohibit the reader throws as soon as the input contains a
                // DTD. Such input ends in the catch block and yields null instead of a collection.
                reader.DtdProcessing = DtdProcessing.Prohibit;
                Result = (DMXGroupCollection)ser.Deserialize(reader);
                reader.Close();
            }
            catch (Exception ex)
            {
                fireMsgException(ex);
            }
            finally
            {
                reader = null;
            }
            return Result;
        }
        /// <summary>
        /// Linear search that returns the first channel of _group whose Type equals _Type, or null
        /// when none matches. An exception during the scan, such as a null group or a null channel
        /// list, is swallowed and also yields null. A null result therefore covers both "no such
        /// channel" and unusable input.
        /// </summary>
        protected DMXChannel GetDMXChannel(DMXGroup _group, DMXChannelType _Type)
        {
            try
            {
                for (int iLoop = 0; iLoop < _group.Channels.Count; iLoop++)
                {
                    if (_group.Channels[iLoop].Type == _Type)
                    {
                        return _group.Channels[iLoop];
                    }
                }
            }
            catch
            {
            }
            return null;
        }
        /// <summary>
        /// Builds one menu line: an &lt;li&gt; holding an &lt;a&gt; whose onclick calls a script
        /// function named "setup" plus the item id. For example, an ID of PageOptions and the text
        /// Options give an anchor with onclick setupPageOptions() and the label Options. The id is
        /// concatenated as is, so it must form a valid script identifier.
        /// </summary>
        protected string Build_MenuEntry(string _ID, string _Text)
        {
            Token tokA = new Token_a();
            tokA.EndWithNewLine = false;
            tokA.Add_onclick("setup" + _ID + "()");
            tokA.AddContent(_Text);
            Token tokLI = new Token_li();
            tokLI.AddContent(tokA);
            return tokLI.Build();
        }
        /// <summary>
        /// Uses the same onclick scheme as Build_MenuEntry, but wraps the text in a one-cell table
        /// with an h3 for a larger entry. _Text is inserted into that markup without escaping.
        /// </summary>
        protected string Build_PageEntry(string _ID, string _Text)
        {
            Token tokLI = new Token_li();
            Token tokA = new Token_a();
            tokA.EndWithNewLine = false;
            tokA.Add_onclick("setup" + _ID + "()");
            tokA.AddContent("<table><tr><td><h3>" + _Text + "</h3></td></tr></table>");
            tokLI.AddContent(tokA);
            return tokLI.Build();
        }
        /// <summary>
        /// Builds the menu that every page builder places in its Secondary slot: a collapsed,
        /// fixed-position collapsible with a light grey background. It holds a listview whose first
        /// item is a divider showing the TXT_MENU text, followed by one entry per m_MenuItems
        /// element in list order. If m_MenuItems is null, the foreach throws, so the list must be
        /// set before any page is built.
        /// </summary>
        protected string Build_Menu()
        {
            Token tokDIV = new Token_div();
            tokDIV.Add__data_role__collapsible();
            tokDIV.Add__data_collapsed(true);
            tokDIV.Add__data_theme__b();
            tokDIV.Add__data_content_theme__d();
            tokDIV.Add__data_position__fixed();
            tokDIV.Add_style("background-color:#E4E4E4");

            // jQuery Mobile uses a collapsible's first heading as its toggle. This one is an empty
            // h3 hidden with display:none.
            Token tokH3 = new Token_h3();
            tokH3.AddAttribute("style", "display:none");
            tokDIV.AddContent(tokH3);

            Token tokUL = new Token_ul();
            tokUL.Add__data_role__listview();
            tokUL.Add__data_theme__c();
            tokUL.Add__data_divider_theme__d();

            Token tokLI = new Token_li();
            tokLI.Add__data_role__list_divider();
            tokLI.AddContent(m_Texte.Value(TXT_MENU));
            tokUL.AddContent(tokLI);

            foreach (DMXGw3MenuItem MenuItem in m_MenuItems)
            {
                tokUL.AddContent(this.Build_MenuEntry(MenuItem.ID, MenuItem.Text));
            }
            tokDIV.AddContent(tokUL);
            return tokDIV.Build();
        }
        /// <summary>
        /// Returns the markup of a 0–255 slider row for the color picker page. Every change of the
        /// slider calls the script function updatePickerFromSlider(), whatever id and label are
        /// given.
        /// </summary>
        protected string AddSliderToPageColorPicker(string _idSlider, string _txtSlider)
        {
            string jsChangeEvent = "updatePickerFromSlider()";
            return Build_jQuery_Slider(_idSlider, _txtSlider, jsChangeEvent).Build();
        }
        /// <summary>
        /// Reference text for a group index, for example 3 gives "DMXGroup_3". The page builders
        /// use this text as the page id and as the polling variable suffix, which gives
        /// "polling_DMXGroup_3". A negative index is formatted unchanged, as "DMXGroup_-1".
        /// </summary>
        protected string BuildDMXGroupRefFromIndex(int Idx)
        //----------------------------------------
        {
            return string.Format("DMXGroup_{0}", Idx);
        }
        /// <summary>
        /// Increments first and then formats, so the first call on a new instance returns "1", the
        /// next "2", and so on. The result has no prefix, so a generated id is purely numeric. The
        /// count runs across all pages built by the instance, not per page.
        /// </summary>
        protected string NewHtmlTokenID()
        //-------------------------------
        {
            m_NewHtmlTokenID++;
            return string.Format("{0}", m_NewHtmlTokenID);
        }
        /// <summary>
        /// Returns an anchor styled as a button with the given id, raw onclick script and label.
        /// The Token comes back unbuilt, so the caller can add attributes or nest it before calling
        /// Build.
        /// </summary>
        protected static Token Build_jQuery_Button(string _tokenId, string _onClick, string _text)
        {
            Token_a a = new Token_a();
            a.Add__data_role__button();
            a.Add_id(_tokenId);
            a.Add_onclick(_onClick);
            a.AddContent(_text);
            return a;
        }
        /// <summary>
        /// Lays out a labelled slider as an inline table with one row and two cells. The first cell
        /// is a fixed 60px cell with a label bound to _idSlider through its for attribute. The
        /// second takes the remaining width and holds a range input named slider. That input starts
        /// at 0, spans 0 to 255 with no step attribute, and calls _onChange on change.
        /// </summary>
        protected static Token Build_jQuery_Slider(string _idSlider, string _txtSlider, string _onChange)
        {
            Token_table tokTable = new Token_table(Token.Type.Inline);
            Token tokTR = new Token_tr(Token.Type.Inline);
            tokTR.EndWithNewLine = false;
            Token tokTD = new Token_td();
            // The fixed label width keeps the sliders of several rows aligned, since each row is
            // its own table.
            tokTD.Add_width("60px");
            Token tokLABEL = new Token_label();
            tokLABEL.EndWithNewLine = false;
            tokLABEL.Add_for(_idSlider);
            tokLABEL.AddContent(_txtSlider);
            tokTD.AddContent(tokLABEL);
            tokTR.AddContent(tokTD);

            tokTD = new Token_td(Token.Type.Inline);
            tokTD.EndWithNewLine = false;
            tokTD.Add_width("100%");
            Token tokInput = new Token_input();
            tokInput.Add_type_range();
            tokInput.Add_name_slider();
            tokInput.Add_onchange(_onChange);
            tokInput.Add_id(_idSlider);
            // The initial value is 0, so the slider shows 0 until a script sets it.
            tokInput.Add_value(0);
            tokInput.Add_min(0);
            tokInput.Add_max(255);
            tokTD.AddContent(tokInput);
            tokTR.AddContent(tokTD);

            tokTable.AddContent(tokTR);
            return tokTable;
        }
        //Build RGBWM MASTER
        private void Build_RGBMWX_MasterChannel(DMXGroup _DMXGroup, Token _Parent, varDMXPolling _Polling)
        {
            //MASTER build ---------------------------
            DMXChannel Channel = this.GetDMXChannel(_DMXGroup, DMXChannelType.Master);
            // Handles the first channel of type Master only. If there is no such channel, or it
            // has no value object, nothing is added and nothing is polled. Otherwise the method
            // appends a 0–255 slider in its own listview and registers the value object's tag for
            // Value polling. Unlike Build_Default_Value_Base, an empty tag is used as is and no
            // numeric id is generated.
            if (Channel != null)
            {
                if (Channel.KNXObjValue == null)
                {
                    return;
                }
                //use Object ID (already defined ID) if defined by editor....
                string htmlChannelTag = Channel.KNXObjValue.Tag;
                //TEXT
                string TextChannelName = Channel.Name;
                //OBJECT ID
                int CfgObjectNo = (int)Channel.KNXObjValue.Nummer;
                // The object number is cast to int once and reused, both in the onchange text and
                // in the polling item.
                string CfgObjectID = CfgObjectNo.ToString();
                //LABEL
                Token tokLabel = new Token_label();
                tokLabel.Add_for(htmlChannelTag);
                tokLabel.AddContent(TextChannelName);
                //ONCHANGE
                Token tokInput = new Token_input();
                tokInput.Add_type("range");
                tokInput.Add_name(htmlChannelTag);
                tokInput.Add_id(htmlChannelTag);
                tokInput.Add_value(0);
                tokInput.Add_min(0);
                tokInput.Add_max(255);
                tokInput.Add_step(1);
                // For a tag of Mst and object 12, the attribute reads handleMRGBWChannel(Mst,12).
                // The tag is written without quotes.
                tokInput.Add_onchange("handleMRGBWChannel(" + htmlChannelTag + "," + CfgObjectID + ")");

                //Attach the items  ------------------------
                Token tokSwitch = new Token_div();
                tokSwitch.AddContent(JQUERY_UL);
                tokSwitch.AddContent("<li>\n");
                tokSwitch.AddContent(tokLabel);
                tokSwitch.AddContent(tokInput);
                tokSwitch.AddContent("</li>\n");
                tokSwitch.AddContent("</ul>\n");
                _Parent.AddContent(tokSwitch);
                // The slider is polled under the same tag that serves as its id, which pairs the
                // polled value with this input.
                _Polling.Add(new PollingItem(htmlChannelTag, CfgObjectNo, PollingType.Value));
            }
        }
        //Build RGBWM WHITE
        private void Build_RGBMWX_WhiteChannel(DMXGroup _DMXGroup, Token _Parent, varDMXPolling _Polling)
        {
            //WHITE build ---------------------------
            DMXChannel Channel = this.GetDMXChannel(_DMXGroup, DMXChannelType.White);
            // Mirrors the Master builder above, except that it searches for the first White
            // channel. Both emit the same markup shape and the same handleMRGBWChannel call, and
            // both register Value polling. The MRGBW master page calls this one first, so White
            // appears above Master.
            if (Channel != null)
            {
                if (Channel.KNXObjValue == null)
                {
                    return;
                }
                //use Object ID (already defined ID) if defined by editor....
                string htmlChannelTag = Channel.KNXObjValue.Tag;
                //TEXT
                string TextChannelName = Channel.Name;
                //OBJECT ID
                int CfgObjectNo = (int)Channel.KNXObjValue.Nummer;
                string CfgObjectID = CfgObjectNo.ToString();
                //LABEL
                Token tokLabel = new Token_label();
                tokLabel.Add_for(htmlChannelTag);
                tokLabel.AddContent(TextChannelName);
                //ONCHANGE
                Token tokInput = new Token_input();
                tokInput.Add_type("range");
                tokInput.Add_name(htmlChannelTag);
                tokInput.Add_id(htmlChannelTag);
                tokInput.Add_value(0);
                tokInput.Add_min(0);
                tokInput.Add_max(255);
                tokInput.Add_step(1);
                tokInput.Add_onchange("handleMRGBWChannel(" + htmlChannelTag + "," + CfgObjectID + ")");

                //Attach the items  ------------------------
                Token tokSwitch = new Token_div();
                tokSwitch.AddContent(JQUERY_UL);
                tokSwitch.AddContent("<li>\n");
                tokSwitch.AddContent(tokLabel);
                tokSwitch.AddContent(tokInput);
                tokSwitch.AddContent("</li>\n");
                tokSwitch.AddContent("</ul>\n");
                _Parent.AddContent(tokSwitch);
                _Polling.Add(new PollingItem(htmlChannelTag, CfgObjectNo, PollingType.Value));
            }
        }
        //Build MASTER Dimming
        private void Build_Default_Dimming(Token _Parent, DMXChannel _Channel)
        {
            // Appends one listview row: the channel name as an h3 on the left, and a vertical
            // group of up, stop and down buttons on the right. The buttons call handleDimmingUp,
            // handleDimmingStop and handleDimmingDown with the dimming object's number.
            // _Channel.KNXObjDimming must be non-null, which the callers check. Nothing is added
            // to polling, so dimming has no polled state.
            Token tokTDdesc = new Token_td();
            tokTDdesc.Add_style("width:100%");
            tokTDdesc.AddContent("<h3>" + _Channel.Name + "</h3>");

            //Dimming UP
            Token tokDimmingUp = new Token_a();
            tokDimmingUp.Add__data_role__button();
            tokDimmingUp.Add__data_icon__arrow_u();
            // With a dimming object number of 7, the three buttons call handleDimmingUp(7),
            // handleDimmingStop(7) and handleDimmingDown(7).
            tokDimmingUp.Add_onclick("handleDimmingUp(" + _Channel.KNXObjDimming.Nummer + ")");
            tokDimmingUp.AddContent(m_Texte.Value(TXT_DIMMING_UP));

            //Dimming STOP
            Token tokDimmingStop = new Token_a();
            tokDimmingStop.Add__data_role__button();
            tokDimmingStop.Add_onclick("handleDimmingStop(" + _Channel.KNXObjDimming.Nummer + ")");
            tokDimmingStop.AddContent(m_Texte.Value(TXT_DIMMING_STOP));

            //Dimming DOWN
            Token tokDimmingDown = new Token_a();
            tokDimmingDown.Add__data_role__button();
            tokDimmingDown.Add__data_icon__arrow_d();
            tokDimmingDown.Add_onclick("handleDimmingDown(" + _Channel.KNXObjDimming.Nummer + ")");
            tokDimmingDown.AddContent(m_Texte.Value(TXT_DIMMING_DOWN));

            //DIV
            Token tokDIV = new Token_div();
            tokDIV.Add__data_role__controlgroup();
            tokDIV.Add__data_type_vertical();
            tokDIV.Add_align_center();
            tokDIV.Add_style("min-width:100px");
            tokDIV.AddContent(tokDimmingUp);
            tokDIV.AddContent(tokDimmingStop);
            tokDIV.AddContent(tokDimmingDown);

            //Ganz rechts
            Token tokTD = new Token_td(Token.Type.Normal);
            tokTD.Add_align_right();
            tokTD.Add_style("min-width:100px");
            tokTD.AddContent(tokDIV);

            Token tokTR = new Token_tr(Token.Type.Normal);
            tokTR.AddContent(tokTDdesc);
            tokTR.AddContent(tokTD);
            Token tokTable = new Token_table(Token.Type.Inline);
            tokTable.AddContent(tokTR);

            // The row is written into _Parent between a raw JQUERY_UL and a literal closing tag,
            // so each dimming block forms its own inset list.
            _Parent.AddContent(JQUERY_UL);
            _Parent.AddContent("<li>\n");
            _Parent.AddContent(tokTable);
            _Parent.AddContent("</li>\n");
            _Parent.AddContent("</ul>\n");
        }
        /// <summary>
        /// Appends a full-width, two-cell table to _Parent, with the name in a versiontextL cell
        /// and the value in a versiontextR cell. The value cell gets an id only when _TokenID is
        /// non-empty. Unlike the switch and value helpers, this table is not wrapped in a listview.
        /// </summary>
        protected void Build_Default_Text_jQuery(Token _Parent, string _TokenID, string _Name, string _Value)
        {
            //TD1
            Token tokTD1 = new Token_td();
            tokTD1.Add_class("versiontextL");
            tokTD1.AddContent(_Name);

            //TD2
            Token tokTD2 = new Token_td();
            tokTD2.Add_class("versiontextR");
            if (!string.IsNullOrEmpty(_TokenID))
            {
                tokTD2.Add_id(_TokenID);
            }
            // A null or empty value is replaced by a non-breaking space, so the value cell always
            // has content.
            if (string.IsNullOrEmpty(_Value))
            {
                _Value = "&nbsp;";
            }
            tokTD2.AddContent(_Value);

            //TR
            Token tokTR1 = new Token_tr();
            tokTR1.AddContent(tokTD1);
            tokTR1.AddContent(tokTD2);

            //Table
            Token tokTable = new Token_table();
            tokTable.Add_width("100%");
            tokTable.AddContent(tokTR1);

            _Parent.AddContent(tokTable);
        }
        /// <summary>
        /// Appends a listview row with the name as an h3 and an off/on flip switch, a select with
        /// the slider role. _TokenID becomes the select's id. The change handler is attached only
        /// when _onchange is non-empty.
        /// </summary>
        protected void Build_Default_Switch_jQuery(Token _Parent, string _TokenID, string _Name, string _onchange)
        {
            Token tokH1 = new Token_h3(false);
            tokH1.AddContent(_Name);

            Token tokDescription = new Token_td();
            tokDescription.Add_style("width:100%");
            tokDescription.AddContent(tokH1);
            Token tokOff = new Token_option();
            tokOff.Add_name("_off");
            tokOff.Add_value("off");
            tokOff.AddContent(m_Texte.Value(TXT_SWITCH_OFF));
            Token tokOn = new Token_option();
            tokOn.Add_name("_on");
            tokOn.Add_value("on");
            tokOn.AddContent(m_Texte.Value(TXT_SWITCH_ON));
            Token tokSelect = new Token_select(Token.Type.Normal);
            tokSelect.Add__data_role__slider();
            // Off is added before On, so selectedIndex 0 makes every switch start in the off
            // position until a script changes it.
            tokSelect.Add_selectedIndex(0);
            tokSelect.Add_id(_TokenID);
            if (!string.IsNullOrEmpty(_onchange))
            {
                tokSelect.Add_onchange(_onchange);
            }
            tokSelect.AddContent(tokOff);
            tokSelect.AddContent(tokOn);

            Token tokSelectTD = new Token_td();
            tokSelectTD.Add_style("min-width:100px");
            tokSelectTD.AddContent(tokSelect);

            Token tokTR = new Token_tr();
            tokTR.AddContent(tokDescription);
            tokTR.AddContent(tokSelectTD);

            Token tokTable = new Token_table();
            tokTable.AddContent(tokTR);
            _Parent.AddContent(JQUERY_UL);
            _Parent.AddContent("<li>\n");
            _Parent.AddContent(tokTable);
            _Parent.AddContent("</li>\n");
            _Parent.AddContent("</ul>\n");
        }
        /// <summary>
        /// Takes the switch object's tag as the select id and wires handleSwitch with that tag and
        /// the object number; for example, tag Sw1 and object 9 give handleSwitch(Sw1,9). The tag
        /// is returned so the caller can register it for Switch polling. Unlike the value helper,
        /// an empty tag is not replaced by a generated id.
        /// </summary>
        protected string Build_Default_Switch_Base(Token _Parent,DMXChannel _Channel,bool _Master)
        {
            string htmlChannelTag = _Channel.KNXObjSwitch.Tag;
            string onChange = "handleSwitch(" + htmlChannelTag + "," + _Channel.KNXObjSwitch.Nummer + ")";
            this.Build_Default_Switch_jQuery(_Parent,htmlChannelTag,_Channel.Name,onChange);
            return htmlChannelTag;
        }
        /// <summary>
        /// Both the master and the slave wrapper produce a switch with the handleSwitch handler
        /// attached.
        /// </summary>
        private string Build_Default_Switch_Master(Token _Parent, DMXChannel _Channel)
        {
            return Build_Default_Switch_Base(_Parent, _Channel, true);
        }
        private string Build_Default_Switch_Slave(Token _Parent, DMXChannel _Channel)
        {
            return Build_Default_Switch_Base(_Parent, _Channel, false);
        }
        //Build DEFAULT VALUE
        private string Build_Default_Value_Base(Token _Parent, DMXChannel _Channel, bool _Master, bool _buildUL)
        {
            //use Object ID (already defined ID) if defined by editor....
            string htmlChannelTag = _Channel.KNXObjValue.Tag;
            //we know an ID at this point, if not....we define a dynamic one...
            if (string.IsNullOrEmpty(htmlChannelTag))
            {
                // When the editor left the tag empty, a generated numeric id is used instead; for
                // example, with m_NewHtmlTokenID at 4 the slider gets id "5". Callers register the
                // returned id for polling, so they poll the generated id as well.
                htmlChannelTag = this.NewHtmlTokenID();
            }
            //OBJECT ID
            string CfgObjectID = _Channel.KNXObjValue.Nummer.ToString();
            //LABEL
            Token tokLabel = new Token_label();
            // The label holds the channel name as an h3 and is bound to the slider through its for
            // attribute.
            tokLabel.Add_for(htmlChannelTag);
            tokLabel.AddContent("<h3>" + _Channel.Name + "</h3>");
            //ONCHANGE
            Token tokInput = new Token_input();
            tokInput.Add_type("range");
            tokInput.Add_name(htmlChannelTag);
            tokInput.Add_id(htmlChannelTag);
            tokInput.Add_value(0);
            tokInput.Add_min(0);
            tokInput.Add_max(255);
            tokInput.Add_step(1);
            // Only master sliders get a handler; for example, tag Dim1 and object 20 give
            // handleValue(Dim1,20). Slave sliders are emitted without onchange.
            if (_Master)
            {
                tokInput.Add_onchange("handleValue(" + htmlChannelTag + "," + CfgObjectID + ")");
            }
            //Build the token data
            Token tokSwitch = new Token_div();
            tokSwitch.AddContent(tokLabel);
            tokSwitch.AddContent(tokInput);
            //Attach the items  ------------------------
            if (_buildUL)
            {
                _Parent.AddContent(JQUERY_UL);
            }
            _Parent.AddContent("<li>\n");
            _Parent.AddContent(tokSwitch);
            _Parent.AddContent("</li>\n");
            if (_buildUL)
            {
                _Parent.AddContent("</ul>\n");
            }
            return htmlChannelTag;
        }
        /// <summary>
        /// The overloads without _buildUL pass true, wrapping each slider in its own list. The
        /// master overloads attach handleValue and the slave overloads do not.
        /// </summary>
        private string Build_Default_Value_Master(Token _Parent, DMXChannel _Channel, bool _buildUL)
        {
            return Build_Default_Value_Base(_Parent, _Channel, true, _buildUL);
        }
        private string Build_Default_Value_Master(Token _Parent, DMXChannel _Channel)
        {
            return Build_Default_Value_Base(_Parent, _Channel, true, true);
        }
        private string Build_Default_Value_Slave(Token _Parent, DMXChannel _Channel, bool _buildUL)
        {
            return Build_Default_Value_Base(_Parent, _Channel, false, _buildUL);
        }
        private string Build_Default_Value_Slave(Token _Parent, DMXChannel _Channel)
        {
            return Build_Default_Value_Base(_Parent, _Channel, false, true);
        }
        /// <DefineAGroup>
        /// Master for DMXGroups ............................................
        /// </DefineAGroup>
        /// <summary>
        /// Build jQuery Page for DMX Group Type : Switch 
        /// </summary>
        /// <param name="_DMXGroup"></param>
        /// <param name="_refDMXGroup"></param>
        /// <returns></returns>
        protected string BuildPage_DMXGroup_Switch_Master(DMXGroup _DMXGroup, string _refDMXGroup)
        {
            // Builds a page from the first channel only. That channel must have a switch object,
            // and an empty channel list throws when indexed. Any further channels are ignored.
            this.fireMsgDebug("BuildPage_DMXGroup_Switch_Master: " + @"'" + _DMXGroup.Name + @"'");

            //Use the NAME of DMXGroup as Text !!!
            string Title = _DMXGroup.Name;
            //Text of First Channel

            string TextChannelName_0 = _DMXGroup.Channels[0].Name;
            //ObjectVar for Polling
            string htmlPollingValues = "polling_" + _refDMXGroup;
            // The polling variable is named "polling_" plus the group reference, for example
            // "polling_DMXGroup_3". The same name is handed to the header together with the update
            // button.
            varDMXPolling pv = new varDMXPolling(htmlPollingValues);

            //Elements to build
            //=======================================================================================
            DMXGw3jQueryPage tokJQPage         = new DMXGw3jQueryPage(_refDMXGroup, Title);
            DMXGw3jQueryHeader tokJQHeader     = new DMXGw3jQueryHeader(Title, m_BackButton, m_UpdateButton, htmlPollingValues);
            //=======================================================================================
            tokJQPage.AddContent(tokJQHeader);
            //-------------------------------------------------------------------------
            DMXGw3jQueryPageContent tokJQPageContent = new DMXGw3jQueryPageContent();
            // The colgroup gives the first column all remaining width and the second at least
            // 100px, which keeps the switch at the right edge.
            Token tokc0 = new Token_col();
            tokc0.Add_width("100%");
            Token tokc1 = new Token_col();
            tokc1.Add_style("min-width:100px");
            Token tokcolgroup = new Token_colgroup(false);
            tokcolgroup.AddContent(tokc0);
            tokcolgroup.AddContent(tokc1);
            //Name and Descriptions 
            Token tokH1 = new Token_h3(false);
            tokH1.AddContent(TextChannelName_0);
            // Despite its name, this paragraph shows the group title under the channel name.
            Token tokDate = new Token_p(false);
            tokDate.AddContent(Title);
            Token tokTDdesc = new Token_td();
            tokTDdesc.AddContent(tokH1);
            tokTDdesc.AddContent(tokDate);
            //Off and ON switch
            Token tokOff = new Token_option();
            tokOff.Add_name("_off");
            tokOff.Add_value("off");
            tokOff.AddContent(m_Texte.Value(TXT_SWITCH_OFF));
            Token tokOn = new Token_option();
            tokOn.Add_name("_on");
            tokOn.Add_value("on");
            tokOn.AddContent(m_Texte.Value(TXT_SWITCH_ON));
            Token tokSelect = new Token_select(Token.Type.Normal);
            tokSelect.Add__data_role__slider();
            tokSelect.Add_selectedIndex(0);
            // The select's id is the switch object's tag. The same tag is registered for Switch
            // polling, so polled state and the control share one id.
            string htmlChannelTag = _DMXGroup.Channels[0].KNXObjSwitch.Tag;
            tokSelect.Add_id(htmlChannelTag);
            tokSelect.Add_onchange("handleSwitch(" + htmlChannelTag + "," + _DMXGroup.Channels[0].KNXObjSwitch.Nummer + ")");
            tokSelect.AddContent(tokOff);
            tokSelect.AddContent(tokOn);
            //Add to Polling
            pv.Add(new PollingItem(htmlChannelTag, _DMXGroup.Channels[0].KNXObjSwitch.Nummer, PollingType.Switch));
            //-------------------------------
            //Position Value right location
            //-------------------------------
            Token tokSelectTD = new Token_td(Token.Type.Normal);
            tokSelectTD.Add_align_right();
            tokSelectTD.Add_style("min-width:100px");
            tokSelectTD.AddContent(tokSelect);
            Token tokTR = new Token_tr(Token.Type.Normal);
            tokTR.AddContent(tokTDdesc);
            tokTR.AddContent(tokSelectTD);
            Token tokTable = new Token_table(Token.Type.Inline);
            tokTable.AddContent(tokcolgroup);
            tokTable.AddContent(tokTR);
            //LI
            Token tokLI = new Token_li();
            tokLI.AddContent(tokTable);
            //UL
            Token tokJQList = new Token_ul();
            tokJQList.Add__data_role__listview();
            tokJQList.Add__data_inset(true);
            tokJQList.Add__data_filter(false);
            tokJQList.Add__data_theme__a();
            tokJQList.Add_selected(true);
            tokJQList.AddContent(tokLI);
            // Primary receives the built list markup as a string. Secondary receives the menu,
            // which is rebuilt from m_MenuItems on every page.
            tokJQPageContent.Primary = tokJQList.Build();
            //Secondary
            tokJQPageContent.Secondary = Build_Menu();
            //=======================================================================================
            tokJQPage.AddContent(tokJQPageContent);
            //-------------------------------------------------------------------------
            //Polling is READY
            m_listDMXPollingVars.Add(pv);
            // The page's varDMXPolling is added to the shared list before the page markup is
            // built. Each call adds a fresh instance.
            return tokJQPage.Build();
        }
        /// <summary>
        ///  Build jQuery Page for DMX Group Type : Dimming 
        /// </summary>
        /// <param name="_DMXGroup"></param>
        /// <param name="_refDMXGroup"></param>
        /// <returns></returns>
        protected string BuildPage_DMXGroup_Dimming_Master(DMXGroup _DMXGroup, string _refDMXGroup)
        {
            // Dimming page built from the first channel only. That channel must have a dimming
            // object, since its number is read for each of the three buttons.
            this.fireMsgDebug("BuildPage_DMXGroup_Dimming_Master: " + @"'" + _DMXGroup.Name + @"'");
            //Use the NAME of DMXGroup as Text !!!
            string Title = _DMXGroup.Name;
            //Text of First Channel
            string TextChannelName_0 = _DMXGroup.Channels[0].Name;
            //Elements to build
            //=======================================================================================
            DMXGw3jQueryPage tokJQPage = new DMXGw3jQueryPage(_refDMXGroup, Title);
            // Unlike the other master pages, this header gets the group Tag, no update button and
            // no polling name. No polling entry is recorded for this page.
            DMXGw3jQueryHeader tokJQHeader = new DMXGw3jQueryHeader(_DMXGroup.Tag,Title, m_BackButton);
            //=======================================================================================
            tokJQPage.AddContent(tokJQHeader);
            //-------------------------------------------------------------------------
            DMXGw3jQueryPageContent tokJQPageContent = new DMXGw3jQueryPageContent();
            //Name and Descriptions 
            Token tokH1 = new Token_h3(false);
            tokH1.AddContent(TextChannelName_0);
            Token tokDate = new Token_p(false);
            tokDate.AddContent(Title);
            Token tokTDdesc = new Token_td();
            tokTDdesc.Add_style("width:100%");
            tokTDdesc.AddContent(tokH1);
            tokTDdesc.AddContent(tokDate);
            //Dimming UP
            Token tokDimmingUp = new Token_a();
            tokDimmingUp.Add__data_role__button();
            tokDimmingUp.Add__data_icon__arrow_u();
            // The three buttons use the same dimming object number and differ only in the script
            // function called.
            tokDimmingUp.Add_onclick("handleDimmingUp(" + _DMXGroup.Channels[0].KNXObjDimming.Nummer + ")");
            tokDimmingUp.AddContent(m_Texte.Value(TXT_DIMMING_UP));

            //Dimming STOP
            Token tokDimmingStop = new Token_a();
            tokDimmingStop.Add__data_role__button();
            tokDimmingStop.Add_onclick("handleDimmingStop(" + _DMXGroup.Channels[0].KNXObjDimming.Nummer + ")");
            tokDimmingStop.AddContent(m_Texte.Value(TXT_DIMMING_STOP));

            //Dimming DOWN
            Token tokDimmingDown = new Token_a();
            tokDimmingDown.Add__data_role__button();
            tokDimmingDown.Add__data_icon__arrow_d();
            tokDimmingDown.Add_onclick("handleDimmingDown(" + _DMXGroup.Channels[0].KNXObjDimming.Nummer + ")");
            tokDimmingDown.AddContent(m_Texte.Value(TXT_DIMMING_DOWN));


            //-------------------------------
            //Position Value right location
            //-------------------------------
            Token tokDIV = new Token_div();
            tokDIV.Add__data_role__controlgroup();
            tokDIV.Add__data_type_vertical();
            tokDIV.Add_align_center();
            tokDIV.Add_style("min-width:100px");
            tokDIV.AddContent(tokDimmingUp);
            tokDIV.AddContent(tokDimmingStop);
            tokDIV.AddContent(tokDimmingDown);

            // The right-hand cell keeps at least 100px for the vertical button group, while the
            // description cell takes the rest.
            Token tokTDxx = new Token_td(Token.Type.Normal);
            tokTDxx.Add_align_right();
            tokTDxx.Add_style("min-width:100px");
            tokTDxx.AddContent(tokDIV);

            Token tokTR = new Token_tr(Token.Type.Normal);
            tokTR.AddContent(tokTDdesc);
            tokTR.AddContent(tokTDxx);
            Token tokTable = new Token_table(Token.Type.Inline);
            tokTable.AddContent(tokTR);
            //LI
            Token tokLI = new Token_li();
            tokLI.AddContent(tokTable);
            //UL
            Token tokJQList = new Token_ul();
            tokJQList.Add__data_role__listview();
            tokJQList.Add__data_inset(true);
            tokJQList.Add__data_filter(false);
            tokJQList.Add__data_theme__a();
            tokJQList.Add_selected(true);
            tokJQList.AddContent(tokLI);
            //-------------------------------
            tokJQPageContent.Primary = tokJQList.Build();
            //Secondary
            tokJQPageContent.Secondary = Build_Menu();
            //=======================================================================================
            tokJQPage.AddContent(tokJQPageContent);
            //-------------------------------------------------------------------------

            return tokJQPage.Build();
        }
        /// <summary>
        ///  Build jQuery Page for DMX Group Type : Value
        /// </summary>
        /// <param name="_DMXGroup"></param>
        /// <param name="_refDMXGroup"></param>
        /// <returns></returns>
        protected string BuildPage_DMXGroup_Value_Master(DMXGroup _DMXGroup, string _refDMXGroup)
        {
            // Value page for the first channel's value object. The tag is used as is, with no
            // generated fallback id, and an empty channel list or a missing value object throws.
            this.fireMsgDebug("BuildPage_DMXGroup_Value_Master: " + @"'" + _DMXGroup.Name + @"'");
            //Use the NAME of DMXGroup as Text !!!
            string Title = _DMXGroup.Name;
            //Text of First Channel
            string TextChannelName_0 = _DMXGroup.Channels[0].Name;

            //ONCHANGE
            string htmlChannelTag = _DMXGroup.Channels[0].KNXObjValue.Tag;
            //GROUP Nummer
            string CfgObjectID_0 = _DMXGroup.Channels[0].KNXObjValue.Nummer.ToString();

            //ObjectVar for Polling
            string htmlPollingValues = "polling_" + _refDMXGroup;
            varDMXPolling pv = new varDMXPolling(htmlPollingValues);

            //Elements to build
            //=======================================================================================
            DMXGw3jQueryPage tokJQPage = new DMXGw3jQueryPage(_refDMXGroup, Title);
            DMXGw3jQueryHeader tokJQHeader = new DMXGw3jQueryHeader(Title, m_BackButton, m_UpdateButton, htmlPollingValues);
            //=======================================================================================
            tokJQPage.AddContent(tokJQHeader);
            //-------------------------------------------------------------------------
            DMXGw3jQueryPageContent tokJQPageContent = new DMXGw3jQueryPageContent();
            //Text 
            Token tokTextHeadline = new Token_label();
            tokTextHeadline.Add_for(htmlChannelTag);
            tokTextHeadline.AddContent(TextChannelName_0);
            //Slider
            Token tokInput = new Token_input();
            tokInput.Add_type("range");
            tokInput.Add_name(htmlChannelTag);
            tokInput.Add_id(htmlChannelTag);
            tokInput.Add_value(0);
            tokInput.Add_min(0);
            tokInput.Add_max(255);
            tokInput.Add_step(1);
            // For tag V1 and object 5, the attribute reads handleValue(V1,5). The same tag and
            // number are registered for Value polling on the next line.
            tokInput.Add_onchange("handleValue(" + htmlChannelTag + "," + CfgObjectID_0 + ")");
            //Add to Polling
            pv.Add(new PollingItem(htmlChannelTag, _DMXGroup.Channels[0].KNXObjValue.Nummer, PollingType.Value));

            //-------------------------------
            //Position Value right location
            //-------------------------------
            Token tokValueDIV = new Token_div();
            // The label and slider share one list item inside their own inset list.
            tokValueDIV.AddContent(JQUERY_UL);
            tokValueDIV.AddContent("<li>\n");
            tokValueDIV.AddContent(tokTextHeadline);
            tokValueDIV.AddContent(tokInput);
            tokValueDIV.AddContent("</li>\n");
            tokValueDIV.AddContent("</ul>\n");

            //Attach the items  ------------------------
            tokJQPageContent.Primary = tokValueDIV.Build();
            //Secondary
            tokJQPageContent.Secondary = Build_Menu();
            //=======================================================================================
            tokJQPage.AddContent(tokJQPageContent);
            //-------------------------------------------------------------------------
            //Polling is READY
            m_listDMXPollingVars.Add(pv);
            return tokJQPage.Build();
        }
        /// <summary>
        /// Build jQuery Page for DMX Group Type : MRGBW
        /// </summary>
        /// <param name="_DMXGroup"></param>
        /// <param name="_refDMXGroup"></param>
        /// <returns></returns>
        protected string BuildPage_DMXGroup_MRGBW_Master(DMXGroup _DMXGroup, string _refDMXGroup)
        {
            // Builds the color page in this order: buttons for palette and picker, the White and
            // Master sliders, a rule and an apply button, then per channel any dimming buttons,
            // switches and extra sliders. The red, green and blue values get no slider of their
            // own. They are polled under the group Tag, which is also the apply button's id.
            this.fireMsgDebug("BuildPage_DMXGroup_MRGBW_Master: " + @"'" + _DMXGroup.Name + @"'");
            //Use the NAME of DMXGroup as Text !!!
            string Title = _DMXGroup.Name;
            //HTML TAG NAME
            string htmlVarTag = string.Empty;
            //Pollingvars
            string htmlPollingValues = "polling_" + _refDMXGroup;
            varDMXPolling pv = new varDMXPolling(htmlPollingValues);

            //Elements to build
            //=======================================================================================
            DMXGw3jQueryPage tokJQPage = new DMXGw3jQueryPage(_refDMXGroup, Title);
            DMXGw3jQueryHeader tokJQHeader = new DMXGw3jQueryHeader(Title, m_BackButton, m_UpdateButton, htmlPollingValues);
            //=======================================================================================
            tokJQPage.AddContent(tokJQHeader);
            //=======================================================================================
            DMXGw3jQueryPageContent tokJQPageContent = new DMXGw3jQueryPageContent();
            //The BIG Color Window
            //Button FROM Palette ----------------------------
            Token tokFromPalette = new Token_a();
            htmlVarTag = string.Empty;
            // Two script calls are chained in one onclick. With Tag Grp1, title Stage and
            // reference DMXGroup_2, the attribute reads
            // memoryButtonForColor('Grp1','Stage');handleJumpToSubroutine('PageSelectColorFromPalette','DMXGroup_2');.
            htmlVarTag += "memoryButtonForColor('" + _DMXGroup.Tag + "','" + Title + @"');";
            htmlVarTag += "handleJumpToSubroutine('PageSelectColorFromPalette','" + _refDMXGroup + @"');";
            tokFromPalette.Add_onclick(htmlVarTag);
            tokFromPalette.Add__data_role__button();
            tokFromPalette.AddContent(m_Texte.Value(TXT_COLOR_FROM_PALETTE));
            //Button FROM Picker ----------------------------
            string TextButtonNames = m_Texte.Value(TXT_COLOR_FROM_PICKER);
            Token tokFromPicker = new Token_a();
            htmlVarTag = string.Empty;
            // The picker button passes its own translated label as the second argument, where the
            // palette button passes the group title.
            htmlVarTag += "memoryButtonForColor('" + _DMXGroup.Tag + "','" + TextButtonNames + @"');";
            htmlVarTag += "handleJumpToSubroutine('PageColorPicker','" + _refDMXGroup + @"');";
            tokFromPicker.Add_onclick(htmlVarTag);
            tokFromPicker.Add__data_role__button();
            tokFromPicker.AddContent(TextButtonNames);
            //-------------------------------
            //Position Value right location
            //-------------------------------
            Token tokButtonsRow = new Token_div();
            tokButtonsRow.AddContent(tokFromPalette);
            tokButtonsRow.AddContent(tokFromPicker);
            //OrderLight : White
            Build_RGBMWX_WhiteChannel(_DMXGroup, tokButtonsRow, pv);
            //OrderLight : Master
            Build_RGBMWX_MasterChannel(_DMXGroup, tokButtonsRow, pv);
            //OrderLight : Button to take Color 
            string htmlChannelTag = _DMXGroup.Tag;
            // The apply button's id is the group Tag. The red, green and blue polling items below
            // use the same Tag, with types ColorR, ColorG and ColorB.
            Token tokButtontakecol = new Token_a();
            htmlVarTag = "handleSelectedColorMRGBW()";
            tokButtontakecol.Add_onclick(htmlVarTag);
            tokButtontakecol.Add__data_role__button();
            tokButtontakecol.Add_id(htmlChannelTag);
            tokButtontakecol.AddContent(m_Texte.Value(TXT_BUTTON_ANWENDEN));
            // A horizontal rule separates the color controls above from the apply button and the
            // per-channel controls below.
            tokButtonsRow.AddContent("<hr>");
            tokButtonsRow.AddContent(tokButtontakecol);
            //The DIMMER and switch Lights----------------------------
            bool isRDone = false;
            bool isGDone = false;
            bool isBDone = false;
            bool isWDone = false;
            bool isMDone = false;
            string htmlVarName = string.Empty;
            // For each channel, dimming buttons come first, then a switch, then a value slider.
            // Several of these can appear for one channel.
            foreach (DMXChannel Channel in _DMXGroup.Channels)
            {
                //DIMMING BUTTONS
                if (Channel.KNXObjDimming != null)
                {
                    this.Build_Default_Dimming(tokButtonsRow, Channel);
                }
                //SWITCH
                if (Channel.KNXObjSwitch != null)
                {
                    htmlVarName = this.Build_Default_Switch_Master(tokButtonsRow, Channel);
                    //
                    pv.Add(new PollingItem(htmlVarName, Channel.KNXObjSwitch.Nummer, PollingType.Switch));
                }
                //VALUE
                if (Channel.KNXObjValue != null)
                {
                    // Example: with channels Red, Green, Blue, White, Master and a second Red, all
                    // carrying value objects, the first five add no slider here. R, G and B are
                    // polled under the group Tag, while White and Master already have sliders from
                    // the RGBMWX builders. The second Red gets a default slider with handleValue
                    // and Value polling.
                    bool buildSlider = true;
                    //Red Channel -> color Red
                    if (Channel.Type == DMXChannelType.Red && !isRDone)
                    {
                        //Geht nur einmal in eine Variable für das Polling Objekt.
                        isRDone = true;
                        buildSlider = false;
                        // Color components are polled against the group Tag with a color-specific
                        // type, not against a slider id.
                        pv.Add(new PollingItem(htmlChannelTag, Channel.KNXObjValue.Nummer, PollingType.ColorR));
                    }
                    //Green Channel -> color Green
                    if (Channel.Type == DMXChannelType.Green && !isGDone)
                    {
                        //Geht nur einmal in eine Variable für das Polling Objekt.
                        isGDone = true;
                        buildSlider = false;
                        pv.Add(new PollingItem(htmlChannelTag, Channel.KNXObjValue.Nummer, PollingType.ColorG));
                    }
                    //Blue Channel -> color Blue
                    if (Channel.Type == DMXChannelType.Blue && !isBDone)
                    {
                        //Geht nur einmal in eine Variable für das Polling Objekt.
                        isBDone = true;
                        buildSlider = false;
                        pv.Add(new PollingItem(htmlChannelTag, Channel.KNXObjValue.Nummer, PollingType.ColorB));
                    }
                    //WHITE und MASTER sind bei MRGBW gleich
                    if (Channel.Type == DMXChannelType.White && !isWDone)
                    {
                        //Geht nur einmal in eine Variable für das Polling Objekt.
                        isWDone = true;
                        // White and Master are only marked here. Their sliders and polling items
                        // were created by Build_RGBMWX_WhiteChannel and
                        // Build_RGBMWX_MasterChannel.
                        buildSlider = false;
                    }
                    if (Channel.Type == DMXChannelType.Master && !isMDone)
                    {
                        //Geht nur einmal in eine Variable für das Polling Objekt.
                        isMDone = true;
                        buildSlider = false;
                    }
                    // Only channels not claimed by one of the flags above reach the generic
                    // slider, which gets its own list and Value polling.
                    if (buildSlider)
                    {
                        htmlVarName = this.Build_Default_Value_Master(tokButtonsRow, Channel);
                        pv.Add(new PollingItem(htmlVarName, Channel.KNXObjValue.Nummer, PollingType.Value));
                    }
                }
            }
            //-------------------------------
            tokJQPageContent.Primary = tokButtonsRow.Build();
            //Secondary
            tokJQPageContent.Secondary = Build_Menu();
            //=======================================================================================
            tokJQPage.AddContent(tokJQPageContent);
            //-------------------------------------------------------------------------
            //Polling is READY
            m_listDMXPollingVars.Add(pv);
            return tokJQPage.Build();
        }
        /// <summary>
        ///  Build jQuery Page for DMX Group : Switch, Dimming, Value and Status
        /// </summary>
        /// <param name="_DMXGroup"></param>
        /// <param name="_refDMXGroup"></param>
        /// <returns></returns>
        protected string BuildPage_DMXGroup_Default_Master(DMXGroup _DMXGroup, string _refDMXGroup)
        {
            // Generic master page. For each channel in order, it adds a value slider, then a
            // switch, then dimming buttons, for whichever objects the channel has. Each item gets
            // its own list, and the value and switch items are registered for polling.
            this.fireMsgDebug("BuildPage_DMXGroup_Default_Master: " + @"'" + _DMXGroup.Name + @"'");
            //Use the NAME of DMXGroup as Text !!!
            string Title = _DMXGroup.Name;
            //HTML Tag Name
            string htmlChannelTag = string.Empty;
            //ObjectVar for Polling
            string htmlPollingValues = "polling_" + _refDMXGroup;
            varDMXPolling pv = new varDMXPolling(htmlPollingValues);

            //Elements to build
            //=======================================================================================
            DMXGw3jQueryPage tokJQPage = new DMXGw3jQueryPage(_refDMXGroup, Title);
            DMXGw3jQueryHeader tokJQHeader = new DMXGw3jQueryHeader(Title, m_BackButton, m_UpdateButton, htmlPollingValues);
            //=======================================================================================
            tokJQPage.AddContent(tokJQHeader);
            //=======================================================================================
            DMXGw3jQueryPageContent tokJQPageContent = new DMXGw3jQueryPageContent();
            Token tokValueDIV = new Token_div();
            //-------------------------------
            for (int iLoop = 0; iLoop < _DMXGroup.Channels.Count; iLoop++)
            {
                DMXChannel Channel = _DMXGroup.Channels[iLoop];
                //Value
                if (Channel.KNXObjValue != null)
                {
                    // This overload wraps the slider in its own list. The returned id, possibly
                    // generated, is what gets polled.
                    htmlChannelTag = this.Build_Default_Value_Master(tokValueDIV, Channel);
                    pv.Add(new PollingItem(htmlChannelTag, Channel.KNXObjValue.Nummer, PollingType.Value));
                }
                //Switch
                if (Channel.KNXObjSwitch != null)
                {
                    htmlChannelTag = this.Build_Default_Switch_Master(tokValueDIV, Channel);
                    pv.Add(new PollingItem(htmlChannelTag, Channel.KNXObjSwitch.Nummer, PollingType.Switch));
                }
                //Dimming
                if (Channel.KNXObjDimming != null)
                {
                    this.Build_Default_Dimming(tokValueDIV, Channel);
                }
            }
            //-------------------------------
            tokJQPageContent.Primary = tokValueDIV.Build();
            //Secondary
            tokJQPageContent.Secondary = Build_Menu();
            //=======================================================================================
            tokJQPage.AddContent(tokJQPageContent);
            //-------------------------------------------------------------------------
            //Polling is READY
            m_listDMXPollingVars.Add(pv);
            return tokJQPage.Build();
        }
        //
        //.............................................................................
        /// <DefineASlave>
        /// Slave for DMXGroups ............................................
        /// </DefineASlave>
        /// <summary>
        ///  Build jQuery Page for DMX Group Type : Switch - slave 
        /// </summary>
        /// <param name="_DMXGroup"></param>
        /// <param name="_refDMXGroup"></param>
        /// <returns></returns>
        protected string BuildPage_DMXGroup_Switch_Slave(DMXGroup _DMXGroup, string _refDMXGroup)
        {
            // Same layout as the switch master page, with two differences: the select has no
            // onchange handler, and the header has no update button. The first channel must have a
            // switch object.
            this.fireMsgDebug("BuildPage_DMXGroup_Switch_Slave: " + @"'" + _DMXGroup.Name + @"'");

            //Use the NAME of DMXGroup as Text !!!
            string Title = _DMXGroup.Name;
            string DescriptionID = "Title-" + _refDMXGroup;
            string TextChannelName_0 = _DMXGroup.Channels[0].Name;
            //ObjectVar for Polling
            string htmlPollingValues = "polling_" + _refDMXGroup;
            varDMXPolling pv = new varDMXPolling(htmlPollingValues);

            //Elements to build
            //=======================================================================================
            DMXGw3jQueryPage tokJQPage = new DMXGw3jQueryPage(_refDMXGroup, Title);
            DMXGw3jQueryHeader tokJQHeader = new DMXGw3jQueryHeader(Title, m_BackButton);
            //=======================================================================================
            tokJQPage.AddContent(tokJQHeader);
            //=======================================================================================
            DMXGw3jQueryPageContent tokJQPageContent = new DMXGw3jQueryPageContent();
            Token tokc0 = new Token_col();
            tokc0.Add_width("100%");
            Token tokc1 = new Token_col();
            tokc1.Add_style("min-width:100px");
            Token tokcolgroup = new Token_colgroup(false);
            tokcolgroup.AddContent(tokc0);
            tokcolgroup.AddContent(tokc1);
            //Name and Descriptions 
            Token tokH1 = new Token_h3(false);
            tokH1.AddContent(TextChannelName_0);
            Token tokDate = new Token_p(false);
            tokDate.AddContent(Title);
            Token tokTDdesc = new Token_td();
            tokTDdesc.AddContent(tokH1);
            tokTDdesc.AddContent(tokDate);
            //Off and ON switch
            Token tokOff = new Token_option();
            tokOff.Add_name("_off");
            tokOff.Add_value("off");
            tokOff.AddContent(m_Texte.Value(TXT_SWITCH_OFF));
            Token tokOn = new Token_option();
            tokOn.Add_name("_on");
            tokOn.Add_value("on");
            tokOn.AddContent(m_Texte.Value(TXT_SWITCH_ON));
            Token tokSelect = new Token_select(Token.Type.Normal);
            tokSelect.Add__data_role__slider();
            tokSelect.Add_selectedIndex(0);
            string htmlChannelTag = _DMXGroup.Channels[0].KNXObjSwitch.Tag;
            // The switch is registered for polling even though it carries no handler, so its shown
            // state can still follow the object.
            pv.Add(new PollingItem(htmlChannelTag, _DMXGroup.Channels[0].KNXObjSwitch.Nummer, PollingType.Switch));
            tokSelect.Add_id(htmlChannelTag);
            tokSelect.AddContent(tokOff);
            tokSelect.AddContent(tokOn);
            //-------------------------------
            //Position Value right location
            //-------------------------------
            Token tokSelectTD = new Token_td(Token.Type.Normal);
            tokSelectTD.Add_align_right();
            tokSelectTD.Add_style("min-width:100px");
            tokSelectTD.AddContent(tokSelect);
            Token tokTR = new Token_tr(Token.Type.Normal);
            tokTR.AddContent(tokTDdesc);
            tokTR.AddContent(tokSelectTD);
            Token tokTable = new Token_table(Token.Type.Inline);
            tokTable.AddContent(tokcolgroup);
            tokTable.AddContent(tokTR);
            //LI
            Token tokLI = new Token_li();
            tokLI.AddContent(tokTable);
            //UL
            Token tokJQList = new Token_ul();
            tokJQList.Add__data_role__listview();
            tokJQList.Add__data_inset(true);
            tokJQList.Add__data_filter(false);
            tokJQList.Add__data_theme__a();
            tokJQList.Add_selected(true);
            tokJQList.AddContent(tokLI);
            tokJQPageContent.Primary = tokJQList.Build();
            //Secondary
            tokJQPageContent.Secondary = Build_Menu();
            //=======================================================================================
            tokJQPage.AddContent(tokJQPageContent);
            //-------------------------------------------------------------------------
            //Polling is READY
            m_listDMXPollingVars.Add(pv);
            return tokJQPage.Build();
        }
        /// <summary>
        ///  Build jQuery Page for DMX Group Type : Value - slave 
        /// </summary>
        /// <param name="_DMXGroup"></param>
        /// <param name="_refDMXGroup"></param>
        /// <returns></returns>
        protected string BuildPage_DMXGroup_Value_Slave(DMXGroup _DMXGroup, string _refDMXGroup)
        {
            ////diagnose ...............
            this.fireMsgDebug("BuildPage_DMXGroup_Value_slave: " + @"'" + _DMXGroup.Name + @"'");

            //Use the NAME of DMXGroup as Text !!!
            string Title = _DMXGroup.Name;
            // Slave value page: like the value master page, but the slider has no onchange handler
            // and the header has no update button. The first channel must have a value object. Its
            // polling item is registered before any markup is built.
            string DescriptionID = "Title-" + _refDMXGroup;
            string TextChannelName_0 = _DMXGroup.Channels[0].Name;
            //HTML TAG NAME
            string htmlChannelTag = _DMXGroup.Channels[0].KNXObjValue.Tag;
            //Slider ValueNo
            string CfgObjectID_0 = _DMXGroup.Channels[0].KNXObjValue.Nummer.ToString();
            //ObjectVar for Polling
            string htmlPollingValues = "polling_" + _refDMXGroup;
            varDMXPolling pv = new varDMXPolling(htmlPollingValues);
            pv.Add(new PollingItem(htmlChannelTag, _DMXGroup.Channels[0].KNXObjValue.Nummer, PollingType.Value));

            //Elements to build
            //=======================================================================================
            DMXGw3jQueryPage tokJQPage = new DMXGw3jQueryPage(_refDMXGroup, Title);
            DMXGw3jQueryHeader tokJQHeader = new DMXGw3jQueryHeader(Title, m_BackButton);
            //=======================================================================================
            tokJQPage.AddContent(tokJQHeader);
            DMXGw3jQueryPageContent tokJQPageContent = new DMXGw3jQueryPageContent();
            //Text 
            Token tokTextHeadline = new Token_label();
            tokTextHeadline.Add_for(htmlChannelTag);
            tokTextHeadline.AddContent(TextChannelName_0);
            //Slider
            Token tokInput = new Token_input();
            tokInput.Add_type("range");
            tokInput.Add_name(htmlChannelTag);
            tokInput.Add_id(htmlChannelTag);
            tokInput.Add_value(0);
            tokInput.Add_min(0);
            tokInput.Add_max(255);
            tokInput.Add_step(1);

            //-------------------------------
            Token tokValueDIV = new Token_div();
            tokValueDIV.AddContent(JQUERY_UL);
            tokValueDIV.AddContent("<li>\n");
            tokValueDIV.AddContent(tokTextHeadline);
            tokValueDIV.AddContent(tokInput);
            tokValueDIV.AddContent("</li>\n");
            tokValueDIV.AddContent("</ul>\n");

            //Attach the items  ------------------------
            tokJQPageContent.Primary = tokValueDIV.Build();
            //Secondary
            tokJQPageContent.Secondary = Build_Menu();
            //=======================================================================================
            tokJQPage.AddContent(tokJQPageContent);
            //-------------------------------------------------------------------------
            //Polling is READY
            m_listDMXPollingVars.Add(pv);
            return tokJQPage.Build();
        }
        /// <summary>
        /// Build jQuery Page for DMX Group Type : MRGBW - slave
        /// </summary>
        /// <param name="_DMXGroup"></param>
        /// <param name="_refDMXGroup"></param>
        /// <returns></returns>
        protected string BuildPage_DMXGroup_MRGBW_Slave(DMXGroup _DMXGroup, string _refDMXGroup)
        {
            // Slave color page. It has no palette, picker or apply controls. Each channel gets a
            // value slider without a handler and, if it has a switch object, a switch with
            // handleSwitch. The first red, green and blue sliders share one list, and every other
            // slider gets its own.
            this.fireMsgDebug("BuildPage_DMXGroup_MRGBW_Slave: " + @"'" + _DMXGroup.Name + @"'");
            //Use the NAME of DMXGroup as Text !!!
            string Title = _DMXGroup.Name;
            string DescriptionID = "Title-" + _refDMXGroup;
            //HTML TAG NAME
            string htmlVarName = string.Empty;
            //Polling Values
            string htmlPollingValues = "polling_" + _refDMXGroup;
            varDMXPolling pv = new varDMXPolling(htmlPollingValues);

            //Elements to build
            //=======================================================================================
            DMXGw3jQueryPage tokJQPage = new DMXGw3jQueryPage(_refDMXGroup, Title);
            DMXGw3jQueryHeader tokJQHeader = new DMXGw3jQueryHeader(Title, m_BackButton);
            //=======================================================================================
            tokJQPage.AddContent(tokJQHeader);
            //=======================================================================================
            DMXGw3jQueryPageContent tokJQPageContent = new DMXGw3jQueryPageContent();
            //-------------------------------
            Token tokValueDIV = new Token_div();
            bool isRDone = false;
            bool isGDone = false;
            bool isBDone = false;
            bool isWDone = false;
            // Counts the first Red, Green and Blue channels that have a value object. The shared
            // list opens at count 1 and closes at count 3.
            int countColorChannels = 0;
            //Add Sliders to this DIV
            for (int i = 0; i < _DMXGroup.Channels.Count; i++)
            {
                //Channel ...
                DMXChannel Channel = _DMXGroup.Channels[i];

                //initialize UL
                bool IsColorChannel = false;
                //Red Channel -> color Red
                if (Channel.Type == DMXChannelType.Red && !isRDone)
                {
                    //Geht nur einmal in eine Variable für das Polling Objekt.
                    isRDone = true;
                    IsColorChannel = true;
                }
                //Green Channel -> color Green
                if (Channel.Type == DMXChannelType.Green && !isGDone)
                {
                    //Geht nur einmal in eine Variable für das Polling Objekt.
                    isGDone = true;
                    IsColorChannel = true;
                }
                //Blue Channel -> color Blue
                if (Channel.Type == DMXChannelType.Blue && !isBDone)
                {
                    //Geht nur einmal in eine Variable für das Polling Objekt.
                    isBDone = true;
                    IsColorChannel = true;
                }
                //White Channel -> no color
                if (Channel.Type == DMXChannelType.White && !isWDone)
                {
                    isWDone = true;
                    // White is explicitly treated as not a color channel. Repeated Red, Green or
                    // Blue channels also stay non-color, because their flag is already set, so
                    // each gets its own list.
                    IsColorChannel = false;
                }
                // Each slider is built in its own try block. A failure for one channel is logged
                // through fireMsgInfo and the loop continues, so the page is still produced for
                // the remaining channels.
                try
                {
                    //VALUE
                    if (Channel.KNXObjValue != null)
                    {
                        //not a Color Channel -> UL
                        if (!IsColorChannel)
                        {
                            tokValueDIV.AddContent(JQUERY_UL);
                        } else
                        {
                            countColorChannels++;
                            // Example: with channels Red, Green, Blue and White, one list opens
                            // before the Red slider and closes after the Blue slider. White gets
                            // its own separate list.
                            if (countColorChannels == 1)
                            {
                                tokValueDIV.AddContent(JQUERY_UL);
                            }
                        }
                        //
                        htmlVarName = this.Build_Default_Value_Slave(tokValueDIV, Channel, false);
                        //not a Color Channel -> UL
                        if (!IsColorChannel)
                        {
                            tokValueDIV.AddContent("</ul>\n");
                        } else
                        {
                            if (countColorChannels == 3)
                            {
                                tokValueDIV.AddContent("</ul>\n");
                            }
                        }
                        // Color sliders are polled as plain Value items under their own ids here,
                        // unlike the master page, which polls them as ColorR, ColorG and ColorB
                        // under the group Tag.
                        PollingType ptype = PollingType.Value;
                        pv.Add(new PollingItem(htmlVarName, Channel.KNXObjValue.Nummer, ptype));
                    }
                }
                catch (Exception ex)
                {
                    string errorMessage = "Farb-Slider konnte nicht erstellt werden!";
                    #region also_add_errortext_to_message
                    var errorDetails = Environment.NewLine + ex.Message;
                    #endregion
                    this.fireMsgInfo("BuildPage_DMXGroup_MRGBW_Slave: " + @"'" + errorMessage + @"'" + errorDetails);
                }
                // The switch gets its own try block, so a failed slider does not prevent the
                // switch from being built for the same channel, and the reverse also holds.
                try
                {
                    //SWITCH
                    if (Channel.KNXObjSwitch != null)
                    {
                        htmlVarName = this.Build_Default_Switch_Slave(tokValueDIV, Channel);
                        PollingType ptype = PollingType.Switch;
                        pv.Add(new PollingItem(htmlVarName, _DMXGroup.Channels[i].KNXObjSwitch.Nummer, ptype));
                    }
                }
                catch (Exception ex)
                {
                    string errorMessage = "Schalter konnte nicht erstellt werden!";
                    #region also_add_errortext_to_message
                    var errorDetails = Environment.NewLine + ex.Message;
                    #endregion
                    this.fireMsgInfo("BuildPage_DMXGroup_MRGBW_Slave: " + @"'" + errorMessage + @"'" + errorDetails);
                }
            }

            //-------------------------------
            tokJQPageContent.Primary = tokValueDIV.Build();
            //Secondary
            tokJQPageContent.Secondary = Build_Menu();
            //=======================================================================================
            tokJQPage.AddContent(tokJQPageContent);
            //-------------------------------------------------------------------------
            //Polling is READY 
            m_listDMXPollingVars.Add(pv);
            return tokJQPage.Build();
        }
        /// <summary>
        /// Build jQuery Page for DMX Group : Switch, Dimming, Value and Status
        /// </summary>
        /// <param name="_DMXGroup"></param>
        /// <param name="_refDMXGroup"></param>
        /// <returns></returns>
        /// 
        protected string BuildPage_DMXGroup_Default_Slave(DMXGroup _DMXGroup, string _refDMXGroup)
        {
            // Generic slave page. For each channel it adds a switch first and then a value slider,
            // which is the reverse of the master order. No dimming buttons are added. Sliders have
            // no handler, but switches keep handleSwitch.
            this.fireMsgDebug("BuildPage_DMXGroup_Default_Slave: " + @"'" + _DMXGroup.Name + @"'");
            
            //Use the NAME of DMXGroup as Text !!!
            string Title = _DMXGroup.Name;
            string DescriptionID = "Title-" + _refDMXGroup;
            //ObjectVar for Polling
            string htmlPollingValues = "polling_" + _refDMXGroup;
            varDMXPolling pv = new varDMXPolling(htmlPollingValues);
            string htmlChannelTag = string.Empty;
            //Elements to build
            //=======================================================================================
            DMXGw3jQueryPage tokJQPage = new DMXGw3jQueryPage(_refDMXGroup, Title);
            DMXGw3jQueryHeader tokJQHeader = new DMXGw3jQueryHeader(Title , m_BackButton);
            //=======================================================================================
            tokJQPage.AddContent(tokJQHeader);
            //=======================================================================================
            DMXGw3jQueryPageContent tokJQPageContent = new DMXGw3jQueryPageContent();
            //-------------------------------
            Token tokValueDIV = new Token_div();
            for (int iLoop = 0; iLoop < _DMXGroup.Channels.Count; iLoop++)
            {
                DMXChannel Channel = _DMXGroup.Channels[iLoop];
                //Switch
                if (Channel.KNXObjSwitch != null)
                {
                    htmlChannelTag = this.Build_Default_Switch_Slave(tokValueDIV, Channel);
                    pv.Add(new PollingItem(htmlChannelTag, Channel.KNXObjSwitch.Nummer, PollingType.Switch));
                }
                //Value
                if (Channel.KNXObjValue != null)
                {
                    // This overload wraps the slider in its own list. A generated id is used and
                    // polled when the tag is empty.
                    htmlChannelTag = this.Build_Default_Value_Slave(tokValueDIV, Channel);
                    pv.Add(new PollingItem(htmlChannelTag, Channel.KNXObjValue.Nummer, PollingType.Value));
                }
            }
            tokJQPageContent.Primary = tokValueDIV.Build();
            //Secondary
            tokJQPageContent.Secondary = Build_Menu();
            //=======================================================================================
            tokJQPage.AddContent(tokJQPageContent);
            //-------------------------------------------------------------------------
            //Polling is READY
            m_listDMXPollingVars.Add(pv);
            return tokJQPage.Build();
        }
        /// <summary>
        /// Picks a template from the first object present, checked in the order switch, dimming,
        /// value, status. A channel with both a switch and a value object is classified as Switch.
        /// A channel with none of these gives unknown.
        /// </summary>
        protected DMXTemplateType GetDMXChannelTemplate(DMXChannel _DMXChannel)
        {
            if (_DMXChannel.KNXObjSwitch != null)
            {
                return DMXTemplateType.Switch;
            }
            if (_DMXChannel.KNXObjDimming != null)
            {
                return DMXTemplateType.Dimming;
            }
            if (_DMXChannel.KNXObjValue != null)
            {
                return DMXTemplateType.Value;
            }
            if (_DMXChannel.KNXObjStatus != null)
            {
                return DMXTemplateType.Status;
            }
            return DMXTemplateType.unknown;
        }
        /// <summary>
        /// True only when some channel has the requested type and also a value object. A channel of
        /// that type without a value object does not count.
        /// </summary>
        protected bool hasDMXChannelType(DMXGroup _DMXGroup, DMXChannelType _Type)
        {
            foreach (DMXChannel iLoop in _DMXGroup.Channels)
            {
                if (iLoop.Type == _Type)
                {
                    if (iLoop.KNXObjValue != null)
                    {
                        return true;

                    }
                }
            }
            return false;
        }
        /// <summary>
        /// The non-short-circuit &amp; means all three searches always run. The result is true only
        /// when red, green and blue value channels are all present.
        /// </summary>
        protected bool hasRGB(DMXGroup _DMXGroup)
        {
            bool hR = hasDMXChannelType(_DMXGroup, DMXChannelType.Red);
            bool hG = hasDMXChannelType(_DMXGroup, DMXChannelType.Green);
            bool hB = hasDMXChannelType(_DMXGroup, DMXChannelType.Blue);
            return (hR & hG & hB);
        }
        /// <summary>
        /// Counts only the dimming, switch and value objects, ignoring status. For example, switch
        /// plus dimming counts 2 and gives false, and a status-only channel counts 0 and gives
        /// false.
        /// </summary>
        protected bool hasOneObject(DMXChannel _DMXChannel)
        {
            int cntObjects = 0;
            if (_DMXChannel.KNXObjDimming != null)
            {
                cntObjects++;
            }
            if (_DMXChannel.KNXObjSwitch != null)
            {
                cntObjects++;
            }
            if (_DMXChannel.KNXObjValue != null)
            {
                cntObjects++;
            }
            return (cntObjects == 1);
        }
        /// <summary>
        /// The RGB check comes first, so any group with red, green and blue value channels is
        /// MRGBW, whatever else it holds. Otherwise only a group of exactly one channel with
        /// exactly one object gets that object's template; for example, a lone dimming channel
        /// gives Dimming. Two channels, an empty group or a status-only channel give unknown, and
        /// an empty group is never indexed.
        /// </summary>
        protected DMXTemplateType GetDMXGroupTemplate(DMXGroup _DMXGroup)
        {
            if (hasRGB(_DMXGroup))
            {
                return DMXTemplateType.MRGBW;
            }
            if (_DMXGroup.Channels.Count == 1 && hasOneObject(_DMXGroup.Channels[0]))
            {
                return GetDMXChannelTemplate(_DMXGroup.Channels[0]);
            }
            return DMXTemplateType.unknown;
        }
    }
}
