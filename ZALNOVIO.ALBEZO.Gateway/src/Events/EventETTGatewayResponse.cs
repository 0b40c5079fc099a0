/*
 * Carries one gateway response as event data. The constructor overload sets Type: a byte array
 * means Data, a single byte means Ack, and a UInt16 means Error. The fields that do not belong to
 * that kind are set to null or to the constants, which are 0. Because an ACK or error of 0 looks
 * the same as unset, read Type first. Cast arguments explicitly: an in-range int constant such as
 * 5 binds to the byte overload and becomes an Ack.
 */
using ZALNOVIO.ALBEZO.Gateway.Enums;
using System;


namespace ZALNOVIO.ALBEZO.Gateway.Events
    {
    public class EventETTGatewayResponse : EventArgs
        {
        //---------------------
        // Konstante
        public const Byte INVALID_ACK = 0;
        public const UInt16 INVALID_ERRORS = 0;
        //---------------------
        // Property
        public ETTGwResponseType Type { get; private set; }
        public byte[] Data { get; private set; }
        public byte ACK { get; private set; }
        public UInt16 Errors { get; private set; }
        //---------------------
        /// <summary>
        /// Constructor für Daten
        /// </summary>
        /// <param name="_Data"></param>
        public EventETTGatewayResponse(byte[] _Data)
            {
            Type = ETTGwResponseType.Data;
            // The array reference is stored, not copied, so later changes by the sender show up
            // here.
            Data = _Data;
            ACK = INVALID_ACK;
            Errors = INVALID_ERRORS;
            }
        //--------------------
        /// <summary>
        /// Constructor für Bestätigung
        /// </summary>
        /// <param name="_ACK"></param>
        public EventETTGatewayResponse(byte _ACK)
            {
            Type = ETTGwResponseType.Ack;
            Data = null;
            ACK = _ACK;
            Errors = INVALID_ERRORS;
            }
        //--------------------
        /// <summary>
        /// Constructor für Gateway-Fehler
        /// </summary>
        /// <param name="_Errors"></param>
        public EventETTGatewayResponse(UInt16 _Errors)
            {
            Type = ETTGwResponseType.Error;
            Data = null;
            ACK = INVALID_ACK;
            Errors = _Errors;
            }
        }
    }
