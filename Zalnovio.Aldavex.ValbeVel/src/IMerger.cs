/*
 * Declares a merge contract: one call starts merging from a data string, another reduces a list of
 * UDP messages to one.
 */
using System.Collections.Generic;
using Zalnovio.Aldavex.ValbeVel;
using WelraTia.Ett.EtsConnector;

namespace Zalnovio.Aldavex.ValbeVel
{
    public interface IMerger
    {
        void StartMergeProjectData(string data);
        UdpMessageAndIp CheckBaseMetaData(List<UdpMessageAndIp> m_IncUdpMsges);
    }
}
