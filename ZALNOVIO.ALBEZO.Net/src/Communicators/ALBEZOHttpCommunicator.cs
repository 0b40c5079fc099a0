/*
 * Sends text commands as HTTP GET requests through a wrapped request object and turns its results
 * into Received and Error events. Transmit prefixes Processor to the data and hands the combined
 * string to the request, which retries and then raises one HttpResult; Event_HttpResult maps that
 * result onto this object's events. Exceptions from the request go to Error rather than to the
 * inherited exception log.
 */
using ZALNOVIO.ALBEZO.Core.Events;
using ZALNOVIO.ALBEZO.Core.Helper;
using ZALNOVIO.ALBEZO.Core.Interfaces;
using System;
using System.Net;

namespace ZALNOVIO.ALBEZO.Net.Communicators
{
	public class ALBEZOHttpCommunicator : ALBEZOLogEvents, IETTStringCommunicator
	{
        private ALBEZOHttpRequest m_ALBEZOHttpRequest;

        /// <summary>
        /// Unlike the settings below, this flag is kept here, and it only controls whether the
        /// request's debug messages are relayed.
        /// </summary>
        public bool MsgDebugEnabled { get; set; }
		public string IPAddr 
		{
            get => this.m_ALBEZOHttpRequest.IPAddr.ToString();
            set
			{
				try 
				{
					m_ALBEZOHttpRequest.IPAddr = IPAddress.Parse(value);
				}
				catch (Exception mExcep)
				{
                    fireMsgException(mExcep);
				}
			}
		}

        public bool UseAuthentication
        {
            get => this.m_ALBEZOHttpRequest.UseAuthentication;
            set => this.m_ALBEZOHttpRequest.UseAuthentication = value;
        }

        public string User
        {
            get => this.m_ALBEZOHttpRequest.User;
            set => this.m_ALBEZOHttpRequest.User = value;
        }

        public string Password
        {
            get => this.m_ALBEZOHttpRequest.Password;
            set => this.m_ALBEZOHttpRequest.Password = value;
        }

        public string Processor { get; set; }

        public event EventHandler<EventString> Received;
        public event EventHandler<EventException> Error;

        public ALBEZOHttpCommunicator()
        {
            this.MsgDebugEnabled = true;
            Processor = string.Empty;
            this.m_ALBEZOHttpRequest = new ALBEZOHttpRequest();
            this.m_ALBEZOHttpRequest.HttpResult += Event_HttpResult;
            this.m_ALBEZOHttpRequest.MsgException += Event_MsgException;
            this.m_ALBEZOHttpRequest.MsgError += Event_MsgError;
            this.m_ALBEZOHttpRequest.MsgInfo += Event_MsgInfo;
            this.m_ALBEZOHttpRequest.MsgDebug += Event_MsgDebug;
        }

        private void Event_MsgDebug(object sender, EventString e)
        {
            if (!this.MsgDebugEnabled)
                return;
            this.fireMsgDebug(e.Text);
        }

        private void Event_MsgInfo(object sender, EventString e)
        {
            this.fireMsgInfo(e.Text);
        }

        private void Event_MsgError(object sender, EventString e)
        {
            this.fireMsgError(e.Text);
        }

        private void Event_MsgException(object sender, EventException e)
        {
            this.Error?.Invoke(this, new EventException(e.Value));
        }

        /// <summary>
        /// On failure nothing is raised unless Error has subscribers; then Error carries the
        /// failure text and Received gets a fixed marker string, so Received listeners also see the
        /// failure.
        /// </summary>
        private void Event_HttpResult(object sender, Events.EventHttpResult e)
        {
            if (e.Ok)
            {
                Received?.Invoke(this, new EventString(e.Result));
            }
            else
            {
                if (Error == null)
                    return;
                Error.Invoke(this, new EventException(new Exception(e.Result)));
                Received?.Invoke(this, new EventString($"RX-Fehler!"));
            }
        }

        /// <summary>
        /// Execute runs synchronously, so by the time this returns true the result has already been
        /// raised as Received or Error; for example, Processor "/cmd?" with data "a=1" requests the
        /// path /cmd?a=1.
        /// </summary>
        public bool Transmit(string _Data)
        {
            try
            {
                this.m_ALBEZOHttpRequest.Execute($"{Processor}{_Data}");
                return true;
            }
            catch (Exception mExcep)
            {
                this.fireMsgException(mExcep);
                return false;
            }
        }
    }
}
