namespace ZALNOVIO.ALBEZO.Gateway.Interfaces
{
    /// <summary>
    /// Lists the remote data sources that can be downloaded.
    /// </summary>
    public interface IETTGwRemoteData
    {
        #region string public GetXmlData()
        /// <summary>
        /// Holt die mpglichen XmlDatenbkannken
        /// </summary>
        /// <returns></returns>
        string GetXmlData();
        #endregion
    }
}
