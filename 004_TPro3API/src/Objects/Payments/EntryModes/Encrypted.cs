/*
 * Entry mode for encrypted card data: track strings, a KSN, EMV data and an optional encryption
 * type tagged "encryptiontype", all write-only to callers.
 */
namespace TPro3API.Objects.Payments.EntryModes
{
    public sealed class Encrypted : EntryMode
    {
        public string Track1 { private get; set; }
        public string Track2 { private get; set; }
        public string Ksn { private get; set; }
        public string EmvData { private get; set; }
        [XElement("encryptiontype")]
        public EncryptionType? Encryption { private get; set; }
    }
}
