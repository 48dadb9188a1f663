/*
 * Holds string keys: one for the social-enabled flag, two for the login-error title and body text.
 */
namespace BridaFen.Infraestructure.SocialeModule.Services
{
    public class SocialConstants
    {
        public const string SOCIAL_ENABLED_KEY = "social_enabled";
        public const string SOCIAL_LOGIN_ERROR_TITLE_KEY = "loc_social_login_error_title";
        public const string SOCIAL_LOGIN_ERROR_BODY_KEY = "loc_social_login_error_message";
    }
}
