/*
 * Declares an internal class with only an empty constructor and no state.
 */
namespace Startup
{
    internal class StartupChecker
    {
        public StartupChecker()
        {
        }
    }
}
