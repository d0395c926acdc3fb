/*
 * Batch categories, each tagged with an Id GUID. The four two-word members also carry a Name with
 * spaced text. The integer values run from 0 to 8 in declaration order.
 */
namespace TPro3API.Objects
{
    public enum BatchType
    {
        [Id("79A8967D-8FF2-4839-9A93-D2B829F300BC")]
        All = 0,
        [Id("9D43F8A9-E0D8-4026-9E6B-5E3DBF287884")]
        Amex = 1,
        [Id("4F478DBB-59BB-4662-AF44-3373921202B5")]
        [Name("Amex Returns")]
        AmexReturns = 2,
        [Id("F5C82A50-F5FE-4F40-8441-4F6B9ABE034B")]
        [Name("Amex Sales")]
        AmexSales = 3,
        [Id("71DE0F0E-3948-4466-8C42-3A756D1763C7")]
        Bankcard = 4,
        [Id("935E0603-4F60-43C1-8214-B53588392C24")]
        [Name("Bankcard Returns")]
        BankcardReturns = 5,
        [Id("52608854-18A1-482F-BA48-09016F2A1431")]
        [Name("Bankcard Sales")]
        BankcardSales = 6,
        [Id("5810359A-A030-4635-9B0C-2CEFC7B73E56")]
        Returns = 7,
        [Id("A4617531-C14E-4A33-8A4C-C5A866E3AB6F")]
        Sales = 8,
    }
}
