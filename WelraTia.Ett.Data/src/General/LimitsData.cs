/*
 * Describes one limit check on a DMX channel: the limit value, hysteresis, sending rules, delays,
 * the limit function and its KNX output and input objects. The default constructor gets its output
 * object from DataConnectorDmx, so that singleton has to be usable whenever a LimitsData is
 * created. GetObjectData and the SerializationInfo constructor mirror each other key for key.
 */
using WelraTia.Ett.Data.Dmx;
using WelraTia.Ett.Data.Knx;
using System;
using System.Runtime.Serialization;

namespace WelraTia.Ett.Data.General
{
    [Serializable]
    public class LimitsData
    {   
        public int DmxChannel
        { get; set; }

        public int LimitValue
        { get; set; }

        public int Hysteresis
        { get; set; }

        public int CyclicSending
        { get; set; }

        public Boolean SendOnChange
        { get; set; }

        public int PowerUpDelay
        { get; set; }

        public int PowerDownDelay
        { get; set; }

        public ExternalLimitGuidline ExtLimigGuideline
        { get; set; }

        public LimitFunction LimitFunctions
        { get; set; }

        public KnxObjectData LimitOutputObj
        { get; set; }

        public KnxObjectData LimitInputObj
        { get; set; }

        /// <summary>
        /// Everything starts at zero, false or the enum's 0 member, except DmxChannel, which starts
        /// at 1. LimitInputObj is not assigned and stays null.
        /// </summary>
        public LimitsData() 
        {
            this.DmxChannel = 1;
            this.LimitValue = 0;
            this.Hysteresis = 0;
            this.CyclicSending = 0;
            this.SendOnChange = false;
            this.PowerUpDelay = 0;
            this.PowerDownDelay = 0;
            this.ExtLimigGuideline = ExternalLimitGuidline.Nein;
            this.LimitFunctions = LimitFunction.keineAktion;
            // The output object is not created here. It is asked of
            // DataConnectorDmx.GetInstance(), with Dpt.Schalter, 1 and KnxObjectType.Switch as
            // arguments.
            this.LimitOutputObj = DataConnectorDmx.GetInstance().BuildObjectData(Dpt.Schalter, 1, KnxObjectType.Switch);
        }

        /// <summary>
        /// The two KNX objects use the keys "LimitOutput" and "LimitInput", not their property
        /// names. The other keys match their properties, including the spelling ExtLimigGuideline.
        /// </summary>
        public LimitsData(SerializationInfo info, StreamingContext ctxt)
        {
            this.DmxChannel = (int)info.GetValue("DmxChannel", typeof(int));
            this.LimitValue = (int)info.GetValue("LimitValue", typeof(int));
            this.Hysteresis = (int)info.GetValue("Hysteresis", typeof(int));
            this.CyclicSending = (int)info.GetValue("CyclicSending", typeof(int));
            this.SendOnChange = (bool)info.GetValue("SendOnChange", typeof(bool));
            this.PowerUpDelay = (int)info.GetValue("PowerUpDelay", typeof(int));
            this.PowerDownDelay = (int)info.GetValue("PowerDownDelay", typeof(int));
            this.ExtLimigGuideline = (ExternalLimitGuidline)info.GetValue("ExtLimigGuideline", typeof(ExternalLimitGuidline));
            this.LimitFunctions = (LimitFunction)info.GetValue("LimitFunctions", typeof(LimitFunction));
            this.LimitOutputObj = (KnxObjectData)info.GetValue("LimitOutput", typeof(KnxObjectData));
            this.LimitInputObj = (KnxObjectData)info.GetValue("LimitInput", typeof(KnxObjectData));
        }

        /// <summary>
        /// A null LimitInputObj, as a default-constructed instance has, is written as it is under
        /// "LimitInput".
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext ctxt)
        {
            info.AddValue("DmxChannel", this.DmxChannel);
            info.AddValue("LimitValue", this.LimitValue);
            info.AddValue("Hysteresis", this.Hysteresis);
            info.AddValue("CyclicSending", this.CyclicSending);
            info.AddValue("SendOnChange", this.SendOnChange);
            info.AddValue("PowerUpDelay", this.PowerUpDelay);
            info.AddValue("PowerDownDelay", this.PowerDownDelay);
            info.AddValue("ExtLimigGuideline", this.ExtLimigGuideline);
            info.AddValue("LimitFunctions", this.LimitFunctions);
            info.AddValue("LimitOutput", this.LimitOutputObj);
            info.AddValue("LimitInput", this.LimitInputObj);
        }

    }
}
