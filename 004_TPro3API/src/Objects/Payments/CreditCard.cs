/*
 * Builds ready-made payment card fixtures. A CreditCard holds one EntryMode, and the nested
 * TestCards class exposes static properties that each return a fully populated CreditCard whose
 * entry mode is either keyed fields, encrypted track data or one raw swiped track string. Every
 * property getter constructs a new CreditCard and a new entry-mode object on each read, so a
 * caller can change a returned fixture without affecting later reads. Most fixtures come in
 * families sharing one card number: a keyed variant with CardPresent true, one with CardPresent
 * false, one with CvvType set to Illegible instead of a Cvv, and often an Encrypted variant.
 * Nothing here checks or transforms any value; each string is handed on exactly as written to
 * whatever consumes the EntryMode.
 */
using System.Linq;
using System.Xml.Linq;
using TPro3API.Objects.Payments.EntryModes;

namespace TPro3API.Objects.Payments
{
	/// <summary>
	/// Payment method whose only state is its entry mode. The card data lives in the EntryMode
	/// object rather than on CreditCard, so moving a card between keyed, encrypted and swiped entry
	/// means replacing that one object.
	/// </summary>
	public sealed class CreditCard : IPaymentMethod
	{
		/// <summary>
		/// The getter is private, so code outside CreditCard can assign an entry mode but cannot
		/// read it back. It stays null unless assigned; every fixture below assigns it through an
		/// object initializer.
		/// </summary>
		[XElement]
		public EntryMode EntryMode { private get; set; }

