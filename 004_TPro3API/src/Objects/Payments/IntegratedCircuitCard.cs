/*
 * Chip-card payment method with an entry mode that callers can set but not read. It also has a
 * readable device kernel version, firmware, model, serial number and cashback amount. TestCards
 * exposes property getters that build a new card on every access, each with an Encrypted entry
 * mode using the TestKey encryption type and a fixed EmvData literal. All of them except MAGTEK2E
 * also set the same DeviceKernelVersionNumber literal. None of them sets the firmware, model,
 * serial number or cashback, so these stay null or 0.
 */
using System;
using TPro3API.Objects.Payments.EntryModes;

namespace TPro3API.Objects.Payments
{
    public sealed class IntegratedCircuitCard : IPaymentMethod
    {
        /// <summary>
        /// Tagged [XElement]; the test cards always place an Encrypted entry mode here.
        /// </summary>
        [XElement]
        public EntryMode EntryMode { private get; set; }
        /// <summary>
        /// The device fields have public getters, unlike EntryMode, so callers can read them back
        /// after setting them.
        /// </summary>
        public string DeviceKernelVersionNumber { get; set; }
        public string DeviceFirmwareVersion { get; set; }
        public string DeviceModelNumber { get; set; }
        public string DeviceSerialNumber { get; set; }
        /// <summary>
        /// A plain decimal, so it is 0 unless set.
        /// </summary>
        public decimal CashBackAmount { get; set; }

        /// <summary>
        /// Static holder with no state. Every member is a read-only property rather than a method,
        /// so no cashback can be passed in.
        /// </summary>
        public static class TestCards
        {
            /// <summary>
            /// Returns the first Magtek emv credit card. 
            /// </summary>
            public static IntegratedCircuitCard Randomize
            {
                // Returns a new MAGTEK1E card on each access.
                get
                {
                    var random = new Random();
                    int val = random.Next(1);

                    return MAGTEK1E;
                }
            }

            /// <summary>
            /// An Emv debit card. 
            /// </summary>
            public static IntegratedCircuitCard FALLBACKDEBIT
            {
                // Builds a new object on each access, so changes a caller makes to one card never
                // reach later reads.
                get
                {
                    // Sets only EntryMode and DeviceKernelVersionNumber; the other device fields
                    // stay null.
                    return new IntegratedCircuitCard
                    {
                        EntryMode = new Encrypted
                        {
                            Encryption = EncryptionType.TestKey,
                            EmvData =
                                "F98201B1DFDF540A9500030000054A20007ADFDF550182DFDF250898E988200D091D0EFA82018E7082018AF8820186DFDF598201688DA87CC18A1699FAEAD71E6E3BB8D52C3299BDB35E8C42968DD9D42C374DDE82A983812C5365CBED0B68503B8CE768E64254A5B9EA8B41A17106CC925B36DFA415DA13DBDCC573471DCA063BA2F805376A03EECA77898C5ACE6C9E5676017863FE3DDEA137C0FEF8DCA6804CC1F9067BCA2C736119E5F678FBB376F6AD1E1645CF9C934763D17537E5644D6BD2C023711038861FB32977BF3FCCE76EE912891AACAA88E477009EEDBBC3537508C54E4BBA1339FEB58F8B533556EB672BD1DF11E084C4B8DD2A97FACBA6D2CDE3D11D91F1DD3FB8BBD19A3F9552BC6697749AD9148CD3A9FF60C70ED69D862987C332B527AD64A618273A5CE0BA844F12ADCADD418996A2BE83455B5FEB7E88FAF022EB04C7FE50A020E7B937325AE165276FD55B682F57E8E8F7F2E57CF52B321609677854F1B91E4C61EE5B16B232E91E0D1E7FB51F8D9A39B8ABFA913874CCEA9B0A14BEEAB9699B6E253CEF7B65B45C93A447A1C42C617CCFD4DFDF560A9500030000054A20007ADFDF570180DFDF5801040043FE680F"
                        },
                        DeviceKernelVersionNumber = "3330303530383737413031"
                    };
                }
            }
            
