/*
 * Bundles what a gateway project download needs: the communicators, compiled remote data, checksum
 * type, accepted version range and translated status texts. The string constants serve as message
 * keys. The constructor registers thirteen of them in Texte so they can be translated.
 * MajorVersion is write-only and resets both version bounds to span every minor version of one
 * major.
 */
using ZALNOVIO.ALBEZO.Gateway.Data;
using ZALNOVIO.ALBEZO.Gateway.Enums;
using ZALNOVIO.ALBEZO.Language;
using ZALNOVIO.ALBEZO.Core.Interfaces;
using ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Compiler;
using ZALNOVIO.ALBEZO.Net.Communicators;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Download
{
    public class DMXGw3ProjectDownloadParameter
    {
        #region Nachricht an GUI über den Downloader

        /// <summary>
        /// The parameterless constructor gives both version bounds this value.
        /// </summary>
        public const int INVALID_VERSION = 0x0000;
        public const string READ_GATEWAY_INFOS = "ReadGatewayInfos";
        public const string DOWNLOAD_FINISHED = "DownloadFinished";
        public const string VALID_GATEWAY_FOUND = "ValidGatewayFound";
        public const string COMPILE_GATEWAY_PROJECT = "CompileGatewayProject";
        public const string DOWNLOAD_GATEWAY_PROJECT = "DownloadGatewayProject";
        public const string COMPILE_GATEWAY_REMOTE = "CompileGatewayRemote";
        public const string DOWNLOAD_GATEWAY_REMOTE = "DownloadGatewayRemote";
        public const string DOWNLOAD_FTP_DATA = "DownloadFtpData";
        public const string TRANSFERING_MAIL_SETTINGS = "TRANSFERING_MAIL_SETTINGS";
        public const string TRANSFERING_PROJECT_FILE = "TRANSFERING_PROJECT_FILE";
        public const string TRANSFERING_ETHERNET_SETTINGS = "TRANSFERING_ETHERNET_SETTINGS";
        public const string FILES_QUERY = "FilesQuery";
        public const string FILES_RESPONSE = "FilesResponse";
        public const string FILE_DELETE = "FileDelete";

        #endregion

        public ETTGwChecksumType ChecksumType;

        public IETTStringCommunicator HttpCommunicator;
        public ALBEZOFtpCommunicator FtpCommunicator;
        public DMXGw3CompilerRemote RemoteData;
        public ETTTranslatedTextCollection Texte;
        public ETTTranslatedTextCollection.TextTranslator Translator;

        public ETTGwVersion VersionMin;
        public ETTGwVersion VersionMax;

        public DMXGw3ProjectDownloadParameter(ETTGwVersion _VersionMin, ETTGwVersion _VersionMax)
        {
            this.VersionMin = _VersionMin;
            this.VersionMax = _VersionMax;

            // A new collection is created per instance, so each parameter object owns its own
            // texts.
            this.Texte = new ETTTranslatedTextCollection();
            this.Texte.Add(READ_GATEWAY_INFOS);
            this.Texte.Add(DOWNLOAD_FINISHED);
            this.Texte.Add(VALID_GATEWAY_FOUND);

            this.Texte.Add(COMPILE_GATEWAY_PROJECT);
            this.Texte.Add(DOWNLOAD_GATEWAY_PROJECT);

            this.Texte.Add(COMPILE_GATEWAY_REMOTE);
            this.Texte.Add(DOWNLOAD_GATEWAY_REMOTE);

            this.Texte.Add(DOWNLOAD_FTP_DATA);
            this.Texte.Add(FILES_QUERY);
            this.Texte.Add(FILE_DELETE);

            this.Texte.Add(TRANSFERING_MAIL_SETTINGS);

            this.Texte.Add(TRANSFERING_PROJECT_FILE);

            this.Texte.Add(TRANSFERING_ETHERNET_SETTINGS);
        }

        public DMXGw3ProjectDownloadParameter() : this(new ETTGwVersion(INVALID_VERSION), new ETTGwVersion(INVALID_VERSION)) { }

        public int MajorVersion
        {
            set
            {
                // Only the low byte of value is kept; it becomes the high byte of both bounds,
                // with the minimum's low byte at 0x00 and the maximum's at 0xFF. Example: 3 sets
                // VersionMin to 0x0300 and VersionMax to 0x03FF. 0x1203 gives the same result
                // because the upper bits are dropped.
                int tempValue = (value & 0xFF) << 8;

                this.VersionMin.Value = (tempValue & 0xFF00);
                this.VersionMax.Value = (tempValue | 0xFF);

                return;
            }
        }
    }   // class DMXGw3ProjectDownloadParameter
}   // namespace
