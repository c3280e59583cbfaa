/*
 * Groups error code strings by category into nested abstract classes, so callers refer to each
 * code as a constant such as YouTubeErrorCodes.Quota.TooManyEntries; since every class is
 * abstract, none can be instantiated directly.
 */
namespace AlnoZa.YouTubeUploader
{
    public abstract class YouTubeErrorCodes
    {
        public abstract class Validation
        {
            public const string Required = "required";
            public const string Deprecated = "deprecated";
            public const string InvalidFormat = "invalid_format";
            public const string InvalidCharacter = "invalid_character";
            public const string TooLong = "too_long";
        }
        public abstract class Quota
        {
            public const string TooManyRecentCalls = "too_many_recent_calls";
            public const string TooManyEntries = "too_many_entries";
        }

        /// <summary>
        /// These values are PascalCase, unlike the snake_case strings in the other groups, so they
        /// must be used exactly as written.
        /// </summary>
        public abstract class Authentication
        {
            public const string InvalidToken = "InvalidToken";
            public const string TokenExpired = "TokenExpired";
        }
        public abstract class Service
        {
            public const string DisabledInMaintenanceMode = "disabled_in_maintenance_mode";
            public const string YoutubeSignupRequired = "youtube_signup_required";
        }
    }

}
