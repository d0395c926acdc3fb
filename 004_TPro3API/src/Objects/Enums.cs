using System;

namespace TPro3API.Objects
{
	/// <summary>
	/// Each member's Id is the fixed identifier exchanged with other systems, so it must stay
	/// unchanged and unique within the enum. The integer values should also stay as they are, since
	/// stored or serialized data may hold them. Name is given only where the display text differs
	/// from the member name, for example "American Express" for AmericanExpress.
	/// </summary>
	public enum CardType
	{
		/// <summary>
		/// Unknown
		/// </summary>
		[Id("72766698-e3b2-4ebf-b8d5-de2f8bb76ee6")]
		Unknown = 0,

		/// <summary>
		/// Cash
		/// </summary>
		[Id("151b8d16-217f-4f48-b152-f61f308251c9")]
		Cash = 1,

		/// <summary>
		/// ACH
		/// </summary>
		[Id("e01bb471-8cf3-4edd-b28b-903c1ff76cd2")]
		ACH = 2,

		/// <summary>
		/// Visa
		/// </summary>
		[Id("8b8ba62c-1f4a-41ed-a0ed-b913d2752c4e")]
		Visa = 3,

		/// <summary>
		/// MasterCard
		/// </summary>
		[Id("780eceda-c1cd-44a3-80ff-a32be1ac0d8e")]
		MasterCard = 4,

		/// <summary>
		/// American Express
		/// </summary>
		[Id("798344cf-9af1-4fc2-9bad-fd0a9645a12f"), Name("American Express")]
		AmericanExpress = 5,

		/// <summary>
		/// Discover
		/// </summary>
		[Id("25f61997-942d-4d2e-8cab-532227e5f465")]
		Discover = 6,

		/// <summary>
		/// JCB
		/// </summary>
		[Id("298CA51C-98E1-40B7-8D54-9B454FDD4C46")]
		JCB = 7,

		/// <summary>
		/// PayPal
		/// </summary>
		[Id("17384e50-8c03-4dc9-aa3f-70b3316f7c60")]
		PayPal = 8,

		/// <summary>
		/// Diners
		/// </summary>
		[Id("9dae3cb8-3c9e-438a-a407-37f47400622a")]
		Diners = 9,

		/// <summary>
		/// Gift Card
		/// </summary>
		[Id("550E5B04-EEEC-4BE7-83E9-0DB54ABBFE80"), Name("Gift Card")]
		GiftCard = 10,

		/// <summary>
		/// Wright Express
		/// </summary>
		[Id("EBA20321-B423-41DC-994C-35D1EFD15E70"), Name("Wright Express")]
		WrightExpress = 11
	}

	/// <summary>
	/// Each Id is the shared identifier for a contact role and must stay fixed. Billing is the zero
	/// value, so an unset ContactType field reads as Billing.
	/// </summary>
	public enum ContactType
	{
		/// <summary>
		/// Billing
		/// </summary>
		[Id("28955a3f-1886-459a-adb1-7fedb1f749a7")]
		Billing = 0,

		/// <summary>
		/// Shipping
		/// </summary>
		[Id("ed17575c-d072-4238-9293-9810fcc1e002")]
		Shipping = 1,

		/// <summary>
		/// Display
		/// </summary>
		[Id("808b6530-85df-48be-b353-ba4d9b22f119")]
		Display = 2,

		/// <summary>
		/// Contact
		/// </summary>
		[Id("aa5bf243-eac1-420a-8c7e-d4b5f7f75258")]
		Contact = 3
	}

	/// <summary>
	/// The Id values here are short numeric strings rather than GUIDs, and each one matches the
	/// member's integer value. Any new member should keep Id and value in step so that either form
	/// identifies the same entry.
	/// </summary>
	public enum CvvType
	{
		/// <summary>
		/// Not provided
		/// </summary>
		[Id("0")]
		NotProvided = 0,

		/// <summary>
		/// Present
		/// </summary>
		[Id("1")]
		Present = 1,

		/// <summary>
		/// Illegible
		/// </summary>
		[Id("2")]
		Illegible = 2,

		/// <summary>
		/// Not present
		/// </summary>
		[Id("3")]
		NotPresent = 3
	}

	/// <summary>
	/// Each Id is the shared identifier for a reader or entry channel and must not change. Name
	/// supplies spaced display text where the identifier is written without spaces, such as
	/// "DynaPro Mini".
	/// </summary>
	public enum DeviceType
	{
		/// <summary>
		/// uDynamo
		/// </summary>
		[Id("553f3a68-df30-4fc7-8957-881d8494a6a6")]
		uDynamo = 0,

