/*
 * Collects the settings for a firmware download: file path, checksum type, communicator, accepted
 * version range, erased value, page size and block size. They are public fields rather than
 * properties so PageSize and ErasedValue can be passed by ref and overwritten with the gateway's
 * values. The defaults are an erased value of 255, a page of 256, a block of 16, and version
 * bounds of 0, meaning no limit. No constructor sets ChecksumType or Communicator, so assign both
 * before starting a download.
 */
using ZALNOVIO.ALBEZO.Gateway.Data;
using ZALNOVIO.ALBEZO.Gateway.Enums;
using System;

namespace ZALNOVIO.ALBEZO.Gateway.Manager
    {
    public class ETTGwFwDownloadParameter
        {
        //----------------------
        // Defaultwerte
        public const string DEFAULT_FILE_PATH = "";
        public const byte DEFAULT_ERASED_VALUE = 255;
        public const Int32 INVALID_VERSION = 0;
        public const Int32 DEFAULT_PAGE_SIZE = 256;
        public const Int32 DEFAULT_BLOCK_SIZE = 16;
        //----------------------
        // 
        public string FilePath;
        public ETTGwChecksumType ChecksumType;
        public Core.Interfaces.IETTStringCommunicator Communicator;
        public ETTGwVersion VersionMin;
        public ETTGwVersion VersionMax;
        public Byte ErasedValue;
        public Int32 PageSize;
        public Int32 BlockSize;
        /********************************/
        public ETTGwFwDownloadParameter(string _FilePath, Byte _ErasedValue, Int32 _PageSize, Int32 _BlockSize, ETTGwVersion _VersionMin, ETTGwVersion _VersionMax)
            {
            FilePath = _FilePath;
            ErasedValue = _ErasedValue;
            PageSize = _PageSize;
            BlockSize = _BlockSize;
            VersionMin = _VersionMin;
            VersionMax = _VersionMax;
            }

        /// <summary>
        /// Write-only: sets the range to every minor of one major version, so 2 gives VersionMin
        /// 0x0200 (2.00) and VersionMax 0x02FF (2.255). It changes the existing version objects in
        /// place, so both must be non-null, and any holder of the same objects sees the change.
        /// </summary>
        public int MajorVersion
            {
            set
                {
                // Only the low 8 bits of the major number are used, so 0x102 is treated as 2.
                Int32 version = (value & 0xFF) << 8;
                VersionMin.Value = (version & 0xFF00);
                VersionMax.Value = (version | 0x00FF);
                }
            }

        /*********************************/
        public ETTGwFwDownloadParameter(string _FilePath)
            : this(_FilePath, DEFAULT_ERASED_VALUE, DEFAULT_PAGE_SIZE, DEFAULT_BLOCK_SIZE, new ETTGwVersion(INVALID_VERSION), new ETTGwVersion(INVALID_VERSION))
            { }
        /*********************************/
        public ETTGwFwDownloadParameter()
            : this(DEFAULT_FILE_PATH)
            { }
        }
    }
