/*
 * The two actions a drag and drop can perform.
 */
namespace WelraTia.Ett.Logic
{
    public enum DragDropMode
    {
        AssociateGroupAddress,
        MoveDmxGroup
    }
}