		/// <summary>
		/// iDynamo
		/// </summary>
		[Id("c1f14127-58f2-43a8-9c63-34a8e841368a")]
		iDynamo = 1,

		/// <summary>
		/// MICRSafe
		/// </summary>
		[Id("6c724288-e3f4-4f4a-ac34-3be502c2da5e")]
		MICRSafe = 2,

		/// <summary>
		/// TPro Virtual Terminal
		/// </summary>
		[Id("6945bd12-e25f-4842-9b54-4bfbb158fb0b"), Name("TPro Virtual Terminal")]
		TProVirtualTerminal = 3,

		/// <summary>
		/// Ecommerce Shopping Cart
		/// </summary>
		[Id("c132ea27-d23a-4d08-80ff-2e9889eed994"), Name("Ecommerce Shopping Cart")]
		EcommerceShoppingCart = 4,

		/// <summary>
		/// IPAD SC
		/// </summary>
		[Id("d1680f21-0829-45a2-abae-6ddb382a5482"), Name("IPAD SC")]
		IPADSC = 5,

		/// <summary>
		/// Mx880
		/// </summary>
		[Id("73d014a1-dfd0-465b-a58c-7a258eb9a10b")]
		Mx880 = 6,

		/// <summary>
		/// IPAD
		/// </summary>
		[Id("4c6c383e-cec5-4b23-9659-8caf57725d9d")]
		IPAD = 7,

		/// <summary>
		/// Dynamag
		/// </summary>
		[Id("5db5aff7-af14-4086-98ff-8f0df1f7e418")]
		Dynamag = 8,

		/// <summary>
		/// DynaProMini
		/// </summary>
		[Id("c42dff08-06ba-42e8-a662-adb3ab6c023e"), Name("DynaPro Mini")]
		DynaProMini = 9,

		/// <summary>
		/// DynaProSc
		/// </summary>
		[Id("9003f296-2738-4878-87b1-df3e2f3ce152"), Name("DynaPro SC")]
		DynaProSc = 10,

		/// <summary>
		/// MagneSafeMini
		/// </summary>
		[Id("4507f08f-62da-4b72-9178-e5bbe0a3ca8d"), Name("MagneSafe Mini")]
		MagneSafeMini = 11
	}

	public enum EBTAccountType
	{
		/// <summary>
		/// FoodStamp
		/// </summary>
		[Id("50baf605-65b0-46e3-a164-145936ccd4a0")]
		FoodStamp = 0,

		/// <summary>
		/// CashBenefit
		/// </summary>
		[Id("1c296ad2-bc31-4fb0-83bc-b64cab724636")]
		CashBenefit = 1,

		/// <summary>
		/// Cash Withdrawal
		/// </summary>
		[Id("dcad9993-76fa-42aa-b722-d9de09ba3032")]
		CashWithdrawal = 2
	}

	/// <summary>
	/// These members carry only a Name and no Id, unlike the other lookup lists in this file.
	/// Lookups that go by Id cannot resolve these entries; only the Name text identifies them.
	/// </summary>
	public enum EncryptionType
	{
		/// <summary>
		/// Magtek Ipad
		/// </summary>
		[Name("MAGTEK IPAD")]
		IPad = 0,

		/// <summary>
		/// Magtek Centurion
		/// </summary>
		[Name("MAGTEK CENTURION")]
		Centurion = 1,

		/// <summary>
		/// Magtek DynaPro
		/// </summary>
		[Name("MAGTEK DYNAPRO")]
		DynaPro = 2,

		/// <summary>
		/// Test Key
		/// </summary>
		[Name("ANSI TEST")]
		TestKey = 3
	}

	public enum ErpSystem
	{
		/// <summary>
		/// TPro 3 Online Payments
		/// </summary>
		[Id("ef94f8ef-653d-4d29-af39-2fef0ecb2479")]
		TPro3 = 0,

		/// <summary>
		/// Intacct FIM OE
		/// </summary>
		[Id("66163dff-c6b2-49d1-9231-94a0a4c0cdb0")]
		Intacct = 1
	}

	public enum FieldType
	{
		/// <summary>
		/// Relationship
		/// </summary>
		[Id("d866769f-1063-4207-b53f-6ea287c3fb60")]
		Relationship = 0,

		/// <summary>
		/// Binary
		/// </summary>
		[Id("191cdec3-fe89-4243-8282-72a10e8d599b")]
		Binary = 1,

		/// <summary>
		/// Boolean
		/// </summary>
		[Id("7faa2492-9794-46db-bd0b-a45a60bac0fc")]
		Boolean = 2,

