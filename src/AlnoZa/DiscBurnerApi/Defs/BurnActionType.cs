/*
 * Numbers the stages of a burn: none, file system creation, then writing.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public enum BurnActionType
    {
        None                 = 0x0000,
        CreateFileSystem     = 0x0001,
        Writing              = 0x0002
    };
}
