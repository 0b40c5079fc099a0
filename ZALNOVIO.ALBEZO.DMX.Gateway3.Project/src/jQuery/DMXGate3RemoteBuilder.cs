using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Data;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.HTTP;
using ZALNOVIO.ALBEZO.Language;
using System;
using System.Collections.Generic;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.jQuery
{
    /// <summary>
    /// Builds the gateway's remote page index.html from the XML of the DMX groups: a home page
    /// listing the groups, then one jQuery page per group, picked by the group's template and the
    /// master/slave flag of the collection.
    /// </summary>
    public class DMXGate3RemoteBuilder : DMXGate3RemoteBuilderHelper
    {
        /// <summary>
        /// Returns an empty string when the XML cannot be read.
        /// </summary>
        public string Execute(string _XMLData)
        {
            m_Result = string.Empty;
            m_CntRefIndex = 0;
            m_NewHtmlTokenID = 0;

            //Texte
            m_Texte = new ETTTranslatedTextCollection();
            AddTextSelectIDS();
            if (Translator != null)
            {
                Translator(m_Texte);
            }

            m_DMXData = BuildDataBase(_XMLData);
            if (m_DMXData == null)
            {
                return m_Result;
            }

            m_listDMXPollingVars = new listDMXPollingVars();
            m_BackButton = m_Texte.Value(TXT_BUTTON_BACK);
            m_UpdateButton = m_Texte.Value(TXT_BUTTON_UPDATE);
            m_MenuItems = new List<DMXGw3MenuItem>();
            m_MenuItems.Add(new DMXGw3MenuItem(ID_PAGE_HOME, m_Texte.Value(TXT_DMX_GROUPES)));

            string Title = m_Texte.Value(TXT_APP_TITLE);
            DMXGw3HttpMain httpMain = new DMXGw3HttpMain(Title, m_Texte.Value(TXT_LANGUAGE));

            //Pages of the DMX groups; the home page lists them by their page id
            DMXGw3ContentButtos tokButtons = new DMXGw3ContentButtos(ID_PAGE_HOME_BUTTONS);
            tokButtons.hasDataFilter = true;
            tokButtons.DataFilterPlaceholder = m_Texte.Value(TXT_DMXGRPS_FILTER);
            string pages = string.Empty;
            foreach (DMXGroup group in m_DMXData.Groups)
            {
                string refDMXGroup = BuildDMXGroupRefFromIndex(m_CntRefIndex++);
                // The group tag names its JS array (arrayDMX + tag), so a group without one
                // takes its page id.
                if (string.IsNullOrEmpty(group.Tag))
                {
                    group.Tag = refDMXGroup;
                }
                tokButtons.Add(refDMXGroup, group.Name);
                pages = pages + BuildPage_DMXGroup(group, refDMXGroup);
            }

            //Home
            DMXGw3jQueryPage tokHome = new DMXGw3jQueryPage(ID_PAGE_HOME, Title);
            tokHome.IsSelected = true;
            tokHome.HasBackButton = false;
            tokHome.AddContent(new DMXGw3jQueryHeader(ID_PAGE_HOME_TITLE, Title, null));
            // The button list brings its own content-primary div.
            Token tokHomeContent = new Token("div", Token.Type.Normal);
            tokHomeContent.AddAttribute("data-role", "content");
            tokHomeContent.AddContent(tokButtons.ToString());
            tokHome.AddContent(tokHomeContent);

            httpMain.AddContent(tokHome.Build());
            httpMain.AddContent(pages);

            m_Result = httpMain.Build(m_DMXData, m_Texte, m_listDMXPollingVars);
            return m_Result;
        }

        /// <summary>
        /// Master pages exist for every template; the slave side has no dimming page, so a
        /// dimming group there gets the default page.
        /// </summary>
        private string BuildPage_DMXGroup(DMXGroup _DMXGroup, string _refDMXGroup)
        {
            DMXTemplateType template = GetDMXGroupTemplate(_DMXGroup);
            if (m_DMXData.IsMaster)
            {
                switch (template)
                {
                    case DMXTemplateType.Switch:
                        return BuildPage_DMXGroup_Switch_Master(_DMXGroup, _refDMXGroup);
                    case DMXTemplateType.Dimming:
                        return BuildPage_DMXGroup_Dimming_Master(_DMXGroup, _refDMXGroup);
                    case DMXTemplateType.Value:
                        return BuildPage_DMXGroup_Value_Master(_DMXGroup, _refDMXGroup);
                    case DMXTemplateType.MRGBW:
                        return BuildPage_DMXGroup_MRGBW_Master(_DMXGroup, _refDMXGroup);
                    default:
                        return BuildPage_DMXGroup_Default_Master(_DMXGroup, _refDMXGroup);
                }
            }
            switch (template)
            {
                case DMXTemplateType.Switch:
                    return BuildPage_DMXGroup_Switch_Slave(_DMXGroup, _refDMXGroup);
                case DMXTemplateType.Value:
                    return BuildPage_DMXGroup_Value_Slave(_DMXGroup, _refDMXGroup);
                case DMXTemplateType.MRGBW:
                    return BuildPage_DMXGroup_MRGBW_Slave(_DMXGroup, _refDMXGroup);
                default:
                    return BuildPage_DMXGroup_Default_Slave(_DMXGroup, _refDMXGroup);
            }
        }
    }
}
