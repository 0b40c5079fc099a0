/*
 * Plugs a Motorola reader into ReadHexBasic; its StringToBin throws NotImplementedException for
 * any input, which ReadFromFile catches into a false result.
 */
using System;
using System.IO;
using System.Collections.Generic;
using ZALNOVIO.ALBEZO.Memory.Binaer;
using ZALNOVIO.ALBEZO.Memory.Hex;


namespace ZALNOVIO.ALBEZO.Memory.Motorola
{
    public class ETTMotorola : ReadHexBasic
    {

        public override bool StringToBin(StreamReader _Stream, out List<BinMemory> _BinLines)
        {
            throw new NotImplementedException("ZALNOVIO.ETT.Memory.Motorola::ETTMotorola");
        }


    }

}
