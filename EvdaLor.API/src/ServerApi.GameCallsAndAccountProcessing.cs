/*
 * Carries remote calls over Thrift protocols: the Client half for three calls, and the server half
 * as a dispatcher keyed by method name. For each client call, a send method writes a Call message
 * tagged with seqid_, serializes an args struct and flushes. The matching recv method then reads
 * the reply from iprot_ and either rethrows a transported TApplicationException or returns the
 * result's success value. On the server, Processor maps names to handlers, and Process reads the
 * message header and passes the streams to the chosen handler. That handler reads the args, calls
 * iface_ and writes a Reply carrying the incoming sequence id.
 */
using System;
using System.Collections.Generic;
using System.IO;


using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EvdaLor.API
{
  public partial class ServerApi {
    public partial class Client : IDisposable, EvdaLor.API.ServerApi.Iface
    {
      /// <summary>
      /// Writes one commitPaymentTransaction call to oprot_ and returns without waiting. The reply
      /// has to be read afterwards with recv_commitPaymentTransaction on the same connection.
      /// </summary>
      public void send_commitPaymentTransaction(string sessionId, string transactionId, PaymentReceipt receipt)
      {
        // The header carries the method name that the server's processMap_ looks up, plus the
        // current seqid_, which the server copies into its reply.
        oprot_.WriteMessageBegin(new TMessage("commitPaymentTransaction", TMessageType.Call, seqid_));
        commitPaymentTransaction_args args = new commitPaymentTransaction_args();
        args.SessionId = sessionId;
        args.TransactionId = transactionId;
        args.Receipt = receipt;
        // The args struct serializes sessionId, transactionId and receipt as its fields between
        // the message begin and end markers.
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Flushing pushes the buffered message out to the transport. Until this runs, a buffering
        // transport may still hold the call, and a following recv would wait for a reply that was
        // never requested.
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads exactly one message from iprot_ and treats it as this call's reply, so it must be
      /// called after send_commitPaymentTransaction and before any other reply is read.
      /// </summary>
      public PaymentTransaction recv_commitPaymentTransaction()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        // An Exception-type message carries a TApplicationException in place of a result struct.
        // One example is the UnknownMethod error that Process writes for a name with no handler.
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          // The message end is consumed before throwing, so the protocol sits at the start of the
          // next message.
          iprot_.ReadMessageEnd();
          throw x;
        }
        commitPaymentTransaction_result result = new commitPaymentTransaction_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // __isset.success is true only when the reply actually contained the success field. This
        // result is checked for nothing else, so a reply without success ends in the MissingResult
        // exception below.
        if (result.__isset.success) {
          return result.Success;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "commitPaymentTransaction failed: unknown result");
      }

      /// <summary>
      /// Performs one blocking round trip: it sends the call and then reads the reply. The value or
      /// exception comes straight from recv_connectGameAccount.
      /// </summary>
      public GamePlayerInfo connectGameAccount(string sessionId, int userId, string code)
      {
        send_connectGameAccount(sessionId, userId, code);
        return recv_connectGameAccount();

      }

      public void send_connectGameAccount(string sessionId, int userId, string code)
      {
        // Same framing as the other send methods: a Call message named connectGameAccount, tagged
        // with the current seqid_.
        oprot_.WriteMessageBegin(new TMessage("connectGameAccount", TMessageType.Call, seqid_));
        connectGameAccount_args args = new connectGameAccount_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Code = code;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Without this flush the call may stay buffered, and the recv_connectGameAccount in the
        // round trip above would block.
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Handles the reply like recv_commitPaymentTransaction, but also checks a declared ex field,
      /// so a service error arrives as a thrown exception.
      /// </summary>
      public GamePlayerInfo recv_connectGameAccount()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        connectGameAccount_result result = new connectGameAccount_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The success field is checked first, so a reply that sets success returns it even if ex
        // were also present.
        if (result.__isset.success) {
          return result.Success;
        }
        // When the server handler caught an APIException, the reply carries it in ex. That object,
        // read back from the wire, is thrown here to the caller.
        if (result.__isset.ex) {
          throw result.Ex;
        }
        // Reached only when the reply set neither success nor ex.
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "connectGameAccount failed: unknown result");
      }

      /// <summary>
      /// Round trip for getGamePlayerInfo, which takes only a session and a user id, with no code
      /// argument as in connectGameAccount.
      /// </summary>
      public GamePlayerInfo getGamePlayerInfo(string sessionId, int userId)
      {
        send_getGamePlayerInfo(sessionId, userId);
        return recv_getGamePlayerInfo();

      }

      public void send_getGamePlayerInfo(string sessionId, int userId)
      {
        // The message name must match a key in the server's processMap_; otherwise the reply is an
        // UnknownMethod exception.
        oprot_.WriteMessageBegin(new TMessage("getGamePlayerInfo", TMessageType.Call, seqid_));
        getGamePlayerInfo_args args = new getGamePlayerInfo_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Sends the buffered call so that recv_getGamePlayerInfo has a reply to read.
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Order of outcomes: a transport-level exception message first, then success, then the
      /// declared ex, and finally MissingResult.
      /// </summary>
      public GamePlayerInfo recv_getGamePlayerInfo()
      {
        TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == TMessageType.Exception) {
          TApplicationException x = TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          // The message end was consumed above, so the stream stays aligned even though the call
          // fails here.
          throw x;
        }
        getGamePlayerInfo_result result = new getGamePlayerInfo_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          // Raises the service's declared exception exactly as the server serialized it.
          throw result.Ex;
        }
        throw new TApplicationException(TApplicationException.ExceptionType.MissingResult, "getGamePlayerInfo failed: unknown result");
      }

    }
    public partial class Processor : TProcessor {
      /// <summary>
      /// Builds the name-to-handler table that Process searches; any method missing from this table
      /// is answered with UnknownMethod. Entries are assigned through the indexer, so a repeated
      /// name would keep only its last handler.
      /// </summary>
      public Processor(Iface iface)
      {
        // Every handler forwards to iface_, so the service behaviour comes entirely from the
        // implementation passed in here.
        iface_ = iface;
        processMap_["sayHello"] = sayHello_Process;
        processMap_["registerMe"] = registerMe_Process;
        processMap_["registerAnonymous"] = registerAnonymous_Process;
        processMap_["getMyProfile"] = getMyProfile_Process;
        processMap_["changePassword"] = changePassword_Process;
        processMap_["changeEmail"] = changeEmail_Process;
        processMap_["requestPasswordRecovery"] = requestPasswordRecovery_Process;
        processMap_["validateRecoveryCode"] = validateRecoveryCode_Process;
        processMap_["resetLostPassword"] = resetLostPassword_Process;
        processMap_["attachSocialProfile"] = attachSocialProfile_Process;
        processMap_["detachSocialProfile"] = detachSocialProfile_Process;
        processMap_["attachEmail"] = attachEmail_Process;
        processMap_["updateProfile"] = updateProfile_Process;
        processMap_["updateAvatar"] = updateAvatar_Process;
        processMap_["getNewsletterSettings"] = getNewsletterSettings_Process;
        processMap_["updateNewsletterSettings"] = updateNewsletterSettings_Process;
        processMap_["getNotificationSettings"] = getNotificationSettings_Process;
        processMap_["updateNotificationSettings"] = updateNotificationSettings_Process;
        processMap_["updatePushSubscription"] = updatePushSubscription_Process;
        processMap_["listLanguages"] = listLanguages_Process;
        processMap_["listPriceCategories"] = listPriceCategories_Process;
        processMap_["changeCurrentBadge"] = changeCurrentBadge_Process;
        processMap_["changeCurrentSkin"] = changeCurrentSkin_Process;
        processMap_["getBadges"] = getBadges_Process;
        processMap_["getSkins"] = getSkins_Process;
        processMap_["getSinglesContent"] = getSinglesContent_Process;
        processMap_["loadAvailableSeries"] = loadAvailableSeries_Process;
        processMap_["loadAvailableComics"] = loadAvailableComics_Process;
        processMap_["getUserLibrary"] = getUserLibrary_Process;
        processMap_["getReadingProgress"] = getReadingProgress_Process;
        processMap_["updateReadingProgress"] = updateReadingProgress_Process;
        processMap_["loadSeriesDetails"] = loadSeriesDetails_Process;
        processMap_["loadSingleDetails"] = loadSingleDetails_Process;
        processMap_["listSingleReviews"] = listSingleReviews_Process;
        processMap_["listSeriesReviews"] = listSeriesReviews_Process;
        processMap_["getMySingleReview"] = getMySingleReview_Process;
        processMap_["getMySeriesReview"] = getMySeriesReview_Process;
        processMap_["leaveSingleReview"] = leaveSingleReview_Process;
        processMap_["leaveSeriesReview"] = leaveSeriesReview_Process;
        processMap_["likeSingleReview"] = likeSingleReview_Process;
        processMap_["unlikeSingleReview"] = unlikeSingleReview_Process;
        processMap_["likeSeriesReview"] = likeSeriesReview_Process;
        processMap_["unlikeSeriesReview"] = unlikeSeriesReview_Process;
        processMap_["getSingleReviews"] = getSingleReviews_Process;
        processMap_["getSeriesReviews"] = getSeriesReviews_Process;
        processMap_["getPageComments"] = getPageComments_Process;
        processMap_["getPageCommentsByIds"] = getPageCommentsByIds_Process;
        processMap_["leavePageComment"] = leavePageComment_Process;
        processMap_["markViewedPageComments"] = markViewedPageComments_Process;
        processMap_["getNewsComments"] = getNewsComments_Process;
        processMap_["listNews"] = listNews_Process;
        processMap_["likeNews"] = likeNews_Process;
        processMap_["unlikeNews"] = unlikeNews_Process;
        processMap_["getNews"] = getNews_Process;
        processMap_["listNewsComments"] = listNewsComments_Process;
        processMap_["leaveNewsComment"] = leaveNewsComment_Process;
        processMap_["likeNewsComment"] = likeNewsComment_Process;
        processMap_["unlikeNewsComment"] = unlikeNewsComment_Process;
        processMap_["getShopLayout"] = getShopLayout_Process;
        processMap_["getComicsSingleFriendRecommendations"] = getComicsSingleFriendRecommendations_Process;
        processMap_["getSpecialPromotions"] = getSpecialPromotions_Process;
        // Begin, cancel and commit of an in-app transaction each map to a separate handler. This
        // table imposes no order between them.
        processMap_["beginInAppTransaction"] = beginInAppTransaction_Process;
        processMap_["cancelInAppTransaction"] = cancelInAppTransaction_Process;
        processMap_["commitInAppTransaction"] = commitInAppTransaction_Process;
        processMap_["getUserFeed"] = getUserFeed_Process;
        processMap_["getLeaderboard"] = getLeaderboard_Process;
        processMap_["markHiddenObjectAsFound"] = markHiddenObjectAsFound_Process;
        processMap_["getAvailableAchievements"] = getAvailableAchievements_Process;
        processMap_["getNotViewedAchievements"] = getNotViewedAchievements_Process;
        processMap_["markAchievementAsViewed"] = markAchievementAsViewed_Process;
        processMap_["getAllFriends"] = getAllFriends_Process;
        processMap_["removeFriend"] = removeFriend_Process;
        processMap_["sendFriendshipRequest"] = sendFriendshipRequest_Process;
        processMap_["cancelFriendshipRequest"] = cancelFriendshipRequest_Process;
        processMap_["acceptFriendshipRequest"] = acceptFriendshipRequest_Process;
        processMap_["rejectFriendshipRequest"] = rejectFriendshipRequest_Process;
        processMap_["markFriendshipNotificationAsViewed"] = markFriendshipNotificationAsViewed_Process;
        processMap_["search"] = search_Process;
        processMap_["getSupportMessages"] = getSupportMessages_Process;
        processMap_["markViewedSupportMessages"] = markViewedSupportMessages_Process;
        processMap_["sendSupportMessage"] = sendSupportMessage_Process;
        processMap_["getBundles"] = getBundles_Process;
        processMap_["getAvailableSubscriptions"] = getAvailableSubscriptions_Process;
        processMap_["purchaseSingle"] = purchaseSingle_Process;
        processMap_["purchaseSubscription"] = purchaseSubscription_Process;
        processMap_["purchaseBundle"] = purchaseBundle_Process;
        // The payment-transaction calls are registered here too, including
        // commitPaymentTransaction, whose client side is above.
        processMap_["cancelPaymentTransaction"] = cancelPaymentTransaction_Process;
        processMap_["commitPaymentTransaction"] = commitPaymentTransaction_Process;
        // Server handlers for the two game-account calls that the Client half sends above.
        processMap_["connectGameAccount"] = connectGameAccount_Process;
        processMap_["getGamePlayerInfo"] = getGamePlayerInfo_Process;
      }

      /// <summary>
      /// The service implementation used by all handlers. It is assigned once, in the constructor.
      /// </summary>
      private Iface iface_;
      /// <summary>
      /// Maps a method name to its handler. It is protected, so a derived processor can add or
      /// replace entries before messages are processed.
      /// </summary>
      protected Dictionary<string, ProcessFunction> processMap_ = new Dictionary<string, ProcessFunction>();

      /// <summary>
      /// Handles one incoming message per call. It returns false only when an IOException escapes,
      /// which a server loop can take as the connection ending; any other exception propagates to
      /// the caller.
      /// </summary>
      public bool Process(TProtocol iprot, TProtocol oprot)
      {
        try
        {
          // The header gives the method name used for lookup and the SeqID that every reply must
          // echo.
          TMessage msg = iprot.ReadMessageBegin();
          ProcessFunction fn;
          // TryGetValue leaves fn null for an unknown name, and the check below handles that case.
          processMap_.TryGetValue(msg.Name, out fn);
          if (fn == null) {
            // The unread args struct is skipped and the message ended, so the input stream stays
            // aligned for the next message on the connection.
            TProtocolUtil.Skip(iprot, TType.Struct);
            iprot.ReadMessageEnd();
            // For example, a call named foo gets back an Exception message named foo, carrying the
            // caller's SeqID and the text Invalid method name: 'foo'.
            TApplicationException x = new TApplicationException(TApplicationException.ExceptionType.UnknownMethod, "Invalid method name: '" + msg.Name + "'");
            oprot.WriteMessageBegin(new TMessage(msg.Name, TMessageType.Exception, msg.SeqID));
            x.Write(oprot);
            oprot.WriteMessageEnd();
            oprot.Transport.Flush();
            // Returns true because the bad message was fully consumed and answered, so the
            // connection can keep serving calls.
            return true;
          }
          // The handler reads its own args and the message end, and writes the complete reply
          // itself.
          fn(msg.SeqID, iprot, oprot);
        }
        catch (IOException)
        {
          // An IOException while reading or writing tells the caller to stop using this
          // connection.
          return false;
        }
        return true;
      }

      /// <summary>
      /// Every handler below follows the same pattern: read the args, end the input message, call
      /// iface_, then write a Reply. An APIException is stored in result.Ex and sent as a normal
      /// reply; any other exception escapes before a reply is written.
      /// </summary>
      public void sayHello_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        sayHello_args args = new sayHello_args();
        args.Read(iprot);
        // The request is fully consumed before iface_ runs, so the input stays aligned even if the
        // call throws.
        iprot.ReadMessageEnd();
        sayHello_result result = new sayHello_result();
        try {
          // Success is assigned only if sayHello returns normally. On APIException the result
          // carries only Ex, which the client's recv side rethrows.
          result.Success = iface_.sayHello(args.Request);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        // Reusing the incoming seqid lets the client match this reply to its call.
        oprot.WriteMessageBegin(new TMessage("sayHello", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        // Flushing sends the reply at once; without it, a client blocked in its recv call could
        // keep waiting.
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Passes the session and the registration request to registerMe. Unlike most account calls
      /// below, no user id is read.
      /// </summary>
      public void registerMe_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        registerMe_args args = new registerMe_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        registerMe_result result = new registerMe_result();
        try {
          // A returned value and a caught APIException both end in a Reply message, never an
          // Exception message.
          result.Success = iface_.registerMe(args.SessionId, args.Request);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new TMessage("registerMe", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same shape as registerMe: the session and request go to registerAnonymous.
      /// </summary>
      public void registerAnonymous_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        registerAnonymous_args args = new registerAnonymous_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        registerAnonymous_result result = new registerAnonymous_result();
        try {
          // Whatever iface_ returns, including null, is assigned to Success and written by
          // result.Write.
          result.Success = iface_.registerAnonymous(args.SessionId, args.Request);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new TMessage("registerAnonymous", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Reads a session id and a user id; the profile that iface_ builds for them becomes Success.
      /// </summary>
      public void getMyProfile_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        getMyProfile_args args = new getMyProfile_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getMyProfile_result result = new getMyProfile_result();
        try {
          result.Success = iface_.getMyProfile(args.SessionId, args.UserId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new TMessage("getMyProfile", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Passes the session, the user id and the password-change request to changePassword.
      /// </summary>
      public void changePassword_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        changePassword_args args = new changePassword_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        changePassword_result result = new changePassword_result();
        try {
          result.Success = iface_.changePassword(args.SessionId, args.UserId, args.Request);
        } catch (APIException ex) {
          // A rejected change reaches the client as the reply's Ex rather than as a transport
          // error.
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new TMessage("changePassword", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same argument shape as changePassword, with the email-change request.
      /// </summary>
      public void changeEmail_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        changeEmail_args args = new changeEmail_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        changeEmail_result result = new changeEmail_result();
        try {
          result.Success = iface_.changeEmail(args.SessionId, args.UserId, args.Request);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new TMessage("changeEmail", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Takes only a session and an email string, with no user id.
      /// </summary>
      public void requestPasswordRecovery_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        requestPasswordRecovery_args args = new requestPasswordRecovery_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        requestPasswordRecovery_result result = new requestPasswordRecovery_result();
        try {
          result.Success = iface_.requestPasswordRecovery(args.SessionId, args.Email);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new TMessage("requestPasswordRecovery", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Passes the session and the recovery-code request to validateRecoveryCode.
      /// </summary>
      public void validateRecoveryCode_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        validateRecoveryCode_args args = new validateRecoveryCode_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        validateRecoveryCode_result result = new validateRecoveryCode_result();
        try {
          result.Success = iface_.validateRecoveryCode(args.SessionId, args.Request);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new TMessage("validateRecoveryCode", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Passes the session and the reset request to resetLostPassword, again without a user id.
      /// </summary>
      public void resetLostPassword_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        resetLostPassword_args args = new resetLostPassword_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        resetLostPassword_result result = new resetLostPassword_result();
        try {
          result.Success = iface_.resetLostPassword(args.SessionId, args.Request);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new TMessage("resetLostPassword", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Passes the session, the user id and the social-profile request to attachSocialProfile.
      /// </summary>
      public void attachSocialProfile_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        attachSocialProfile_args args = new attachSocialProfile_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        attachSocialProfile_result result = new attachSocialProfile_result();
        try {
          result.Success = iface_.attachSocialProfile(args.SessionId, args.UserId, args.Request);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new TMessage("attachSocialProfile", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Passes a Network value in place of a request struct, along with the session and user id.
      /// </summary>
      public void detachSocialProfile_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        detachSocialProfile_args args = new detachSocialProfile_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        detachSocialProfile_result result = new detachSocialProfile_result();
        try {
          result.Success = iface_.detachSocialProfile(args.SessionId, args.UserId, args.Network);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new TMessage("detachSocialProfile", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Passes the session, the user id and the email request to attachEmail.
      /// </summary>
      public void attachEmail_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        attachEmail_args args = new attachEmail_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        attachEmail_result result = new attachEmail_result();
        try {
          result.Success = iface_.attachEmail(args.SessionId, args.UserId, args.Request);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new TMessage("attachEmail", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Passes the session, the user id and the profile request to updateProfile.
      /// </summary>
      public void updateProfile_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        updateProfile_args args = new updateProfile_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        updateProfile_result result = new updateProfile_result();
        try {
          result.Success = iface_.updateProfile(args.SessionId, args.UserId, args.Request);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new TMessage("updateProfile", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Passes the session, the user id and the avatar request to updateAvatar.
      /// </summary>
      public void updateAvatar_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        updateAvatar_args args = new updateAvatar_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        updateAvatar_result result = new updateAvatar_result();
        try {
          result.Success = iface_.updateAvatar(args.SessionId, args.UserId, args.Request);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new TMessage("updateAvatar", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Reads only a session and a user id and returns the newsletter settings that iface_
      /// supplies.
      /// </summary>
      public void getNewsletterSettings_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        getNewsletterSettings_args args = new getNewsletterSettings_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getNewsletterSettings_result result = new getNewsletterSettings_result();
        try {
          result.Success = iface_.getNewsletterSettings(args.SessionId, args.UserId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new TMessage("getNewsletterSettings", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Writes the Settings struct read from the args through iface_ and returns its result.
      /// </summary>
      public void updateNewsletterSettings_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        updateNewsletterSettings_args args = new updateNewsletterSettings_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        updateNewsletterSettings_result result = new updateNewsletterSettings_result();
        try {
          result.Success = iface_.updateNewsletterSettings(args.SessionId, args.UserId, args.Settings);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new TMessage("updateNewsletterSettings", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Reads a session and a user id for the notification settings lookup.
      /// </summary>
      public void getNotificationSettings_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        getNotificationSettings_args args = new getNotificationSettings_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getNotificationSettings_result result = new getNotificationSettings_result();
        try {
          result.Success = iface_.getNotificationSettings(args.SessionId, args.UserId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new TMessage("getNotificationSettings", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Like updateNewsletterSettings, but passes the notification Settings struct.
      /// </summary>
      public void updateNotificationSettings_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        updateNotificationSettings_args args = new updateNotificationSettings_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        updateNotificationSettings_result result = new updateNotificationSettings_result();
        try {
          result.Success = iface_.updateNotificationSettings(args.SessionId, args.UserId, args.Settings);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new TMessage("updateNotificationSettings", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// The only handler in this file with no return value. result.Success is never set, so the
      /// reply carries either no fields or Ex.
      /// </summary>
      public void updatePushSubscription_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        updatePushSubscription_args args = new updatePushSubscription_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        updatePushSubscription_result result = new updatePushSubscription_result();
        try {
          // The call is made only for its effect. A normal return leaves the result empty, which
          // the client side must treat as success.
          iface_.updatePushSubscription(args.SessionId, args.Request);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new TMessage("updatePushSubscription", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Needs only the session id, and the list that iface_ returns becomes Success.
      /// </summary>
      public void listLanguages_Process(int seqid, TProtocol iprot, TProtocol oprot)
      {
        listLanguages_args args = new listLanguages_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        listLanguages_result result = new listLanguages_result();
        try {
          result.Success = iface_.listLanguages(args.SessionId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        // Like every handler here, it ends by writing and flushing one Reply message tagged with
        // the caller's seqid.
        oprot.WriteMessageBegin(new TMessage("listLanguages", TMessageType.Reply, seqid)); 
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

    }
  }
}
