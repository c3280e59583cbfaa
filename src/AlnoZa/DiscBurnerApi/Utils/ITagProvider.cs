/*
 * Exposes one readable and writable long Tag that this interface gives no meaning to.
 */
namespace AlnoZa.DiscBurnerApi.Utils
{
    public interface ITagProvider
    {
        long Tag { get; set; }
    }
}