		/// <summary>
		/// Text
		/// </summary>
		[Id("66acea3a-56a4-48e7-9d49-a7f3528b4073")]
		Text = 3,

		/// <summary>
		/// DateTime
		/// </summary>
		[Id("147c2a49-0a68-4677-918d-ac1ba4fd3b3e")]
		DateTime = 4,

		/// <summary>
		/// Number
		/// </summary>
		[Id("01becb75-7132-4b04-bc2e-c9603f148ce1")]
		Number = 5,

		/// <summary>
		/// Uniqueidentifier
		/// </summary>
		[Id("12821531-4876-443d-ba33-d82a31575b79")]
		Uniqueidentifier = 6
	}


	/// <summary>
	/// Units for a recurring schedule, ordered from smallest to largest. The integer values follow
	/// that order, so comparisons between units depend on the values staying as they are.
	/// </summary>
	public enum FrequencyType
	{
		/// <summary>
		/// Minute
		/// </summary>
		[Id("25483937-29be-4f5a-a7d2-7228800303c1")]
		Minute = 0,

		/// <summary>
		/// Hour
		/// </summary>
		[Id("07846fcb-b074-4bcb-bc64-9f567375bb70")]
		Hour = 1,

		/// <summary>
		/// Day
		/// </summary>
		[Id("1c6ada21-67e1-4ba9-8d21-4407482a259a")]
		Day = 2,

		/// <summary>
		/// Week
		/// </summary>
		[Id("021465c9-c8d8-4f4b-9574-1b093a21dcfd")]
		Week = 3,

		/// <summary>
		/// Month
		/// </summary>
		[Id("3d2bfcc6-8b3d-4b7f-8860-49b8a8740aad")]
		Month = 4
	}

	/// <summary>
	/// Set-only value slot. Implementers receive a value but expose no getter through this
	/// interface.
	/// </summary>
	internal interface IField
	{
		object Value { set; }
	}

	/// <summary>
	/// Read-only expression text supplied by a referencing field.
	/// </summary>
	internal interface IRefField
	{
		string Expression { get; }
	}

	public enum IndustryType
	{
		/// <summary>
		/// Lodging
		/// </summary>
		[Id("23a77107-1d0e-43bb-a032-4bd0d280223d")]
		Lodging = 0,

		/// <summary>
		/// Auto Rental
		/// </summary>
		[Id("76772eed-6424-42ae-ab95-980cf7a20d36"), Name("Auto Rental")]
		AutoRental = 1,

		/// <summary>
		/// Restaurant
		/// </summary>
		[Id("d0cad5a7-079d-43d9-b1fe-aa78fbd02ad5")]
		Restaurant = 2,

		/// <summary>
		/// Retail
		/// </summary>
		[Id("4f3f1c35-bd2f-4995-a787-af41faf24d57")]
		Retail = 3,

		/// <summary>
		/// Direct Marketing
		/// </summary>
		[Id("ee10b552-2563-4595-9cdf-c1f79ce3a46d"), Name("Direct Marketing")]
		DirectMarketing = 4,

		/// <summary>
		/// e-Commerce
		/// </summary>
		[Id("8f4575c0-6e04-4064-be27-e71cd841b7e3")]
		ECommerce = 5
	}

	/// <summary>
	/// The Name values are lowercase phrases such as "left outer", which differ from the member
	/// names. Inner has no Name, so code that builds text from these entries has to fall back to
	/// the member name for it.
	/// </summary>
	public enum JoinType
	{
		/// <summary>
		/// Inner
		/// </summary>
		[Id("f5d38446-e605-4cdc-aaf9-dd46ff6262e0")]
		Inner = 0,

		/// <summary>
		/// Right outer
		/// </summary>
		[Id("b4383ec8-8ab3-48ff-a78a-a9714db31735"), Name("right outer")]
		RightOuter = 1,

		/// <summary>
		/// Left outer
		/// </summary>
		[Id("ac8bb275-cdf3-4747-944e-f5cf92569a93"), Name("left outer")]
		LeftOuter = 2,

		/// <summary>
		/// Full outer
		/// </summary>
		[Id("ce278b02-276f-4cec-bf7b-fc9f0a4d5e10"), Name("full outer")]
		FullOuter = 3
	}

	public enum PlatformType
	{
		/// <summary>
		/// Credit Card
		/// </summary>
		[Id("5d9b24a7-f9f9-4ac8-a7e9-136843d0b870"), Name("Credit Card")]
		CreditCard = 0,

