/*
 * Raw CD subcode modes; None has value zero and is the default.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public enum BurnRawCdDataBlockType
    {
        None,
        CdSubcodePqOnly,
        CdSubcodeIsCooked,
        CdSubcodeIsRaw
    }
}
