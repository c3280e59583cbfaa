/*
 * Verification levels None, Quick and Full, where None is the zero default.
 */
namespace AlnoZa.DiscBurnerApi.Defs
{
    public enum BurnVerificationType
    {
        None,
        Quick,
        Full
    }
}