		/// <summary>
		/// Gift Card
		/// </summary>
		[Id("8c140728-ae72-4ea7-b991-2fd0e1d42ff5"), Name("Gift Card")]
		GiftCard = 1,

		/// <summary>
		/// Ach
		/// </summary>
		[Id("cd8f3741-f2a4-4f01-be3b-6e623b6156a2")]
		Ach = 2,

		/// <summary>
		/// Cash
		/// </summary>
		[Id("618d3765-baff-4def-8226-4334c95c0c50")]
		Cash = 3
	}

	/// <summary>
	/// Values 4 to 8 share one group of processing kinds. A new kind should take the next free
	/// value (11) rather than reuse one.
	/// </summary>
	public enum ProcessType
	{
		/// <summary>
		/// Cash
		/// </summary>
		[Id("a44c5cc8-190c-4f54-bec0-1a037c10d90a")]
		Cash = 0,

		/// <summary>
		/// Credit Card
		/// </summary>
		[Id("af7aff63-c229-4e73-abae-3cee8edb2d34")]
		Credit = 1,

		/// <summary>
		/// Debit Card
		/// </summary>
		[Id("e8de55d7-ee36-4aaf-a8f1-61d67a10bd7c")]
		Debit = 2,

		/// <summary>
		/// EMV
		/// </summary>
		[Id("1f1add61-018f-412b-a923-2ea460bcbcc5")]
		EMV = 3,

		/// <summary>
		/// PPD
		/// </summary>
		[Id("a20bd43c-74bc-4b48-a68c-38e5510351ed")]
		PPD = 4,

		/// <summary>
		/// WEB
		/// </summary>
		[Id("a813eaa7-616f-487b-b394-8233f03130b4")]
		WEB = 5,

		/// <summary>
		/// CCD
		/// </summary>
		[Id("d02afc71-9e4a-45cc-8928-af00fbc82d84")]
		CCD = 6,

		/// <summary>
		/// TEL
		/// </summary>
		[Id("a3267175-4d2a-4028-baec-e286090a57cf")]
		TEL = 7,

		/// <summary>
		/// POP
		/// </summary>
		[Id("5cb5d197-64f9-4a75-8cca-06c3727c7d90")]
		POP = 8,

		/// <summary>
		/// EBT
		/// </summary>
		[Id("c43165ac-7b27-4e01-9938-78f3a8ca9030")]
		EBT = 9,

		/// <summary>
		/// Account
		/// </summary>
		[Id("2611e22c-85c7-4473-b7a6-d78a721f3bf0")]
		Account = 10
	}

	/// <summary>
	/// The integer order is not a lifecycle sequence; for example, New is 2 while Sent is 0. Code
	/// should not compare these values to judge progress.
	/// </summary>
	public enum Status
	{
		/// <summary>
		/// Sent
		/// </summary>
		[Id("3cc356e7-20a9-4e8c-bfe4-261001871765")]
		Sent = 0,

		/// <summary>
		/// Active
		/// </summary>
		[Id("adae1b45-30a4-4936-882d-46eea0c71796")]
		Active = 1,

		/// <summary>
		/// New
		/// </summary>
		[Id("084770f6-e09e-4c41-a8f2-78c3af8c643f")]
		New = 2,

		/// <summary>
		/// Inactive
		/// </summary>
		[Id("fc3eb8b8-7285-4ab1-98ce-8a988e9b7cbf")]
		Inactive = 3,

		/// <summary>
		/// Synced
		/// </summary>
		[Id("343a381f-483c-487e-9a24-da9affa62067")]
		Synced = 4,

		/// <summary>
		/// Approved
		/// </summary>
		[Id("6b6b13df-8c6d-40cc-ad8b-e2d400a4424a")]
		Approved = 5,

		/// <summary>
		/// Queued
		/// </summary>
		[Id("a1f3eb67-1100-4470-9243-efb86540df35")]
		Queued = 6,

		/// <summary>
		/// Finalized
		/// </summary>
		[Id("6bb3553f-cc5e-4ab2-aae5-b17435cdbd46")]
		Finalized = 7,

		/// <summary>
		/// Voided
		/// </summary>
		[Id("a0e8ea18-ce71-4e8e-a384-bb7c5cd81374")]
		Voided = 8
	}

	public enum StoredAccountType
	{
		/// <summary>
		/// Credit Card
		/// </summary>
		[Id("43354d43-710c-479e-899c-779248c223b1"), Name("Credit Card")]
		CreditCard = 0,

		/// <summary>
		/// Ach
		/// </summary>
		[Id("91a0e62b-35bb-4198-b88d-e89c040bd1e1")]
		Ach = 1,

