/*
 * Deletes files from the gateway's /http/data directory on a background thread. Execute starts
 * Worker, which reads the gateway version over the HTTP protocol and checks it against the
 * parameter's bounds. Worker then lists the directory over FTP, keeps the names that begin with
 * m_FileIdent and deletes them one at a time. The listing and each delete are tried up to
 * m_MaxRepeat times, with short sleeps between tries, and the run throws once all tries fail. Any
 * exception inside Worker's try ends the run with MsgExit(false); success sends full progress and
 * then MsgExit(true). The two subclasses only reassign the timing fields, the retry count and the
 * name prefix.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using ZALNOVIO.ALBEZO.Core.Helper;
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Gateway.Events;
using ZALNOVIO.ALBEZO.Gateway.Data;
using ZALNOVIO.ALBEZO.Gateway.Protocols;
using ZALNOVIO.ALBEZO.Gateway.Interfaces;
using ZALNOVIO.ALBEZO.Language;
using ZALNOVIO.ALBEZO.Net;

namespace ZALNOVIO.ALBEZO.DMX.Gateway3.Project.Download
{
	public class DMXGw3DeleteBasic : ALBEZOLogEvents, IETTGwDeleteFiles
	{
		private const int DELAY_MESSAGE = 100;
		private const int DELAY_ERROR = 100;
		private const int DELAY_FINISHED = 1000;
		private const int DEFAULT_MAX_REPEAT = 5;
		private const string FILEPATH_DATA = "/http/data";

		/// <summary>
		/// Set through Parameter before Execute; Worker receives it as an object and throws if it
		/// is null or of another type.
		/// </summary>
		protected DMXGw3ProjectDownloadParameter m_Parameter;
		protected EventETTGatewayProgress m_ProgressData;
		/// <summary>
		/// Written by fireMsgExit on the worker thread and read back by Execute.
		/// </summary>
		protected bool m_Result;
		/// <summary>
		/// Number of attempts for the listing and for each delete; at 0 no attempt is made and both
		/// steps throw.
		/// </summary>
		protected int m_MaxRepeat;
		/// <summary>
		/// Name prefix that decides which listed files are deleted.
		/// </summary>
		protected string m_FileIdent;
		protected int m_DelayMessage;
		protected int m_DelayError;
		protected int m_DelayFinished;

		public DMXGw3ProjectDownloadParameter Parameter 
		{ 
			get { return m_Parameter; }
			set { m_Parameter = value; }
		}

		public int MaxRepeat 
		{ 
			get { return m_MaxRepeat; }
			set { m_MaxRepeat = value; }
		}

		/// <summary>
		/// Reads through Parameter, so it throws NullReferenceException if Parameter was never set.
		/// </summary>
		public ETTTranslatedTextCollection Texte 
		{ 
			get { return Parameter.Texte; }
		}

		public bool EnableDebug { get; set; }

		/// <summary>
		/// Write-only: forwards the text to the debug log only when EnableDebug is set, unlike the
		/// direct fireMsgDebug calls elsewhere in this class.
		/// </summary>
		private string DebugInfo 
		{ 
			set 
			{ 
				if (EnableDebug)
				{
					fireMsgDebug(value);
				}
			}
		}

		public event EventHandler<EventBoolean> MsgExit;
		public event EventHandler<EventETTGatewayProgress> MsgProgress;
		public event EventHandler<EventString> IndexHtml;

		/// <summary>
		/// Each fire helper does nothing and returns false when no handler is attached.
		/// </summary>
		private bool fireIndexHtml(string _IndexHtml)
		{
			if (IndexHtml == null)
			{
				return false;
			}

			IndexHtml(this, new EventString(_IndexHtml));
			return true;
		}

		private bool fireMsgExit(bool _Ok)
		{
			// m_Result is stored before the handler check, so Execute(true) sees the outcome even
			// when MsgExit has no subscriber.
			m_Result = _Ok;
			if (MsgExit == null)
			{
				return false;
			}

			MsgExit(this, new EventBoolean(_Ok));
			return true;
		}

		/// <summary>
		/// The progress helpers change and resend one shared m_ProgressData instance, so fields
		/// that are not updated keep their last values between events; Execute must have created it
		/// first.
		/// </summary>
		private bool fireMajorData(ETTTranslatedTextCollection _Texte, string _Info)
		{
			if (MsgProgress == null)
			{
				return false;
			}

			m_ProgressData.UpdateRuntime();
			// _Info is passed through _Texte.Value before it is stored, so callers pass a text
			// key.
			m_ProgressData.MajorInfo = _Texte.Value(_Info);
			MsgProgress(this, m_ProgressData);
			return true;
		}

		private bool fireMinorData(ETTTranslatedTextCollection _Texte, string _Info)
		{
			if (MsgProgress == null)
			{
				return false;
			}

			m_ProgressData.UpdateRuntime();
			m_ProgressData.MinorInfo = _Texte.Value(_Info);
			MsgProgress(this, m_ProgressData);
			return true;
		}

		private bool fireMajorData(ETTTranslatedTextCollection _Texte, string _MajorInfo, int _MajorProgress)
		{
			if (MsgProgress == null)
			{
				return false;
			}

			m_ProgressData.UpdateRuntime();
			m_ProgressData.MajorInfo = _Texte.Value(_MajorInfo);
			m_ProgressData.MajorProgress = _MajorProgress;
			MsgProgress(this, m_ProgressData);
			return true;
		}

		private bool fireMinorData(ETTTranslatedTextCollection _Texte, string _MinorInfo, int _MinorProgress)
		{
			if (MsgProgress == null)
			{
				return false;
			}

			m_ProgressData.UpdateRuntime();
			m_ProgressData.MinorInfo = _Texte.Value(_MinorInfo);
			m_ProgressData.MinorProgress = _MinorProgress;
			MsgProgress(this, m_ProgressData);
			return true;
		}

		/// <summary>
		/// Stores the text unchanged, without lookup; it is used for file names.
		/// </summary>
		private bool fireMinorData(string _MinorInfo, int _MinorProgress)
		{
			if (MsgProgress == null)
			{
				return false;
			}

			m_ProgressData.UpdateRuntime();
			m_ProgressData.MinorInfo = _MinorInfo;
			m_ProgressData.MinorProgress = _MinorProgress;
			MsgProgress(this, m_ProgressData);
			return true;
		}

		/// <summary>
		/// Fills _GwVersion from the gateway; it throws on failure and otherwise always returns
		/// true.
		/// </summary>
		private bool ReadInfosFromGateway(ETTGwProtocol _GwProtocol, DMXGw3ProjectDownloadParameter _Parameter, ETTGwVersion _GwVersion)
		{
			if (!_GwProtocol.GetVersion(_GwVersion))
			{
				throw new Exception("GetVersion()");
			}
			fireMsgInfo(string.Format("GatewayVersion = {0}.{1:00}", _GwVersion.Major, _GwVersion.Minor));

			return true;
		}

		private bool CheckGwVersion(DMXGw3ProjectDownloadParameter _Parameter, ETTGwVersion _GwVersion)
		{
			// A zero bound is not checked; with both zero every gateway passes.
			if (_Parameter.VersionMin.Value == 0
				&& _Parameter.VersionMax.Value == 0)
			{
				return true;
			}

			// Both bounds are inclusive: a version equal to VersionMin or VersionMax passes.
			if (_Parameter.VersionMin.Value != 0 && _GwVersion.Value < _Parameter.VersionMin.Value)
			{
				fireMsgError(string.Format("_GwVersion.V{0} < _Parameter.VersionMin.V{1}", _GwVersion.ToString(), _Parameter.VersionMin.ToString()));
				return false;
			}
			if (_Parameter.VersionMax.Value != 0 && _GwVersion.Value > _Parameter.VersionMax.Value)
			{
				fireMsgError(string.Format("_GwVersion.V{0} > _Parameter.VersionMax.V{1}", _GwVersion.ToString(), _Parameter.VersionMax.ToString()));
				return false;
			}

			return true;
		}

		/// <summary>
		/// Runs first in Worker; any failure throws, so no listing or delete happens for a gateway
		/// outside the version range.
		/// </summary>
		private void GatewayPruefung(
			DMXGw3ProjectDownloadParameter _Parameter,
			ETTGwProtocol _GwProtocol,
			ETTGwVersion _GwVersion)
		{
			fireMajorData(_Parameter.Texte, "ReadGatewayInfos", 0);
			if (!ReadInfosFromGateway(_GwProtocol, _Parameter, _GwVersion))
			{
				throw new Exception("Error: ReadInfosFromGateway()");
			}
			if (!CheckGwVersion(_Parameter, _GwVersion))
			{
				throw new Exception("Error: CheckGwVersion()");
			}
			fireMajorData(_Parameter.Texte, "ValidGatewayFound", 15);
			Thread.Sleep(100);
		}

		private void GatewayFiles(
			DMXGw3ProjectDownloadParameter _Parameter,
			List<string> _Files)
		{
			fireMajorData(_Parameter.Texte, "FilesQuery", 0);
			ALBEZODirectoryCollection tmp_List = null;
			int i = 0;

			// With m_MaxRepeat 5 and every listing failing, i ends at 5 and the check below
			// throws; a success on the third try breaks with i = 2.
			for (i = 0; i < m_MaxRepeat; i++)
			{
				fireMsgDebug(string.Format("DirectoryCollection: '{0}'", FILEPATH_DATA));
				if (_Parameter.FtpCommunicator.DirectoryCollection(out tmp_List, FILEPATH_DATA))
				{
					break;
				}
				fireMsgDebug(string.Format("ERROR: DirectoryCollection: '{0}'", FILEPATH_DATA));
				Thread.Sleep(100);
			}
			if (i >= m_MaxRepeat)
			{
				throw new Exception("Error: GatewayFiles()");
			}

			// Names are added without the directory path; the path is put back on at delete time.
			foreach (ALBEZODirectoryItem a in tmp_List)
			{
				if (a.Name.StartsWith(m_FileIdent))
				{
					_Files.Add(a.Name);
				}
			}
			fireMajorData(_Parameter.Texte, "FilesResponse", 0);
		}

		private void GatewayFilesDelete(
			DMXGw3ProjectDownloadParameter _Parameter,
			List<string> _Files)
		{
			fireMajorData(_Parameter.Texte, "FileDelete", 0);
			for (int f = 0; f < _Files.Count; f++)
			{
				int i = 0;
				// Integer percent after this file: with 4 files the steps are 25, 50, 75, 100, and
				// with 3 files 33, 66, 100. An empty list skips the loop, so Count is never a
				// divisor of zero.
				int tmp_Percent = 100 * (f + 1) / _Files.Count;
				string tmp_Filename = _Files[f];
				// The delete call needs the full path, while progress shows only the name.
				string tmp_Filepath = string.Format("{0}/{1}", FILEPATH_DATA, tmp_Filename);

				fireMinorData(tmp_Filename, tmp_Percent);
				Thread.Sleep(m_DelayMessage);
				for (i = 0; i < m_MaxRepeat; i++)
				{
					fireMsgDebug(string.Format("Delete: '{0}'", tmp_Filename));
					if (_Parameter.FtpCommunicator.FileDelete(tmp_Filepath))
					{
						break;
					}
					fireMsgDebug(string.Format("ERROR: delete: '{0}'", tmp_Filename));
					Thread.Sleep(m_DelayError);
				}
				// This pause runs after every file, whether or not the delete succeeded.
				Thread.Sleep(m_DelayError);
				// A file that fails every try stops the run; later files stay in place and earlier
				// deletions remain done.
				if (i >= m_MaxRepeat)
				{
					throw new Exception("Error: GatewayFilesDelete()");
				}
			}
		}

		private void Worker(Object _Parameter)
		{ 
			DMXGw3ProjectDownloadParameter tmp_Parameter = null;
			ETTGwProtocol tmp_GwProtocol = null;
			ETTGwVersion tmp_GwVersion = null;
			List<string> tmp_Files = new List<string>();

			try
			{
				tmp_Parameter = _Parameter as DMXGw3ProjectDownloadParameter;
				if (tmp_Parameter == null)
				{
					throw new Exception("no _Parameter");
				}

				tmp_GwVersion = new ETTGwVersion();
				// Protocol messages are routed to the base class log handlers.
				tmp_GwProtocol = new ETTGwProtocol(tmp_Parameter.ChecksumType, tmp_Parameter.HttpCommunicator);
				tmp_GwProtocol.MsgException += new EventHandler<EventException>(base.EventHandler_MsgException);
				tmp_GwProtocol.MsgError += new EventHandler<EventString>(base.EventHandler_MsgError);
				tmp_GwProtocol.MsgInfo += new EventHandler<EventString>(base.EventHandler_MsgInfo);
				tmp_GwProtocol.MsgDebug += new EventHandler<EventString>(base.EventHandler_MsgDebug);

				GatewayPruefung(tmp_Parameter, tmp_GwProtocol, tmp_GwVersion);
				GatewayFiles(tmp_Parameter,tmp_Files);
				fireMsgDebug(string.Format("Es wurden {0} Dateien gefunden.", tmp_Files.Count ));
				GatewayFilesDelete(tmp_Parameter, tmp_Files);
				Thread.Sleep(m_DelayFinished);
				// Both progress lines use the DownloadFinished text key and are set to 100.
				fireMajorData(tmp_Parameter.Texte, "DownloadFinished", 100);
				fireMinorData(tmp_Parameter.Texte, "DownloadFinished", 100);

				fireMsgExit(true);
			}
			catch (Exception a)
			{
				// Any exception from the steps above, including a missing parameter, is reported
				// and then turned into MsgExit(false).
				fireMsgException(a);

				fireMsgExit(false);
			}
		}

		public DMXGw3DeleteBasic()
		{
			m_MaxRepeat = DEFAULT_MAX_REPEAT;
			m_DelayMessage = DELAY_MESSAGE;
			m_DelayError = DELAY_ERROR;
			m_DelayFinished = DELAY_FINISHED;
			m_FileIdent = string.Empty;
		}

		/// <summary>
		/// Starts Worker on a new thread. With _Wait true it joins and returns the run's outcome;
		/// with false it returns m_Result as it stands right after the start, so the outcome comes
		/// through MsgExit.
		/// </summary>
		public bool Execute(bool _Wait)
		{
			m_Result = false;
			// Created here, before the thread starts, because every progress helper writes into
			// it.
			m_ProgressData = new EventETTGatewayProgress();

			Thread tmp_Thread = new Thread(new ParameterizedThreadStart(Worker));
			tmp_Thread.Start((Object)m_Parameter);
			if (_Wait)
			{
				tmp_Thread.Join();
			}

			return m_Result;
		}

		public bool Execute()
		{
			return Execute(false);
		}
	}
	/// <summary>
	/// Uses the same values as the base defaults; its private constants hide the base ones of the
	/// same names.
	/// </summary>
	public class DMXGw3DeleteData : DMXGw3DeleteBasic
	{
		private const int DELAY_MESSAGE = 100;
		private const int DELAY_ERROR = 100;
		private const int DELAY_FINISHED = 1000;
		private const int DEFAULT_MAX_REPEAT = 5;

		public DMXGw3DeleteData()
		{
			m_MaxRepeat = DEFAULT_MAX_REPEAT;
			m_DelayMessage = DELAY_MESSAGE;
			m_DelayError = DELAY_ERROR;
			m_DelayFinished = DELAY_FINISHED;
			m_FileIdent = string.Empty;
		}
	}
	/// <summary>
	/// Limits deletion to files whose names begin with FILEIDENT; timing and retries match the base
	/// defaults.
	/// </summary>
	public class DMXGw3DeletePalette : DMXGw3DeleteBasic
	{
		private const int DELAY_MESSAGE = 100;
		private const int DELAY_ERROR = 100;
		private const int DELAY_FINISHED = 1000;
		private const int DEFAULT_MAX_REPEAT = 5;
		private const string FILEIDENT = "__FilePaletteColor_";

		public DMXGw3DeletePalette()
		{
			m_MaxRepeat = DEFAULT_MAX_REPEAT;
			m_DelayMessage = DELAY_MESSAGE;
			m_DelayError = DELAY_ERROR;
			m_DelayFinished = DELAY_FINISHED;
			m_FileIdent = FILEIDENT;
		}

	}

}