		/// <summary>
		/// Contains a full list of test cards available from FDC
		/// </summary>
		public static class TestCards
		{
			/// <summary>
			/// Test cases
			/// </summary>
			public static CreditCard DINERS0004KCP
			{
				// Computed on every read: the getter builds a fresh CreditCard and a fresh Keyed
				// object each time. A test that edits the returned fixture therefore never changes
				// what the next caller of DINERS0004KCP receives, and no fixture state is shared
				// between tests.
				get
				{
					// The object initializer runs after the parameterless constructor and assigns
					// EntryMode through its public setter. This keyed variant sets CardPresent
					// true and gives Cvv, Address and Zipcode as plain strings; no format or
					// length check happens in this class.
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "36259600000004",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS/TEST DINER CARD",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Same keyed values as DINERS0004KCP except that CardPresent is false, so running the
			/// two side by side isolates how the presence flag alone changes handling.
			/// </summary>
			public static CreditCard DINERS0004KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "36259600000004",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS/TEST DINER CARD",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Replaces the Cvv with CvvType.Illegible. Cvv is never assigned here, so it keeps
			/// whatever default Keyed gives it, while number, expiry, name and address match
			/// DINERS0004KCP. No fixture in this class sets both Cvv and CvvType.
			/// </summary>
			public static CreditCard DINERS0004KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "36259600000004",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS/TEST DINER CARD",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted rather than keyed: no card number, name, expiry or CardPresent is set,
			/// only the Centurion encryption type, a Ksn and two track strings. Treat those three
			/// strings as one opaque set; nothing here derives one from another, so edit them
			/// together or not at all.
			/// </summary>
			public static CreditCard DINERS0004E
			{
				get
				{
					// Encrypted is assigned to the same EntryMode property that takes Keyed
					// elsewhere, so CreditCard itself makes no distinction between entry modes;
					// that choice is left to whatever reads the entry mode.
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001C4",
							Track1 = "7C01D7259C7392274B03EB1B6177BD87DB6A97103104F8D1C41B6D084F4351A553CD6316584226BE444048620187AF2F3AE6653FCDB6E6536B6197D8B2412250",
							Track2 = "3ECACB2E7C09113DDAAF85FACA6A2E21B034EC11D72800B55CD1EED7035B1A271E8BD0D26B9A6C7E"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present. CardHolderName starts with a space, and since no code in this
			/// class trims values, the leading space is sent exactly as written.
			/// </summary>
			public static CreditCard DINERS0038KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "36259600000038",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = " FDCS/TEST DINER CARD",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Card-not-present twin of DINERS0038KCP, leading space in CardHolderName included;
			/// only the CardPresent flag differs.
			/// </summary>
			public static CreditCard DINERS0038KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "36259600000038",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = " FDCS/TEST DINER CARD",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Illegible-CVV variant of the DINERS0038 number. It keeps CardPresent true along with
			/// Address and Zipcode, so only the CVV handling changes against DINERS0038KCP.
			/// </summary>
			public static CreditCard DINERS0038KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "36259600000038",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = " FDCS/TEST DINER CARD",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted fixture with its own Ksn, distinct from every other Ksn in this class; the
			/// track strings are opaque test data and must stay paired with this Ksn.
			/// </summary>
			public static CreditCard DINERS0038E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001C5",
							Track1 = "EE646BDF1031EFBC9659E392E054662EDB766387C5BC8E562CDE70794EF738430D7F7928D12D1BBC57B93D15AEBCA2620B0716FD51AA3CDA37AE2FBE0BBD9E41",
							Track2 = "B87635EAF5A6CDAA56CF94B55C7A3484F85874B39DDA8C532A2E8BA899601B5B31E56BE57ABE8319"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present, with a sixteen-digit CardHolderNumber where the DINERS0004 and
			/// DINERS0038 groups above use fourteen digits, so the same name string is exercised
			/// with a different number length.
			/// </summary>
			public static CreditCard DINERS0009KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "3999990000000009",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS/TEST DINER CARD",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Card-not-present copy of DINERS0009KCP; number, expiry, name, Cvv, Address and
			/// Zipcode are identical strings.
			/// </summary>
			public static CreditCard DINERS0009KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "3999990000000009",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS/TEST DINER CARD",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Uses CvvType.Illegible in place of a Cvv value while staying card present; the other
			/// keyed fields repeat DINERS0009KCP.
			/// </summary>
			public static CreditCard DINERS0009KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "3999990000000009",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS/TEST DINER CARD",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted counterpart for the DINERS0009 group. Like every Encrypted fixture here it
			/// names EncryptionType.Centurion and carries no CardPresent value of its own.
			/// </summary>
			public static CreditCard DINERS0009E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001C6",
							Track1 = "930C16BB2E10CB589354CF5EA0ADACB0D4334D3A4E4FE7872A19D8160E3A65BBFAE1A22055711F8209F208D3C673B3E1E096922574CB5370B1F82185EF71762F",
							Track2 = "6A2451BB89B1AABD2EA80A8F4D0E00E57777518F7B9A1B5E21B72438D52B2A9BB8350F39E888A62C"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present, three-character Cvv. ExpiresMonth and ExpiresYear are separate
			/// strings, so any range or date check belongs to the code that consumes the entry
			/// mode, not to this class.
			/// </summary>
			public static CreditCard JCB7510KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "3566007770017510",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "JCB TEST CARD",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Card-not-present variant of JCB7510KCP, for comparing results where only the
			/// presence flag changed.
			/// </summary>
			public static CreditCard JCB7510KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "3566007770017510",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "JCB TEST CARD",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Illegible-CVV form of the JCB7510 number; CardPresent stays true, so this case
			/// differs from JCB7510KCP in CVV handling only.
			/// </summary>
			public static CreditCard JCB7510KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "3566007770017510",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "JCB TEST CARD",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted JCB7510 fixture. Track1 and Track2 lengths vary from one encrypted fixture
			/// to another, so code reading these fixtures must not assume a fixed track length.
			/// </summary>
			public static CreditCard JCB7510E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001C7",
							Track1 = "DBB1B876F9EEBF587ADD3F0F533ED3011AB6DD899C612E62D9C4972306B55F2F59202CF87D70531911004054F7D7F1745952BEF8620AC555",
							Track2 = "0883527EAB0575BE00C1EE2D9F1D0521BAC368295439AECE87265866E66EAF3AE68F04D815068751"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present. CardHolderName contains two consecutive spaces, kept verbatim
			/// because nothing in this class normalises whitespace; any assertion on the name must
			/// include both spaces.
			/// </summary>
			public static CreditCard JCB0860KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "3566005530230860",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "CES  TEST JCB ACCT/",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Card-not-present twin of JCB0860KCP, with the same double-spaced name string.
			/// </summary>
			public static CreditCard JCB0860KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "3566005530230860",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "CES  TEST JCB ACCT/",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// JCB0860 number with CvvType.Illegible and no Cvv; remains card present with Address
			/// and Zipcode set.
			/// </summary>
			public static CreditCard JCB0860KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "3566005530230860",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "CES  TEST JCB ACCT/",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted JCB0860 fixture whose Track1 string is longer than most in this class, so
			/// code that sizes storage from these fixtures must allow for it.
			/// </summary>
			public static CreditCard JCB0860E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001C9",
							Track1 = "CA3AEF016196FA38CA7F90E47EF74279D8E28480870496AE4F744339AC02F0B9E177A2F5E727C7B887D16775CD2F2D056D64C23CEE30947F067F1773E6D990AEC8400648E45D9D959EA8D7427FADEE0C",
							Track2 = "6D6A8497F50D8DA8F205567BA393C994B0EE3FE56D0E9EA33CB39BB91671C708AF8C41186E486564"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present, with a four-character Cvv, as in every AM and TAM fixture,
			/// where the other groups use three. CardHolderName is padded with trailing spaces that
			/// are part of the value and are not trimmed here.
			/// </summary>
			public static CreditCard AM8906KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "379012345678906",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "AMEX/GIFT TEST            ",
							Cvv = "9981",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Card-not-present variant of AM8906KCP; the padded name and the four-character Cvv
			/// carry over unchanged.
			/// </summary>
			public static CreditCard AM8906KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "379012345678906",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "AMEX/GIFT TEST            ",
							Cvv = "9981",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Illegible CVV for the AM8906 number: CvvType is set and Cvv is left unassigned, so
			/// the four-character value from the sibling fixtures is absent from this one.
			/// </summary>
			public static CreditCard AM8906KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "379012345678906",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "AMEX/GIFT TEST            ",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted AM8906 fixture with Centurion encryption. It has no keyed fields, so a
			/// test using it cannot read CardHolderNumber or Cvv from its entry mode.
			/// </summary>
			public static CreditCard AM8906E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001CB",
							Track1 = "87A1AF53BB8644671A14DEE97E024FA0CC8C954344AC894FE623D32E0E777303EC623DB74F98795EDEC4F79F90A6EF8845FDEB121099503C3ABF82DF2172E93D",
							Track2 = "460838D1C992AD886BE59EE26D1056BE9C6ED262DAFDB56D2FC92B678FF7DE60EE6BC2F1B890D001"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present, four-character Cvv, with Address and Zipcode set.
			/// </summary>
			public static CreditCard AM1002KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "341111597241002",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "PURC/AMEX TEST",
							Cvv = "9981",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Card-not-present variant that, unlike AM1002KCP, assigns no Address or Zipcode, so
			/// those Keyed properties keep their defaults for this fixture and it differs from
			/// AM1002KCP in more than the presence flag.
			/// </summary>
			public static CreditCard AM1002KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "341111597241002",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "PURC/AMEX TEST",
							Cvv = "9981",
							CardPresent = false,
						}
					};
				}
			}
			/// <summary>
			/// Illegible-CVV variant of the AM1002 number; card present, with Address and Zipcode
			/// set again.
			/// </summary>
			public static CreditCard AM1002KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "341111597241002",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "PURC/AMEX TEST            ",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted AM1002 fixture. Its Track2 string is shorter than the Track2 of the other
			/// encrypted fixtures, and no code here pads or checks it.
			/// </summary>
			public static CreditCard AM1002E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001CC",
							Track1 = "E1C32C799920F36AA9CD46F4BC78E435FE4DC66FC2D73ABEAAE780BBB77473B08927BF738504F49919F27D58175BB4788F83C5C516F0B755C884613964831ED6",
							Track2 = "C54626C270DBBFAF56F4300175458F55DA934087371E9BD0FE2336C06ED10B53"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present. The AM1015 family follows the usual four-way pattern: present,
			/// not present, illegible CVV and encrypted.
			/// </summary>
			public static CreditCard AM1015KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "373235387881015",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "AMEX TEST CARD ANSI",
							Cvv = "9981",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// AM1015KCP with CardPresent false; every other string is identical.
			/// </summary>
			public static CreditCard AM1015KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "373235387881015",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "AMEX TEST CARD ANSI",
							Cvv = "9981",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Keyed with CvvType.Illegible and no Cvv; card present and address fields kept, so
			/// only the CVV condition changes within the AM1015 family.
			/// </summary>
			public static CreditCard AM1015KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "373235387881015",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "AMEX TEST CARD ANSI",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted AM1015 fixture. The Ksn values of all encrypted fixtures in this class are
			/// distinct, so a test can tell two encrypted fixtures apart by Ksn alone.
			/// </summary>
			public static CreditCard AM1015E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001CD",
							Track1 = "F5CB686DB41B572B2C8607928ABDB68F9BEEF1FC1C1B0EC63ABA843792611D6ACC25D4F59DD19DF244D502E1D2D336E8432DF330E2579AB0",
							Track2 = "4501EFFC874A445B7F834FB406FE8E62D16A48D9C731C99127741CB5477F7045"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present, four-character Cvv; the AM1004 group has the same shape as
			/// AM1015 and differs in number and name.
			/// </summary>
			public static CreditCard AM1004KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "373953192351004",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "AMEX TEST CARD ISO",
							Cvv = "9981",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Not-present copy of AM1004KCP; only CardPresent changes.
			/// </summary>
			public static CreditCard AM1004KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "373953192351004",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "AMEX TEST CARD ISO",
							Cvv = "9981",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// AM1004 number with an illegible CVV, still card present, with Address and Zipcode
			/// set.
			/// </summary>
			public static CreditCard AM1004KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "373953192351004",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "AMEX TEST CARD ISO",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted AM1004 fixture. Each read returns a new Encrypted object, so a caller may
			/// overwrite Ksn or a track without any effect on later reads.
			/// </summary>
			public static CreditCard AM1004E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001CE",
							Track1 = "2732824392368AEC7B25D0C338ED1D2CAFE3099596DB0350D0115A748ACFB6275EF9E8259908D2B634C3D15795B211F66C700159B0B6B05E",
							Track2 = "A1D7990A6D99C20AB4E9B745FF7AFA74D2830A41250E93ED2799D67FA19231C2473C50389EE2324E"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present, three-character Cvv; first of the DI groups, most of which
			/// share one CardHolderName string, so the name alone does not identify the fixture.
			/// </summary>
			public static CreditCard DI9818KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "6011000990099818",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "DISCOVER TEST CARD",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// DI9818KCP with CardPresent false; all other strings match.
			/// </summary>
			public static CreditCard DI9818KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "6011000990099818",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "DISCOVER TEST CARD",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// A different number from the DI9818 fixtures around it, offered only as a
			/// card-not-present keyed fixture; no present, illegible or encrypted variant exists
			/// for it.
			/// </summary>
			public static CreditCard DI8877KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "6011000990098877",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "DISCOVER TEST CARD",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Illegible-CVV variant of DI9818. Though it follows DI8877KCNP, it belongs with
			/// DI9818KCP and shares its CardHolderNumber.
			/// </summary>
			public static CreditCard DI9818KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "6011000990099818",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "DISCOVER TEST CARD",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted DI9818 fixture using Centurion. The Ksn and tracks are fixed test data and
			/// are not computed from the keyed variants.
			/// </summary>
			public static CreditCard DI9818E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001D0",
							Track1 = "57E11D896EFF0D46A005E9BF0EA476A1BC01D7B59AE12D77C1A01B982CC78E5CAA2AD862184117520E1E105257E296534B01D2616B2CD3E7",
							Track2 = "7480C0A44E782B66841A98E494950891DFC370686B41CC031493BD30C859E16FBFC075852FAE2151"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present for the DI0035 number, with the same name string as DI9818KCP.
			/// </summary>
			public static CreditCard DI0035KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "6011000991200035",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "DISCOVER TEST CARD",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Card-not-present version of DI0035KCP; only the presence flag differs.
			/// </summary>
			public static CreditCard DI0035KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "6011000991200035",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "DISCOVER TEST CARD",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// DI0035 with CvvType.Illegible; card present, address fields kept.
			/// </summary>
			public static CreditCard DI0035KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "6011000991200035",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "DISCOVER TEST CARD",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted DI0035 fixture with its own Ksn and track strings.
			/// </summary>
			public static CreditCard DI0035E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001D1",
							Track1 = "9DEEED81E817C1F5B071D9F0DE862E0689E69ADC5F493197C156EF92E3404F461AEBC7C6CE36E3C3D4B562D722489D2A4F533360DFC2D6B7",
							Track2 = "FACEEB2354D57E09E806F011481BDAF45E81418F997C11C44BE6A2C5045443B9BA378B8479785B37"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present. The DI0004 group uses a different CardHolderName from the other
			/// DI groups, so name-based assertions need the exact string.
			/// </summary>
			public static CreditCard DI0004KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "6011905000000004",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "DISCOVER GIFT TEST CARD",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Card-not-present twin of DI0004KCP.
			/// </summary>
			public static CreditCard DI0004KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "6011905000000004",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "DISCOVER GIFT TEST CARD",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// DI0004 with an illegible CVV instead of a Cvv, card present.
			/// </summary>
			public static CreditCard DI0004KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "6011905000000004",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "DISCOVER GIFT TEST CARD",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted DI0004 fixture; the Ksn and track strings are opaque and belong together.
			/// </summary>
			public static CreditCard DI0004E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001D3",
							Track1 = "E577EDD6A51A76E742F08175FB210A744540199DF7B99A7CC839D8CD90C00E3DAEB005705C4447B67909AC6A876904415AF76042C9E4F58853116E3A83BFC15D",
							Track2 = "396E1181429B5FC64ABDBA6AA561B92455E1958AF0339669DF8AB710F1CA4D81B53CA1C7F2509AE2"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present for the DI7766 number. Its CardHolderNumber starts with
			/// different leading digits from the DI groups above while sharing their name string.
			/// </summary>
			public static CreditCard DI7766KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "6221261111117766",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "DISCOVER TEST CARD",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// DI7766KCP with CardPresent false.
			/// </summary>
			public static CreditCard DI7766KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "6221261111117766",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "DISCOVER TEST CARD",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// DI7766 with CvvType.Illegible instead of a Cvv, card present.
			/// </summary>
			public static CreditCard DI7766KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "6221261111117766",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "DISCOVER TEST CARD",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted DI7766 fixture with Centurion encryption.
			/// </summary>
			public static CreditCard DI7766E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001D4",
							Track1 = "3DF258A79CE1095520581DEF91D325A1A742576F84AF27B5D9F3CB68EBD2732B58CC10A683F23E9942DA7117920E02018508E6293A375BFF",
							Track2 = "F7E3EECF6C152516CB5C74B4D533D382DCAE2877FD1C5037A42BFC002785524D87D5AF30F30F31C0"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present for the DI1248 number, whose leading digits again differ from
			/// the other DI groups.
			/// </summary>
			public static CreditCard DI1248KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "6510000000001248",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "DISCOVER TEST CARD",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Not-present variant of DI1248KCP.
			/// </summary>
			public static CreditCard DI1248KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "6510000000001248",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "DISCOVER TEST CARD",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Illegible-CVV variant of DI1248, card present, address fields set.
			/// </summary>
			public static CreditCard DI1248KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "6510000000001248",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "DISCOVER TEST CARD",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted DI1248 fixture with Centurion encryption.
			/// </summary>
			public static CreditCard DI1248E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001D5",
							Track1 = "6E8A3FDFAFBB93134DB063CA8A3060D96A14020D83B1F75A59530B383F12933ACD9EAFC9E5F782E4467E958E2566CEA6D8D54E20B957BB63",
							Track2 = "822CD36772871F1FB7211D99A4DF41F24035D7EBA20A635D8FBA855E6E5B5BD76BA241422673ACD1"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present. Its CardHolderName is the same string VI1119KCP uses, so a name
			/// alone does not show which fixture produced a request.
			/// </summary>
			public static CreditCard MC2229KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5149612222222229",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS/TEST CHECK CARD",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Card-not-present variant that, like AM1002KCNP, assigns no Address or Zipcode, so it
			/// differs from MC2229KCP in those fields as well as in the presence flag.
			/// </summary>
			public static CreditCard MC2229KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5149612222222229",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS/TEST CHECK CARD",
							Cvv = "998",
							CardPresent = false,
						}
					};
				}
			}
			/// <summary>
			/// MC2229 with an illegible CVV; Address and Zipcode are set here although the
			/// not-present variant leaves them out.
			/// </summary>
			public static CreditCard MC2229KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5149612222222229",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS/TEST CHECK CARD",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted MC2229 fixture; the Ksn and track strings stay together as one set.
			/// </summary>
			public static CreditCard MC2229E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001D8",
							Track1 = "5F4C882325AAE08D659B28873917CF16477BDE0C334EB7A468F1FCED70BA448D69584D2BF86128FFC624FE5C45E8D0E1FC501AA36C336345ADF8A651B401EB50",
							Track2 = "E47FFE6C04FC5D0FC387D1C5930276B77CB6E220592EF62E0C0441772624F79C1F0F7365FD13BA42"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present; CardHolderName is the same string used by VI3211KCP.
			/// </summary>
			public static CreditCard MC0004KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5112000000000004",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "GIFT/CARD",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// MC0004KCP with CardPresent false.
			/// </summary>
			public static CreditCard MC0004KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5112000000000004",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "GIFT/CARD",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// MC0004 with CvvType.Illegible and no Cvv, card present.
			/// </summary>
			public static CreditCard MC0004KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5112000000000004",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "GIFT/CARD",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted MC0004 fixture with Centurion encryption.
			/// </summary>
			public static CreditCard MC0004E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001D9",
							Track1 = "DBE82C4F3836EC67AB368C554566FDC9647C2603BB888A4103A031D0FDC5B51FACBA0F1C5E824F8CADC32F04A077AC648DC207E98E91C6B04AFFCFCF285094FD",
							Track2 = "6E14D88C8AAFA6A1EEA6A3B82F3C8FA5ED2321F610948C6E26B7D0D7D2C2B2759819DE30D365531C"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present. Its name string is shared with the MC1732 fixtures, so names do
			/// not map one-to-one to card numbers.
			/// </summary>
			public static CreditCard MC0016KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5405010100000016",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS TEST CARD /MASTERCARD",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Card-not-present variant of MC0016KCP.
			/// </summary>
			public static CreditCard MC0016KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5405010100000016",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS TEST CARD /MASTERCARD",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// MC0016 with an illegible CVV, card present, address fields set.
			/// </summary>
			public static CreditCard MC0016KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5405010100000016",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS TEST CARD /MASTERCARD",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted MC0016 fixture with one of the longer Track1 strings in this class.
			/// </summary>
			public static CreditCard MC0016E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001DA",
							Track1 = "B6393C55DF206215EB4CEF2FA19D330E1782D059EA11FC70E5C335D659176D842002FCACE2132983964FF6044F9507B89610D2AABFF529E439602E25F23E4E3DE6870F6B22A4EC2033D0850BA46866BB",
							Track2 = "46253A2F488935A867BFDC9C2955D137290FC1636CBAB622931E64D6E6D2680346C523F0889EC832"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present for the MC8568 number, with its own CardHolderName string.
			/// </summary>
			public static CreditCard MC8568KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5526399000648568",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS TEST CARD /MC BUSINESS",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// MC8568KCP with CardPresent false.
			/// </summary>
			public static CreditCard MC8568KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5526399000648568",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS TEST CARD /MC BUSINESS",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// MC8568 with CvvType.Illegible instead of a Cvv.
			/// </summary>
			public static CreditCard MC8568KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5526399000648568",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS TEST CARD /MC BUSINESS",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted MC8568 fixture with Centurion encryption.
			/// </summary>
			public static CreditCard MC8568E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001DB",
							Track1 = "88BC5E0A5CD6E79A7634D3E6CF1065C2FDD102B0AAF19F5EEB0275AC9CCFFADCFCF46DF5B862D96F3561B2C94B464A4EDD88271A53000C65932CDEFDC52C06E6D718FE998189FC88",
							Track2 = "9D60ADE96633E7E67EF36722325BD083EB6EC38D3842ECD04567A85D1E253DD550CA40F752530D75"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present; shares CardHolderName with MC0016KCP but has its own number.
			/// </summary>
			public static CreditCard MC1732KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5424180279791732",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS TEST CARD /MASTERCARD",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Card-not-present twin of MC1732KCP.
			/// </summary>
			public static CreditCard MC1732KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5424180279791732",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS TEST CARD /MASTERCARD",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// MC1732 with an illegible CVV, card present.
			/// </summary>
			public static CreditCard MC1732KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5424180279791732",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS TEST CARD /MASTERCARD",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted MC1732 fixture; its Ksn differs from every other here.
			/// </summary>
			public static CreditCard MC1732E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001DC",
							Track1 = "35B3D8941059FBD1650BC4DA0D9004286EEE674F5BF069005BF73A9A7A955A9678CCA2E67954B8DC9B1F3AFB10E6B668BAD537285BA58792251D6534AB7C0BC9D8C535CDE162E3233FF74890CB9AF874",
							Track2 = "F3AB95385A90F29A1FFB107E5ECA0DD3901C65EBB2D148E720650B8D61F7C352CF0E94C98118C96D"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present. The MC1773 number differs from MC1732KCP's only in its last two
			/// digits, and the name has no spaces around the slash, so copy both values exactly
			/// when editing.
			/// </summary>
			public static CreditCard MC1773KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5424180279791773",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCSTESTCARD/MASTERCARD",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Card-not-present variant of MC1773KCP.
			/// </summary>
			public static CreditCard MC1773KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5424180279791773",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCSTESTCARD/MASTERCARD",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// MC1773 with CvvType.Illegible, card present.
			/// </summary>
			public static CreditCard MC1773KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5424180279791773",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCSTESTCARD/MASTERCARD",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted MC1773 fixture with Centurion encryption.
			/// </summary>
			public static CreditCard MC1773E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001DD",
							Track1 = "22B53C6A5DE4041F7ACD00DCBC67229AECBBFD04AA9111986DFA278EB1480D1905C72BF3DB127FCB16B840C14581368A654927F0B48326BBF8CA89A2173A466CFD99B54D028FD3BF",
							Track2 = "ACD26A47A9F20A5BB9F5327032D042798ABB626F2FDEF026E0672438F6789A860D2F846769315134"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present for the VI3211 number; its name string matches MC0004KCP's.
			/// </summary>
			public static CreditCard VI3211KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4167239876543211",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "GIFT/CARD",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// VI3211KCP with CardPresent false.
			/// </summary>
			public static CreditCard VI3211KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4167239876543211",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "GIFT/CARD",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// VI3211 with an illegible CVV instead of a Cvv.
			/// </summary>
			public static CreditCard VI3211KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4167239876543211",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "GIFT/CARD",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted VI3211 fixture.
			/// </summary>
			public static CreditCard VI3211E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001DE",
							Track1 = "B992C6023EEE9E1AF885735A3388CB957550B07165021CA45EC44DBCCD70D7568DC99D0BF5506378417F703C0D782D3D8D7A4D132B09ACD62399B904908A497D",
							Track2 = "2F2B5383C59B3372CAFBF356B9CCBA398ED200F7B556EC627FEF85981E427EADED78E5F0F35B73EE"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present. CardHolderName ends with a space that is part of the value and
			/// is not trimmed here.
			/// </summary>
			public static CreditCard VI5675KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4275330012345675",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "3/TEST ",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Card-not-present twin of VI5675KCP, trailing space in the name included.
			/// </summary>
			public static CreditCard VI5675KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4275330012345675",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "3/TEST ",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// VI5675 with CvvType.Illegible, card present.
			/// </summary>
			public static CreditCard VI5675KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4275330012345675",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "3/TEST ",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted VI5675 fixture.
			/// </summary>
			public static CreditCard VI5675E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001DF",
							Track1 = "E253C60A68D9EE2D8DAC3C992F843B9CA9B087F858D100509ADDC3CA812E5B469E760ADBD69ABAC11AE8AC4997C07D7AAA2D1286F048ABD4",
							Track2 = "F1457A9995CACA0D658AE11F38A265FCF7BEE4E9EBB180A2B1F04254D7EE8749E8230BBD5C81FE84"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present. The name string has a run of spaces before the slash, kept as
			/// written.
			/// </summary>
			public static CreditCard VI0004KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4005519200000004",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS TEST CARD   /VISA",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// VI0004KCP with CardPresent false.
			/// </summary>
			public static CreditCard VI0004KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4005519200000004",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS TEST CARD   /VISA",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// VI0004 with an illegible CVV, card present.
			/// </summary>
			public static CreditCard VI0004KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4005519200000004",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS TEST CARD   /VISA",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted VI0004 fixture with one of the longer Track1 strings here.
			/// </summary>
			public static CreditCard VI0004E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001E0",
							Track1 = "9F73307FABEA638EB24D756809DB0879E34EFA62D61E1409630D4068381E66C5D7806D26A627507D29955B1890C8D09F060FCCE636D18970995AE01F85EB2557409A488F61E2CE1A693DC2289A5DAE92",
							Track2 = "4588388E82211B19A532829A756A9E03F11B758581155DB47BE1093AE37A7D4A6CC085E2E4A8C593"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present for the VI0026 number.
			/// </summary>
			public static CreditCard VI0026KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4012000033330026",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS TEST CARD VISA",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Card-not-present keyed fixture for the VI0026 number.
			/// </summary>
			public static CreditCard VI0026KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4012000033330026",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS TEST CARD   /VISA",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// VI0026 with CvvType.Illegible, card present.
			/// </summary>
			public static CreditCard VI0026KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4012000033330026",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS TEST CARD   /VISA",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted VI0026 fixture with Centurion encryption.
			/// </summary>
			public static CreditCard VI0026E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001E2",
							Track1 = "0DDDA1873CFB1CB1CDAD7EBCAE0D23FB8A9803FC2C8E5ED33CB1813EA5DDBE27AC86EEA73342FEA22DCA7A95238C26945F932DEC2D688BF55B13F6DC34B0309B239205E82B10F1639C34BD68FADF4EE9",
							Track2 = "4E0A574C58A7B465460A76D21CFEE6EB0859298F8CDB05921E07F78634002B0EBE990C852640B8A6"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present for the VI7777 number.
			/// </summary>
			public static CreditCard VI7777KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4012000077777777",
							ExpiresMonth = "21",
							ExpiresYear = "2025",
							CardHolderName = "FDCS TEST CARD   /VISA",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// VI7777 with CardPresent false; the other strings match VI7777KCP.
			/// </summary>
			public static CreditCard VI7777KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4012000077777777",
							ExpiresMonth = "21",
							ExpiresYear = "2025",
							CardHolderName = "FDCS TEST CARD   /VISA",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// VI7777 with an illegible CVV, card present.
			/// </summary>
			public static CreditCard VI7777KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4012000077777777",
							ExpiresMonth = "21",
							ExpiresYear = "2025",
							CardHolderName = "FDCS TEST CARD   /VISA",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted VI7777 fixture.
			/// </summary>
			public static CreditCard VI7777E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001E4",
							Track1 = "974D773441EB2BECAEBDF93CBBC382F22F06765761A9DF853058EB30BB7DF3D922043A408C1B5E3AEE850B69B75789154287A66594506A4439169DBD9FA292A544C68FAAD992934CDE4BD3EEB6FCECD8",
							Track2 = "C1067F300CF60ADB95AF2E357E68DB638D1F5840D3BB3955469D1932E672EBAA73AEFAEA5667BD6C"
						}
					};
				}
			}
			/// <summary>
			/// Only an Encrypted fixture exists for VI9011; there is no keyed variant, so a test
			/// that needs CardHolderNumber from the entry mode cannot use it.
			/// </summary>
			public static CreditCard VI9011E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001E8",
							Track1 = "",
							Track2 = "7EEA391D7CDD11F10F8487F58807CB75547B922897EF552D82AB9ADB6B37AE0124B151DB39D4E395"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present for the VI1119 number; its name string matches MC2229KCP's.
			/// </summary>
			public static CreditCard VI1119KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4217651111111119",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS/TEST CHECK CARD",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// VI1119KCP with CardPresent false.
			/// </summary>
			public static CreditCard VI1119KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4217651111111119",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS/TEST CHECK CARD",
							Cvv = "998",
							CardPresent = false,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// VI1119 with an illegible CVV, card present.
			/// </summary>
			public static CreditCard VI1119KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4217651111111119",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "FDCS/TEST CHECK CARD",
							CvvType = CvvType.Illegible,
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Encrypted VI1119 fixture with Centurion encryption.
			/// </summary>
			public static CreditCard VI1119E
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Encrypted()
						{
							Encryption = EncryptionType.Centurion,
							Ksn = "9012140B0388870001E9",
							Track1 = "2779BB5758AC4E93B1EF605342859BDA01D0C57E7F686ED28B4472BB5E428ACF00AB4DD4CD5CE8EC6FB5047DAA65ECFB117AC80FA064F0DC6163FFFBBB7449A7",
							Track2 = "0E52E6470F86BF8FDEF85A7C7E5191CB98C06FF50F1D9E362201DCCE80145735C698E6F8D6742504"
						}
					};
				}
			}
			/// <summary>
			/// Keyed, card present; paired by name with MC0011S, the one swiped fixture in this
			/// class.
			/// </summary>
			public static CreditCard MC0011KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "2223000048400011",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "MasterCard 222 Bankcode",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}
			/// <summary>
			/// Uses a Swiped entry mode that carries a single raw TrackData string instead of
			/// separate fields. CardPresent, Cvv, Address and Zipcode are not set, and nothing in
			/// this class parses or checks the string.
			/// </summary>
			public static CreditCard MC0011S
			{
				get
				{
					// Swiped is assigned to the same EntryMode property as Keyed and Encrypted, so
					// this is the only place the swiped path is built among these fixtures.
					return new CreditCard()
					{

						EntryMode = new Swiped()
						{
							TrackData = "%B2223000048400011^FDCSTESTCARD/MASTERCARD^251210110001111A123456789012?;2223000048400011=25121011000001234567?"
						}
					};
				}
			}

			/// <summary>
			/// Keyed, card present, and offered only in this form, with no not-present, illegible
			/// or encrypted variant.
			/// </summary>
			public static CreditCard VI0042KCP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4484640000000042",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "Visa 4484",
							Cvv = "998",
							CardPresent = true,
							Address = "9510 Sahara Blvd",
							Zipcode = "L4W5A4",
						}
					};
				}
			}

			/// <summary>
			/// Keyed, card present, but with its own Cvv, Address and Zipcode rather than the
			/// values repeated across the other keyed fixtures; its name ends in CP rather than
			/// KCP.
			/// </summary>
			public static CreditCard MC04492CP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5411119170030449",
							ExpiresMonth = "12",
							ExpiresYear = "2018",
							CardHolderName = "TEST T 2C PROCESSOR USA",
							Cvv = "615",
							CardPresent = true,
							Address = "898 N Sepulveda Blvd",
							Zipcode = "90245",
						}
					};
				}
			}

			/// <summary>
			/// Keyed, card not present, with no Address or Zipcode. Every T-prefixed fixture from
			/// here to the end leaves out those fields and sets CardPresent false.
			/// </summary>
			public static CreditCard TVI8888KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "4012881888818888",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "TSYS Test Card",
							Cvv = "999",
							CardPresent = false
						}
					};
				}
			}

			/// <summary>
			/// Card-not-present keyed fixture for the TMC0057 number; no card-present variant
			/// exists for it.
			/// </summary>
			public static CreditCard TMC0057KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5499740000000057",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "TSYS Test Card",
							Cvv = "998",
							CardPresent = false
						}
					};
				}
			}

			/// <summary>
			/// Unlike the illegible-CVV fixtures earlier in this class, this one sets CardPresent
			/// false, so it combines an illegible CVV with a not-present card.
			/// </summary>
			public static CreditCard TMC0057KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "5499740000000057",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "TSYS Test Card",
							CvvType = CvvType.Illegible,
							CardPresent = false
						}
					};
				}
			}

			/// <summary>
			/// Card not present, with a four-character Cvv like the AM fixtures and no address
			/// fields.
			/// </summary>
			public static CreditCard TAM2376KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "371449635392376",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "TSYS Test Card",
							Cvv = "9997",
							CardPresent = false
						}
					};
				}
			}

			/// <summary>
			/// Another card-not-present fixture with a four-character Cvv and no Address or
			/// Zipcode.
			/// </summary>
			public static CreditCard TAM1007KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "373953189371007",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "TSYS Test Card",
							Cvv = "9997",
							CardPresent = false
						}
					};
				}
			}

			/// <summary>
			/// Card-not-present keyed fixture with its own three-character Cvv and no address
			/// fields.
			/// </summary>
			public static CreditCard TDI6909KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "6011000993026909",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "TSYS Test Card",
							Cvv = "996",
							CardPresent = false
						}
					};
				}
			}

			/// <summary>
			/// Illegible CVV with CardPresent false, the same combination as TMC0057KCVVILLEGIBLE.
			/// </summary>
			public static CreditCard TDI6909KCVVILLEGIBLE
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "6011000993026909",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "TSYS Test Card",
							CvvType = CvvType.Illegible,
							CardPresent = false
						}
					};
				}
			}

			/// <summary>
			/// Card-not-present keyed fixture with a fourteen-digit CardHolderNumber, like the
			/// DINERS0004 and DINERS0038 groups, and no address fields.
			/// </summary>
			public static CreditCard TDINERS0200KCNP
			{
				get
				{
					return new CreditCard()
					{
						EntryMode = new Keyed()
						{
							CardHolderNumber = "36004000400200",
							ExpiresMonth = "12",
							ExpiresYear = "2025",
							CardHolderName = "TSYS Test Card",
							Cvv = "996",
							CardPresent = false
						}
					};
				}
			}
		}
	}
}