		/// <summary>
		/// Gift Card
		/// </summary>
		[Id("ab75d0f4-7fd5-4ae4-a6f5-81ebd7f48120"), Name("Gift Card")]
		GiftCard = 2
	}

	/// <summary>
	/// The ACH entries carry Name values spelled "Ach", which differ from the "ACH" in their
	/// summaries. Text matching should use the Name attribute as written.
	/// </summary>
	public enum TransactionState
	{
		/// <summary>
		/// Returned
		/// </summary>
		[Id("7cd52a1b-4aec-45a4-839a-1f5fd7474ae9")]
		Returned = 0,

		/// <summary>
		/// Captured
		/// </summary>
		[Id("af801fce-88cb-42a7-9995-41beb6a7ed85")]
		Captured = 1,

		/// <summary>
		/// Voided
		/// </summary>
		[Id("f4bc9397-ba83-42ab-8d4a-41d972666b8a")]
		Voided = 2,

		/// <summary>
		/// ACH Reject
		/// </summary>
		[Id("86d2d0a6-bde9-4ae9-b6dd-76b9ac74b45f"), Name("Ach Reject")]
		AchReject = 3,

		/// <summary>
		/// ACH Return
		/// </summary>
		[Id("1d741642-26ad-4455-b0f5-f40be8f9eea8"), Name("Ach Return")]
		AchReturn = 4
	}

	/// <summary>
	/// Authorization is the zero value, so an unset TransactionType field reads as Authorization.
	/// </summary>
	public enum TransactionType
	{
		/// <summary>
		/// Authorization
		/// </summary>
		[Id("155b74c4-fc7c-47f8-acfe-54a8c1cf5ca8")]
		Authorization = 0,

		/// <summary>
		/// Capture
		/// </summary>
		[Id("75f55a69-3e57-4547-b205-1d1964ce8898")]
		Capture = 1,

		/// <summary>
		/// Sale
		/// </summary>
		[Id("524d7b7f-36e0-46e4-bea0-eec5ae2c6585")]
		Sale = 2,

		/// <summary>
		/// Return
		/// </summary>
		[Id("7fb0b1e2-2340-4649-8147-a5dae2279c87")]
		Return = 3,

		/// <summary>
		/// Verify
		/// </summary>
		[Id("95d75212-5db9-4b2f-a968-eff1aa55b915")]
		Verify = 4,

		/// <summary>
		/// Void
		/// </summary>
		[Id("8f6dfd17-fb65-4cec-b89c-ab28d139814b")]
		Void = 5,

		/// <summary>
		/// Fraud Reversal
		/// </summary>
		[Id("a516e8bf-144d-4810-9f32-143b9b08dff1")]
		FraudReversal = 6,

		/// <summary>
		/// Load Gift Card
		/// </summary>
		[Id("192e00b2-47c4-4652-a718-87cf97f744cd")]
		Load = 7
	}

	/// <summary>
	/// Flags enum: each member is a distinct power of two, so a trigger can combine several
	/// activation points with bitwise OR. For example, BeforeUpdate | AfterUpdate is 4 + 8 = 12. A
	/// new member must take the next unused power of two (64), or it will overlap existing bits and
	/// be misread when combined.
	/// </summary>
	[Flags]
	public enum TriggerActivation
	{
		/// <summary>
		/// Zero means no activation point is set. It is not a bit, so testing HasFlag(None) is
		/// always true and tells nothing; compare against None with equality instead.
		/// </summary>
		None = 0,
		BeforeCreate = 1,
		AfterCreate = 2,
		BeforeUpdate = 4,
		AfterUpdate = 8,
		BeforeDelete = 16,
		AfterDelete = 32
	}

	/// <summary>
	/// Employee's display Name differs from its member name, so user-facing text should come from
	/// the Name attribute.
	/// </summary>
	public enum UserType
	{
		/// <summary>
		/// User
		/// </summary>
		[Id("0f24579f-19e4-46cf-b913-6f4d17a0001f")]
		User = 0,

		/// <summary>
		/// MIREVO Employee
		/// </summary>
		[Id("5586c79a-a07b-41a6-bcb7-5c079567b287"), Name("MIREVO Employee")]
		Employee = 1,

		/// <summary>
		/// Agent of the cardholder
		/// </summary>
		[Id("53e09682-2a75-469f-90f4-f1e5bf5ecda2")]
		Agent = 2,

		/// <summary>
		/// Portal User
		/// </summary>
		[Id("5d4e976b-0fbe-45b5-97d7-cf60b56ff2ec"), Name("Portal User")]
		PortalUser = 3
	}
}
