/*
 * Turns server error codes into text for the user. Each overload returns a localized resource for
 * the codes it knows and otherwise the enum value's name from ToString, so an unmapped code is
 * shown as its raw identifier. The APIException overload maps four Error codes, then prefers the
 * exception's own message, then falls back to the code name.
 */
using EvdaLor.API;
using EvdaLor.Localization;

namespace EvdaLor.Utils
{
    internal static class ServerErrorMessagesConverter
    {
        public static string ErrorMessage(this ResetLostPasswordError error)
        {
            // Shares its resource with ValidateRecoveryCodeError.INVALID_CODE below.
            if (error == ResetLostPasswordError.INVALID_CODE)
            {
                return AppResources.InvalideCode;
            }

            if (error == ResetLostPasswordError.INVALID_PASSWORD)
            {
                return AppResources.InvalidPassword;
            }

            return error.ToString();
        }

        public static string ErrorMessage(this ValidateRecoveryCodeError error)
        {
            if (error == ValidateRecoveryCodeError.INVALID_CODE)
            {
                return AppResources.InvalideCode;
            }

            return error.ToString();
        }

        /// <summary>
        /// No code is mapped, so every ChangeEmailError appears as its enum name;
        /// ChangePasswordError and RegisterMeError below behave the same way.
        /// </summary>
        public static string ErrorMessage(this ChangeEmailError error)
        {
            return error.ToString();
        }

        public static string ErrorMessage(this ChangePasswordError error)
        {
            return error.ToString();
        }

        public static string ErrorMessage(this AttachSocialProfileError error)
        {
            if (error == AttachSocialProfileError.WRONG_CREDS)
            {
                return AppResources.ServerErrorInvalidNetworkCreditations;
            }

            if (error == AttachSocialProfileError.IN_USE)
            {
                return AppResources.AuthLoginVkProfileAlreadyInUseError;
            }

            return error.ToString();
        }


        public static string ErrorMessage(this AttachEmailError error)
        {
            // INVALID_EMAIL reuses the text that the client-side email check shows.
            if (error == AttachEmailError.INVALID_EMAIL)
            {
                return AppResources.EmailValidationMessage;
            }

            if (error == AttachEmailError.INVALID_PASSWORD)
            {
                return AppResources.InvalidPassword;
            }

            if (error == AttachEmailError.EMAIL_IN_USE)
            {
                return AppResources.AttachEmailErrorInUse;
            }

            return error.ToString();
        }


        public static string ErrorMessage(this DetachSocialProfileError error)
        {
            if (error == DetachSocialProfileError.IMPOSSIBLE_DETACH_PRIMARY_PROFILE)
            {
                return AppResources.ServerErrorDetachPrimaryAccount;
            }

            return error.ToString();
        }

        public static string ErrorMessage(this SayHelloError error)
        {
            // BAD_CREDENTIALS and NOT_VERIFIED_USER both give the incorrect-login text, so the two
            // cases read the same to the user.
            if (error == SayHelloError.BAD_CREDENTIALS)
            {
                return AppResources.AuthErrorIncorretLogin;
            }

            if (error == SayHelloError.NOT_VERIFIED_USER)
            {
                return AppResources.AuthErrorIncorretLogin;
            }

            return error.ToString();
        }

        public static string ErrorMessage(this RegisterMeError error)
        {
            return error.ToString();
        }

        public static string ErrorMessage(this APIException exception)
        {
            // Only these four codes have fixed texts; any other code falls out of the switch.
            switch (exception.Error)
            {
                case Error.EMAIL_ALREADY_IN_USE:
                    return AppResources.AuthErorEmailInUse;

                case Error.BAD_CREDENTIALS:
                    return AppResources.AuthErrorIncorretLogin;

                case Error.BATTLE_IN_USE:
                    return AppResources.GameAccounInUseError;

                case Error.INVALID_ACTIVATION_CODE:
                    return AppResources.GameAccountInvalidCodeError;
            }

            // A null, empty or whitespace-only message falls back to the code's name.
            if (!string.IsNullOrWhiteSpace(exception.Message))
            {
                return exception.Message;
            }

            return exception.Error.ToString();
        }
    }
}
