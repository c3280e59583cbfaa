/*
 * Lists file system types, with Unknown at 0 and the others at 1 through 4.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public enum BurnFileSystemType
    {
        Unknown = 0,
        None,
        Iso9660,
        Joliet,
        Udf
    }
}