            /// <summary>
            /// An Emv credit card. 
            /// </summary>
            public static IntegratedCircuitCard FALLBACKCREDIT
            {
                // Same shape as FALLBACKDEBIT, differing only in its EmvData literal.
                get
                {
                    return new IntegratedCircuitCard
                    {
                        EntryMode = new Encrypted
                        {
                            Encryption = EncryptionType.TestKey,
                            EmvData = "F9820179DFDF540A9500030000054A200079DFDF550182DFDF250898E988200D091D0EFA82015670820152F882014EDFDF59820130E5A7D4EF40210F1D637511020A957EDCDBAFCD2DBA440B52A67A93C01B976702A04334A0EA8508E3760DC3DD2382ED360EED51E30CBF48093A8BBE50DAA8A1ADB5BA742CC4A795242C4FE21F7D68778727E6D35B395A4D73F6E7386E8340FD077FF1D37D03FB93BFCAB37D3F7BB4A6B6EB28009099B84C847423729933DDE134FE4395ADA94AA71AE2B3C7DE141F8D9E9EB157855AFF0F4966138E103722C129E4A88D8CC8BC604DD8859886289E1B397F86DFD5848739CA12DD7771D776E2980F496EEA692F53F2A98AA8AA6697B43C7AD29C96E91E06A0C85E2E559251218F5EBDEA7F462EA9A8EBF341251154300A87D8D212C67551CE1CAFF1D0F8220C4D248D645577B247C4EFAB93E9461B9726573E6B67624BDA462877FA7B388EF257B95E7B2468DDCB278A1CCED74EE64FF6DFDF560A9500030000054A200079DFDF570180DFDF5801020026BC335C"
                        },
                        DeviceKernelVersionNumber = "3330303530383737413031"
                    };
                }
            }
            
            /// <summary>
            /// Built afresh on each access; this is the card Randomize returns, with TestKey
            /// encryption and the shared kernel version literal.
            /// </summary>
            public static IntegratedCircuitCard MAGTEK1E
            {
                get
                {
                    return new IntegratedCircuitCard
                    {
                        EntryMode = new Encrypted
                        {
                            Encryption = EncryptionType.TestKey,
                            EmvData =
                                "F9820141DFDF540A9500030000054A20010EDFDF550182DFDF250898E988200D091D0EFA82011E7082011AF8820116DFDF598200F81551DBE7C0E17BDD57053A4287CCDF5EDF199D640DF59A085F4157ACFAF9B5C85E2C5CB4BFC193680E65FC37B455E5BFDD25B8B05EB12656CC5E6F7C6A0ADF1F2E2F9F89048472828B187133F17F01265F16DC6731DE358F8DAEFC09394137FD2D6FEE3FA6700B9059FA864A0BDAEA8E38A95B3D3C1DBE2A2B313FC23311C56DEBDCB98265A2F0563F89006E3C21952115C2C51D8D90E50719A29BF6D57B0889D751C2469428D2FE4CD02045449EFEE6EC73C3EDF709E14FA86968A4909E11801CA5CD49B74E55288E9BFE9E3E391B477D91B0B30542B73BA47B4A7C3EF448101D21F74976CB472ED5B7EB2B208F2DE751978966C7BC65FFDFDF560A9500030000054A20010EDFDF570180DFDF5801060077514FD8"
                        },
                        DeviceKernelVersionNumber = "3330303530383737413031"
                    };
                }
            }

            /// <summary>
            /// Unlike the other test cards, this one sets no DeviceKernelVersionNumber, so that
            /// property stays null.
            /// </summary>
            public static IntegratedCircuitCard MAGTEK2E
            {
                get
                {
                    return new IntegratedCircuitCard
                    {
                        EntryMode = new Encrypted
                        {
                            Encryption = EncryptionType.TestKey,
                            EmvData =
                            "F98200B1DFDF540A950003000008BA200029DFDF550182DFDF250898C898A90415120DFA82008E7082008AF8820086DFDF59820068B0AA29D800FB74716D867898C6EA0E26EC7A7AD8737DC16ECD2878DAE956D22DB68D607A5690A244685102EE1F49E11453AE95868D657ED2F9F457E2DBDACC8C81F841D0FD4B0AC36C7E0D7ADCC28C8A6C14AAC03166578478AEE7E23D061968C2C99328CB9207F1DFDF560A950003000008BA200029DFDF570180DFDF58010400B6636D70"
                        }
                    };
                }
            }
        }
    }
}
