/*
 * Holds one file to copy: its source folder, target folder and bare file name.
 */
using System;

namespace ZALNOVIO.ALBEZO.Gateway.Manager
{
    public class EETTFTPFile
    {
        public String SrcDir = String.Empty;
        public String DesDir = String.Empty;
        public String File = String.Empty;
    }
}
