/*
 * Empty class marked serializable; it declares no members.
 */
using System;


namespace WelraTia.Ett.Logic
{
    [Serializable]
    public class NodeProperty
    {
    }
}
