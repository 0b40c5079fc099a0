/*
 * Builds a printed report of the project and lays it out one page at a time from a
 * PrintPageEventArgs callback. The constructor flattens the project settings, then every DMX group
 * with its channels, KNX objects and group addresses, into one ordered list of PrintObj lines. The
 * first PrintPage call draws only a cover and asks for another page. Each later call draws a
 * header and a footer, then draws unprinted lines until the next one would pass the bottom margin.
 * m_PrintedList, m_PageNr and once carry progress between calls, so one instance serves one print
 * run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using ZALNOVIO.ALBEZO.Language;
using WelraTia.Ett.Common;
using WelraTia.Ett.Data;
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.General;
using WelraTia.Ett.Data.Knx;
using WelraTia.Ett.Logic.Presenter;

namespace WelraTia.Ett.Logic
{
    class Printer
    {
        private DataConnector m_DataConnector;
        /// <summary>
        /// Holds the lines already drawn, so each page resumes at the first line not yet printed.
        /// PrintObj does not override Equals, so Contains matches by reference, and identical
        /// spacer lines are still tracked separately.
        /// </summary>
        private List<PrintObj> m_PrintedList = new List<PrintObj>();
        private List<PrintObj> m_PrintObjectList = new List<PrintObj>();
        /// <summary>
        /// Incremented at the start of every content page, so the first page after the cover is
        /// numbered 1.
        /// </summary>
        private int m_PageNr = 0;
        /// <summary>
        /// False until BuildCover has run. It decides whether a PrintPage call draws the cover or a
        /// content page.
        /// </summary>
        private bool once;

        public Printer()
        {
            m_DataConnector = DataConnector.GetInstance();
            m_PrintObjectList = BuildPrints();
        }

        /// <summary>
        /// Order matters for the output: the project settings section comes first, then the DMX
        /// group section.
        /// </summary>
        public List<PrintObj> BuildPrints()
        {
            List<PrintObj> printObjectList = new List<PrintObj>();
            AppendSetupPrints(printObjectList);
            AppendGatewayPrints(printObjectList);
            return printObjectList;
        }



        public void PrintPage(PrintPageEventArgs e)
        {
            if (!once)
            {
                BuildCover(e);
            }
            else
            {
                m_PageNr++;

                // The header shows the project's full file path at the top left of the margin
                // area.
                SizeF size = e.Graphics.MeasureString(BuildProjName().Text, BuildProjName().Font, e.MarginBounds.Size);
                RectangleF rect = new RectangleF(e.MarginBounds.Left, e.MarginBounds.Top, size.Width, size.Height);


                e.Graphics.DrawString(BuildProjName().Text, BuildProjName().Font, Brushes.Black, rect, StringFormat.GenericTypographic);


                SizeF dateSize = e.Graphics.MeasureString(BuildDate().Text, BuildDate().Font, e.MarginBounds.Size);

                // Right-aligned: the date's left edge is the right margin minus its measured
                // width.
                RectangleF rectDate = new RectangleF(e.MarginBounds.Right - dateSize.Width,
                    e.MarginBounds.Top, dateSize.Width, dateSize.Height);


                e.Graphics.DrawString(BuildDate().Text, BuildDate().Font, Brushes.Black, rectDate, StringFormat.GenericTypographic);


                string pageString = string.Format("{0} {1}", BuildPage().Text, m_PageNr.ToString());
                SizeF pageSize = e.Graphics.MeasureString(pageString, BuildPage().Font, e.MarginBounds.Size);
                // The x position is Right/2 + Left - width/2. For example, with Left 100, Right
                // 700 and a text width of 60, x = 350 + 100 - 30 = 420. The y position is the
                // bottom margin itself, so the footer sits below the content area.
                RectangleF rectPage = new RectangleF((e.MarginBounds.Right / 2 + e.MarginBounds.Left) - pageSize.Width / 2,
                    e.MarginBounds.Bottom, pageSize.Width, pageSize.Height);

                e.Graphics.DrawString(pageString, BuildPage().Font, Brushes.Black, rectPage, StringFormat.GenericTypographic);



                // Content starts below the header, and the date's measured height serves as the
                // header height.
                float currentHeight = (float)e.MarginBounds.Location.Y + dateSize.Height;

                // Starts empty, so the first undrawn line adds no height before it is measured.
                SizeF newSize = new SizeF();

                foreach (PrintObj _tempObject in m_PrintObjectList)
                {
                    if (!m_PrintedList.Contains(_tempObject))
                    {
                        // The height of the previously measured line is added only now, so each
                        // line is placed directly below the one before it.
                        currentHeight += newSize.Height;


                        newSize = e.Graphics.MeasureString(_tempObject.Text, _tempObject.Font, e.MarginBounds.Size);

                        // If the line still fits above the bottom margin, it is drawn and
                        // recorded. Otherwise the page ends with HasMorePages set, and the line is
                        // not recorded, so the next page starts with it. When every line has been
                        // drawn, HasMorePages is left unset and printing stops.
                        if ((currentHeight + newSize.Height) <= e.MarginBounds.Bottom)
                        {

                            // The indent is 10 units per tab step. For example, tab 4 places the
                            // line at the left margin plus 40.
                            int _tempTab = ((int)e.MarginBounds.Location.X + _tempObject.Tabulator * 10);
                            RectangleF current = new RectangleF(_tempTab, currentHeight, newSize.Width, newSize.Height);

                            e.Graphics.DrawString(_tempObject.Text, _tempObject.Font, Brushes.Black, current, StringFormat.GenericTypographic);

                            m_PrintedList.Add(_tempObject);
                        }
                        else
                        {
                            e.HasMorePages = true;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the cover page: a frame around the margins, then the title, the project name and
        /// the date, stacked from the vertical middle downward.
        /// </summary>
        private void BuildCover(PrintPageEventArgs e)
        {
            once = true;


            string dmxGate2 = NotifyHelper.TranslatePrintText("DMX_GATE_4");
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;


            Pen pen = new Pen(Color.Black, 1);
            e.Graphics.DrawRectangle(pen,
                e.MarginBounds.Left,
                e.MarginBounds.Top,
                e.MarginBounds.Width,
                e.MarginBounds.Height);

            SizeF gateSize = e.Graphics.MeasureString(dmxGate2,
                new Font("Arial", 18, FontStyle.Regular),
                e.MarginBounds.Size);
            // Right/2 - width/2 + Left/2 equals (Left + Right)/2 - width/2, which centres the text
            // between the margins. For example, with Left 100, Right 700 and width 200, x = 350 -
            // 100 + 50 = 300. The top edge is at half the bottom margin.
            RectangleF rect = new RectangleF(e.MarginBounds.Right / 2 - gateSize.Width / 2 + e.MarginBounds.Left / 2,
                e.MarginBounds.Bottom / 2,
                gateSize.Width,
                gateSize.Height);

            e.Graphics.DrawString(dmxGate2, new Font("Arial", 18, FontStyle.Regular), Brushes.Black, rect,
                StringFormat.GenericTypographic);



            // The cover shows only the file name, with its directory and extension removed.
            string nameWithoutPath = Path.GetFileNameWithoutExtension(BuildProjName().Text);

            SizeF projNameSize = e.Graphics.MeasureString(nameWithoutPath,
                new Font("Arial", 14, FontStyle.Regular),
                e.MarginBounds.Size);
            // Each cover line starts at the bottom of the previous one, so the three texts stack
            // without gaps.
            RectangleF projNameRect = new RectangleF(e.MarginBounds.Right / 2 - projNameSize.Width / 2 + e.MarginBounds.Left / 2,
                rect.Bottom,
                projNameSize.Width,
                projNameSize.Height);
            e.Graphics.DrawString(nameWithoutPath, new Font("Arial", 14, FontStyle.Regular), Brushes.Black, projNameRect,
                StringFormat.GenericTypographic);


            SizeF dateSize = e.Graphics.MeasureString(BuildDate().Text, BuildDate().Font, e.MarginBounds.Size);
            RectangleF dateRect =
                new RectangleF(e.MarginBounds.Right / 2 - dateSize.Width / 2 + e.MarginBounds.Left / 2,
                    projNameRect.Bottom,
                    dateSize.Width,
                    dateSize.Height);
            e.Graphics.DrawString(BuildDate().Text, BuildDate().Font, Brushes.Black, dateRect,
                StringFormat.GenericTypographic);

            // Always requested, so the content pages follow the cover.
            e.HasMorePages = true;
        }

        /// <summary>
        /// Each call creates a new object from the project's stored file path, which serves as both
        /// the header text and the source of the cover name.
        /// </summary>
        private PrintObj BuildProjName()
        {
            return new PrintHeadFoot(m_DataConnector.GetDataRoot().ProjData.Filepath);
        }

        private PrintObj BuildDate()
        {
            // Uses the current local time, formatted with the current culture.
            return new PrintHeadFoot(DateTime.Now.ToString());
        }

        private PrintObj BuildPage()
        {
            return new PrintHeadFoot(NotifyHelper.TranslatePrintText("Page"));
        }

        /// <summary>
        /// Adds the settings section: a title, a spacer, six values indented by two steps, then a
        /// closing spacer.
        /// </summary>
        private void AppendSetupPrints(List<PrintObj> printObjectList)
        {
            ProjectData projData = m_DataConnector.GetDataRoot().ProjData;

            printObjectList.Add(new PrintCategory(string.Format("{0}",
                NotifyHelper.TranslatePrintText("PROJECT_SETTINGS"))));

            // A single space gives the spacer line a measurable height, so it still takes up space
            // on the page.
            printObjectList.Add(new PrintBoldText(" "));

            printObjectList.Add(new PrintText(
                    string.Format("{0}: {1}", NotifyHelper.TranslatePrintText("IP_ADDRESS"),
                        m_DataConnector.GetXPortData().IPAddr),
                    tab: 2));

            printObjectList.Add(new PrintText(
                string.Format("{0}: {1}", NotifyHelper.TranslatePrintText("PHYS_ADDRESS"),
                    AddressCalc.PhysicalAddressAsString(projData.PhysicalAddress)), tab: 2));

            printObjectList.Add(new PrintText(
                string.Format("{0}: {1}", NotifyHelper.TranslatePrintText("GATEWAY_MODE"),
                    m_DataConnector.GetDmxGatewayMode().ToString()), tab: 2));

            printObjectList.Add(new PrintText(
                string.Format("{0}: {1}", NotifyHelper.TranslatePrintText("DmxChannels"),
                    m_DataConnector.GetDataRoot().ProjData.SendingChannelQuantitiy), tab: 2));

            printObjectList.Add(new PrintText(
                string.Format("{0}: {1} ms", NotifyHelper.TranslatePrintText("DmxDelay"),
                    m_DataConnector.GetDataRoot().ProjData.DmxDelay), tab: 2));

            printObjectList.Add(new PrintText(
                string.Format("{0}: {1}", NotifyHelper.TranslatePrintText("TimeBase"),
                    NotifyHelper.TranslatePrintText(m_DataConnector.GetDataRoot().ProjData.RmpTBase.ToString())),
                    tab: 2));


            printObjectList.Add(new PrintBoldText(" "));
        }

        private void AppendGatewayPrints(List<PrintObj> printObjectList)
        {
            List<DmxGroupData> groupList = m_DataConnector.GetDataRoot().DmxDataRoot.DmxGroupDataList;

            ExecuteGroups(groupList, printObjectList);
        }

        /// <summary>
        /// Every group gets a headline, its start channel, its channel count and a spacer, followed
        /// by its channels.
        /// </summary>
        private void ExecuteGroups(List<DmxGroupData> groupList, List<PrintObj> printObjectList)
        {
            printObjectList.Add(new PrintCategory(string.Format("{0}",
                NotifyHelper.TranslatePrintText("DMX_GROUPS"))));

            printObjectList.Add(new PrintBoldText(" "));

            foreach (DmxGroupData _groupData in groupList)
            {
                printObjectList.Add(new PrintHeadline(
                        string.Format("{0}: '{1}'", NotifyHelper.TranslatePrintText("DMX_GROUP"),
                            _groupData.Description)));

                printObjectList.Add(new PrintText(
                        string.Format("{0}: {1}", NotifyHelper.TranslatePrintText("START_CHANNEL"),
                            _groupData.StartChannel.ToString())));

                printObjectList.Add(new PrintText(
                        string.Format("{0}: {1}", NotifyHelper.TranslatePrintText("CHANNEL_QUANTITY"),
                            _groupData.DmxQuantity.ToString())));

                printObjectList.Add(new PrintBoldText(" "));

                ExecuteChannels(_groupData, printObjectList);
            }
        }

        /// <summary>
        /// The master channel, if there is one, is printed first, then every channel in list order.
        /// Each channel is followed by its KNX objects.
        /// </summary>
        private void ExecuteChannels(DmxGroupData group, List<PrintObj> printObjectList)
        {
            if (group.MasterChannel != null)
            {
                ExecuteSingleChannel(group.MasterChannel, printObjectList, true);
                ExecuteKnxObjects(group.MasterChannel, printObjectList);
            }

            foreach (DmxChannelData _channelData in group.DmxChannelList)
            {
                ExecuteSingleChannel(_channelData, printObjectList, false);
                ExecuteKnxObjects(_channelData, printObjectList);
            }
        }

        /// <summary>
        /// Splits a flag string on "-" and spaces, dropping empty parts. For example, "C - W "
        /// becomes C and W. Each part is upper-cased and looked up as "KNXObjectFlag-C" and so on,
        /// and the results are joined with " - ". An empty input returns an empty string.
        /// </summary>
        private string translateKnxObjectFlags (string _flags)
        {
            string[] _splittedFlags = _flags.Split(new string[] { "-", " " }, StringSplitOptions.RemoveEmptyEntries);
            string _returnValues = string.Empty;
            foreach (string _str in _splittedFlags)
            {
                if (!string.IsNullOrEmpty(_returnValues))
                {
                    _returnValues += " - "; 
                }

                string _result = NotifyHelper.TranslatePrintText("KNXObjectFlag-" + _str.ToUpper());

                _returnValues += _result;
            }
            return _returnValues;
        }
        /// <summary>
        /// The KNX object heading is added even when the channel has no objects. Every object's
        /// lines are indented by four steps, and its addresses follow.
        /// </summary>
        private void ExecuteKnxObjects(DmxChannelData channel, List<PrintObj> printObjectList)
        {
            printObjectList.Add(new PrintBoldText(
                    string.Format("{0}",
                        NotifyHelper.TranslatePrintText("KNX_OBJECTS")),
                    tab: 4));

            foreach (KnxObjectData _knxObject in channel.KnxObjectDataList)
            {
                string _flags = KnxObjFlagsAsString(_knxObject);
                printObjectList.Add(new PrintText(
                    string.Format("{0}: {1} ",
                        NotifyHelper.TranslatePrintText("DATA_TYPE"),
                        NotifyHelper.TranslatePrintText(_knxObject.Dpt.ToString())),
                    tab: 4));

                printObjectList.Add(new PrintText(
                    string.Format("{0}: {1} ",
                        NotifyHelper.TranslatePrintText("LENGTH"),
                        _knxObject.Length),
                    tab: 4));

                printObjectList.Add(new PrintText(
                    string.Format("{0}: {1} ",
                        NotifyHelper.TranslatePrintText("PRIORITY"),
                        NotifyHelper.TranslatePrintText(_knxObject.Priority.ToLower())),
                    tab: 4));

                // The transmitting address line is printed only when one is set.
                if (_knxObject.TransmittingKnxAdress != null)
                {
                    printObjectList.Add(new PrintText(
                    string.Format("{0}: {1} ",
                        NotifyHelper.TranslatePrintText("TRANSMITTING_ADDRESS"),
                        FormatedKnxGroupAddr(_knxObject.TransmittingKnxAdress.Address)),
                    tab: 4));
                }

                printObjectList.Add(new PrintText(
                    string.Format("{0}: {1} ",
                        NotifyHelper.TranslatePrintText("FLAGS"),
                            translateKnxObjectFlags(_flags)),
                    tab: 4));

                ExecuteAddresses(_knxObject, printObjectList);
            }
        }
        /// <summary>
        /// Formats a group address according to MainLogic's current group address mode. Free layer
        /// prints the raw number, and double and triple layer use AddressCalc. Any other mode falls
        /// back to the triple-layer format.
        /// </summary>
        private static string FormatedKnxGroupAddr(ushort _address)
        {
            GroupAddressMode _mode = (GroupAddressMode)MainLogic.GetInstance.GrpAddrMode;

            switch (_mode)
            {
                case GroupAddressMode.DoubleLayer:
                    return AddressCalc.AdressAsStringDoubleNoBrack(_address);
                case GroupAddressMode.TrippleLayer:
                    return AddressCalc.AdressAsStringTrippleNoBrack(_address);
                case GroupAddressMode.FreeLayer:
                    return string.Format("{0}", _address);
            }
            return AddressCalc.AdressAsStringTrippleNoBrack(_address);
        }

        /// <summary>
        /// Each associated address gives a bold name line and a formatted address line, indented by
        /// six steps. A spacer follows the list even when it is empty.
        /// </summary>
        private static void ExecuteAddresses(KnxObjectData knxObject, List<PrintObj> printObjectList)
        {
            foreach (KnxAddressData _knxAddress in knxObject.AssociatedKnxAdressList)
            {
                printObjectList.Add(new PrintBoldText(
                    string.Format("{0}: '{1}' ",
                        NotifyHelper.TranslatePrintText("KNX_GR_ADDR"),
                        _knxAddress.Name),
                    tab: 6));

                printObjectList.Add(new PrintText(
                    FormatedKnxGroupAddr(_knxAddress.Address),
                    tab: 6));
            }
            printObjectList.Add(new PrintBoldText(" "));
        }

        /// <summary>
        /// Converts a raw ramp value into milliseconds using the project's time base, then chooses
        /// a unit. At or above 60000 ms the result is shown in minutes, at or above 1000 ms in
        /// seconds, and below that in milliseconds. For example, Decisecond with 25 gives 2500 ms,
        /// shown as "2.5 s", and Sec with 90 gives 90000 ms, shown as "1.5 min". An unlisted time
        /// base returns "???".
        /// </summary>
        private string calculateDimmingTime(int _value)
        {
            const string msUnit = "ms";
            const string minUnit = "min";
            const string secUnit = "s";
            const string unknownUnit = "???";

            long timeBase = 0; // in ms

            switch (m_DataConnector.GetDataRoot().ProjData.RmpTBase)
            {
                case RampTimeBase.MilliSec:
                    timeBase = 1;
                    break;
                case RampTimeBase.Decisecond:
                    timeBase = 100;
                    break;
                case RampTimeBase.Sec:
                    timeBase = 1000;
                    break;
                case RampTimeBase.Min:
                    timeBase = 60 * 1000;
                    break;
                default:
                    return unknownUnit;
            }

            // The multiplication is done in long, so large values under the minute base stay
            // exact.
            long _tempValue = timeBase * _value;

            if (_tempValue >= 60 * 1000L)
            {
                double _tempVal = _tempValue;

                _tempVal = _tempVal / (60 * 1000);
                // The format "0.##" shows up to two decimals and drops trailing zeros, using the
                // current culture's decimal separator.
                return string.Format("{0:0.##} " + minUnit, _tempVal);
            }
            else if (_tempValue >= 1000L)
            {
                double _tempVal = _tempValue;
                _tempVal = _tempVal / 1000;
                return string.Format("{0:0.##} " + secUnit, _tempVal);
            }
            return string.Format("{0} " + msUnit, _tempValue);
        }

        /// <summary>
        /// The master channel prints only its description. Other channels also print their number
        /// and channel type. Both kinds then print dimming times, switch values, limits and the
        /// initial value, indented by two steps.
        /// </summary>
        private void ExecuteSingleChannel(DmxChannelData dmxChannelData, List<PrintObj> printObjectList, bool master)
        {
            if (master)
            {
                // The 2 is passed by position as the tab, the same as tab: 2 elsewhere.
                printObjectList.Add(new PrintBoldText(
                        string.Format("{0}: '{1}'",
                            NotifyHelper.TranslatePrintText("MASTER_CHANNEL"),
                            dmxChannelData.Description),
                        2));
            }
            else
            {
                printObjectList.Add(new PrintBoldText(
                        string.Format("{0} ({1}): '{2}'",
                            NotifyHelper.TranslatePrintText("DMX_CHANNEL"),
                            dmxChannelData.ChannelNumber.ToString(),
                            dmxChannelData.Description),
                        tab: 2));

                printObjectList.Add(new PrintText(
                        string.Format("{0}: {1}",
                            NotifyHelper.TranslatePrintText("ChannelType"),
                            NotifyHelper.TranslatePrintText(dmxChannelData.ChannelType.ToString())),
                        tab: 2));
            }

            printObjectList.Add(new PrintText(
                    string.Format("{0}: {1} = {2} ({3}), {4} = {5} ({6})",
                        NotifyHelper.TranslatePrintText("DIMMING"),
                        NotifyHelper.TranslatePrintText("DOWN"),
                        dmxChannelData.DimDown.ToString(),
                        calculateDimmingTime(dmxChannelData.DimDown),
                        NotifyHelper.TranslatePrintText("UP"),
                        dmxChannelData.DimUp.ToString(),
                        calculateDimmingTime(dmxChannelData.DimUp)
                        ),
                    tab: 2));

            printObjectList.Add(new PrintText(
                string.Format("{0}: {1} = {2}, {3} = {4}",
                    NotifyHelper.TranslatePrintText("SCHALTEN"),
                    NotifyHelper.TranslatePrintText("WERT_0"),
                    dmxChannelData.TransValue0.ToString(),
                    NotifyHelper.TranslatePrintText("WERT_1"),
                    dmxChannelData.TransValue1.ToString()
                    ),
                tab: 2));

            printObjectList.Add(new PrintText(
                string.Format("{0}: {1} = {2}, {3} = {4}",
                    NotifyHelper.TranslatePrintText("VALUE"),
                    NotifyHelper.TranslatePrintText("MIN"),
                    dmxChannelData.MinLimit.ToString(),
                    NotifyHelper.TranslatePrintText("MAX"),
                    dmxChannelData.MaxLimit.ToString()
                    ),
                tab: 2));

            printObjectList.Add(new PrintText(
                    string.Format("{0}: {1}",
                        NotifyHelper.TranslatePrintText("INITIAL_VALUE"),
                        dmxChannelData.InitValue.ToString()),
                    tab: 2));

            printObjectList.Add(new PrintBoldText(" "));
        }

        /// <summary>
        /// Builds a flag string in the fixed order C, R, W, T, U, ROI, each followed by " - ". The
        /// last two characters are then removed, so C and W give "C - W ". translateKnxObjectFlags
        /// splits out the trailing space. With no flags set, the result is empty.
        /// </summary>
        private string KnxObjFlagsAsString(KnxObjectData knxObject)
        {
            System.Text.StringBuilder _flags = new System.Text.StringBuilder();

            if (knxObject.FlagCommunication)
                _flags.Append("C - ");

            if (knxObject.FlagRead)
                _flags.Append("R - ");

            if (knxObject.FlagWrite)
                _flags.Append("W - ");

            if (knxObject.FlagTransmit)
                _flags.Append("T - ");

            if (knxObject.FlagUpdate)
                _flags.Append("U - ");

            if (knxObject.FlagReadOnInit)
                _flags.Append("ROI - ");

            if (_flags.Length > 0)
                _flags.Remove(_flags.Length - 2, 2);

            return _flags.ToString();
        }
    }
}
