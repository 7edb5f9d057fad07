namespace Bellalin.Mobile.Components.Data
{
    /// <summary>
    /// Encrypted text (Base64) with the initialisation vector it was encrypted with.
    /// </summary>
    public class EncryptedData
    {
        public EncryptedData(string initialVector, string data)
        {
            InitialVector = initialVector;
            Data = data;
        }

        public string InitialVector { get; }

        public string Data { get; }
    }
}
