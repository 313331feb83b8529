/*
 * Checks user input for emails, passwords, review ratings and texts, comments and nicknames. The
 * methods with an out message return whether the value passes and, on failure, the localized
 * message for the first rule it breaks. Rules are tested in a fixed order, so an empty password
 * reports the empty message, not the short one. CheckTwoPasswords builds on CheckPassword.
 */
using System;
using System.Text.RegularExpressions;
using EvdaLor.Localization;
using static System.Char;

namespace EvdaLor.Utils
{
    internal static class InputValidator
    {
        public static bool IsEmail(this string email, out string message)
        {
            message = string.Empty;
            if (IsEmail(email))
            {
                return true;
            }

            message = AppResources.EmailValidationMessage;
            return false;
        }

        /// <summary>
        /// Matches the whole string case-insensitively: a local part of allowed characters in
        /// dot-separated runs, an @, then one or more dot-ended labels and a final label; null
        /// gives false without reaching Regex.
        /// </summary>
        public static bool IsEmail(this string email)
        {
            if (email == null)
            {
                return false;
            }

            return Regex.IsMatch(email, @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z", RegexOptions.IgnoreCase);
        }

        public static bool CheckPassword(this string password, out string message)
        {
            message = string.Empty;
            if (string.IsNullOrWhiteSpace(password))
            {
                message = AppResources.PasswordValidationEmptyMessage;
                return false;
            }

            // Lengths 6 to 32 inclusive pass, so a 5-character password fails as short and a
            // 33-character one as long.
            if (password.Length < 6)
            {
                message = AppResources.PasswordValidationShortMessage;
                return false;
            }

            if (password.Length > 32)
            {
                message = AppResources.PasswordValidationLongMessage;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Only pass1 is length-checked; pass2 just has to equal it under ordinal string
        /// comparison.
        /// </summary>
        public static bool CheckTwoPasswords(string pass1, string pass2, out string message)
        {
            if (!CheckPassword(pass1, out message))
            {
                return false;
            }

            if (pass1 != pass2)
            {
                message = AppResources.PasswordValidationNotEqualMessage;
                return false;
            }

            return true;
        }

        public static bool CheckReviewRating(this float rating, out string message)
        {
            message = string.Empty;
            // 0.4 fails and 0.5 passes; there is no upper bound.
            if (rating < 0.5)
            {
                message = AppResources.ReviewValidationRating;
                return false;
            }

            return true;
        }

        public static bool CheckReviewText(string fullText, out string message)
        {
            message = string.Empty;
            // Null or empty text passes, because the null-conditional makes the comparison false.
            if (fullText?.Length > 200)
            {
                message = AppResources.ReviewValidationLongText;
                return false;
            }

            // message is still empty at this point, so this returns true.
            return string.IsNullOrEmpty(message);
        }

        public static bool CheckCommentText(string text, out string message)
        {
            message = string.Empty;

            // Null counts as length 0, so null and empty both fail as too short; 1 to 200
            // characters pass.
            if ((text?.Length ?? 0) < 1)
            {
                message = AppResources.CommentValidationShortText;
                return false;
            }

            if (text?.Length > 200)
            {
                message = AppResources.CommentValidationLongText;
                return false;
            }

            return true;
        }


        public static bool CheckNickname(this string nickname, out string message)
        {
            // On success the caller gets a single space as message, not an empty string.
            message = " ";

            // Whitespace-only names also fail here; names over 30 characters fail below.
            if (string.IsNullOrWhiteSpace(nickname) || nickname.Length < 1)
            {
                message = AppResources.ProfileMyNickNameShortError;
                return false;
            }

            if (nickname.Length > 30)
            {
                message = AppResources.ProfileMyNickNameLongError;
                return false;
            }

            return true;
        }
    }
}
