#pragma warning disable 1591
namespace EvdaLor.API
{
  public enum Error
  {
    ACCESS_TOKEN_INVALID = 1,
    BAD_CREDENTIALS = 2,
    BATTLE_IN_USE = 3,
    DEVICE_HAS_BEEN_DETACHED = 4,
    EMAIL_ALREADY_IN_USE = 5,
    INCORRECT_API_VERSION = 6,
    INVALID_ACTIVATION_CODE = 7,
    PASSWORD_HAS_BEEN_CHANGED = 8,
    UNAUTHORISED = 9,
    NOT_FOUND = 10,
    INVALID_REQUEST = 11,
    INTERNAL_ERROR = 12
  }

  public enum SayHelloRequestType
  {
    ANONYMOUS = 1,
    ACCESS_TOKEN = 2,
    SIGN_IN_EMAIL = 3,
    SOCIAL_NETWORK = 4,
    APPLE_RECEIPT = 5
  }

  public enum SayHelloError
  {
    BAD_CREDENTIALS = 1,
    NOT_VERIFIED_USER = 2,
    ACCESS_TOKEN_INVALID = 3,
    ACCESS_TOKEN_REPLACED = 4
  }

  public enum RegisterMeError
  {
    EMAIL_IN_USE = 1,
    INVALID_EMAIL = 2,
    INVALID_PASSWORD = 3,
    INVALID_BIRTHDATE = 4
  }

  public enum ChangePasswordError
  {
    INVALID_OLD_PASSWORD = 1,
    INVALID_NEW_PASSWORD = 2
  }

  public enum ChangeEmailError
  {
    INVALID_PASSWORD = 1,
    INVALID_EMAIL = 2,
    EMAIL_IN_USE = 3
  }

  public enum PasswordRecoveryError
  {
    USER_NOT_FOUND = 1
  }

  public enum ValidateRecoveryCodeError
  {
    INVALID_CODE = 1
  }

  public enum ResetLostPasswordError
  {
    INVALID_CODE = 1,
    INVALID_PASSWORD = 2
  }

  public enum AttachSocialProfileError
  {
    IN_USE = 1,
    WRONG_CREDS = 2
  }

  public enum DetachSocialProfileError
  {
    IMPOSSIBLE_DETACH_PRIMARY_PROFILE = 1
  }

  public enum AttachEmailError
  {
    EMAIL_IN_USE = 1,
    INVALID_EMAIL = 2,
    INVALID_PASSWORD = 3
  }

  public enum UpdateProfileError
  {
    NICKNAME_IN_USE = 1,
    INVALID_NICKNAME = 2,
    EMAIL_IN_USE = 3
  }

  public enum Platform
  {
    ANDROID = 1,
    IOS = 2,
    Android = ANDROID,
    Ios = IOS
  }

  public enum SocialNetwork
  {
    Belmemex = 1,
    Facebook = 2,
    Odnoklassniki = 3
  }

  public enum LoginType
  {
    EmailPassword = 1,
    Belmemex = 2,
    Facebook = 3,
    Odnoklassniki = 4,
    Twitter = 5
  }

  public enum Sex
  {
    Male = 1,
    Female = 2
  }

  public enum AvatarSource
  {
    PHONE = 1,
    SERVER = 2
  }

  public enum ReadingStatus
  {
    NeverOpened = 1,
    InProgress = 2,
    Completed = 3
  }

  public enum ReadingMode
  {
    Page = 1,
    Frame = 2,
    Scroll = 3,
    Centrefold = 4,
    LongStrip = 5
  }

  public enum StoryType
  {
    Main = 1,
    Additional = 2
  }

  public enum UserReviewsSortingType
  {
    NEWEST = 1,
    MOST_POPULAR = 2
  }

  public enum NewsCommentsSortingType
  {
    NEWEST = 1,
    MOST_POPULAR = 2
  }

  public enum ComicsShelfType
  {
    New = 1,
    Popular = 2,
    Recommended = 3,
    Free = 4,
    Discount = 5,
    Custom = 6
  }

  public enum SpecialPromotionType
  {
    Series = 1,
    Shelf = 2,
    Url = 3
  }

  public enum SubscriptionType
  {
    Monthly = 1,
    Annual = 2,
    Season = 3
  }

  public enum PaymantTransactionStatus
  {
    Open = 1,
    Successful = 2,
    Canceled = 3
  }

  public enum FriendActionType
  {
    Register = 1,
    Registering = 2,
    Login = 3,
    SingleReview = 4,
    SeriesReview = 5,
    Comment = 6
  }

  public enum FriendActionObjectType
  {
    Single = 1,
    Series = 2,
    News = 3,
    SingleReview = 4,
    SeriesReview = 5,
    Comment = 6
  }

  public enum FriendActionResultType
  {
    User = 1,
    SingleReview = 2,
    SeriesReview = 3,
    NewsComment = 4,
    PageComment = 5
  }

  public enum AchievementRewardType
  {
    Badge = 1,
    Category = 2
  }

  public enum FrienshipSourceType
  {
    Internal = 1,
    BelmeMex = 2
  }

  public enum FriendshipRequestStatus
  {
    OPEN = 1,
    Accepted = 2,
    Rejected = 3,
    Canceled = 4,
    Intercepted = 5
  }

  public enum FriendshipNotificationType
  {
    AddedBy = 1,
    Confirmation = 2
  }

  public enum SearchCategory
  {
    Series = 1,
    Single = 2,
    Users = 3
  }
}
