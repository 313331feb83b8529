/*
 * Server-side handlers for the API service. Each one decodes the call's argument struct from the
 * input protocol, invokes the matching method on the handler held in iface_, and encodes a Reply
 * message on the output protocol. They all take the same steps: read the arguments, close the
 * incoming message, build a result, call the handler, write the reply tagged with the request's
 * sequence id, then flush the transport. Where the call is wrapped in try, an APIException is
 * stored in the result's Ex slot, so the client receives it as a declared error. Handlers with no
 * return value only ever fill Ex.
 */
namespace EvdaLor.API
{
  public partial class ServerApi {
    public partial class Processor : Thrift.TProcessor {
      /// <summary>
      /// Signature shared by every _Process method, so each can be stored and invoked through this
      /// one delegate type. seqid is the caller's sequence number, which is echoed back in the
      /// reply.
      /// </summary>
      protected delegate void ProcessFunction(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot);

      /// <summary>
      /// Passes the session and user ids to the handler and stores its return value in Success.
      /// Only APIException is caught; any other exception leaves this method before
      /// WriteMessageBegin, so no reply is written for it.
      /// </summary>
      public void getComicsSingleFriendRecommendations_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getComicsSingleFriendRecommendations_args args = new getComicsSingleFriendRecommendations_args();
        // The argument struct and the message end must both be consumed before replying. Otherwise
        // the next message read from the stream would start partway through this request.
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getComicsSingleFriendRecommendations_result result = new getComicsSingleFriendRecommendations_result();
        try {
          result.Success = iface_.getComicsSingleFriendRecommendations(args.SessionId, args.UserId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        // Echoing seqid lets the client match this reply to its call: a request sent with seqid 7
        // is answered with seqid 7.
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getComicsSingleFriendRecommendations", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        // Buffered and framed transports hold bytes until they are flushed, so without this the
        // client may never see the reply.
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Takes only the session id; no user id is read or passed on.
      /// </summary>
      public void getSpecialPromotions_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getSpecialPromotions_args args = new getSpecialPromotions_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getSpecialPromotions_result result = new getSpecialPromotions_result();
        try {
          result.Success = iface_.getSpecialPromotions(args.SessionId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getSpecialPromotions", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Forwards session, user and price category ids, and whatever the handler returns becomes
      /// Success.
      /// </summary>
      public void beginInAppTransaction_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        beginInAppTransaction_args args = new beginInAppTransaction_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        beginInAppTransaction_result result = new beginInAppTransaction_result();
        try {
          result.Success = iface_.beginInAppTransaction(args.SessionId, args.UserId, args.PriceCategoryId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("beginInAppTransaction", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// The handler returns nothing, so the result can only carry Ex. A reply is still written
      /// after a successful call, and that reply is how the client learns the call finished.
      /// </summary>
      public void cancelInAppTransaction_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        cancelInAppTransaction_args args = new cancelInAppTransaction_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        cancelInAppTransaction_result result = new cancelInAppTransaction_result();
        try {
          iface_.cancelInAppTransaction(args.SessionId, args.UserId, args.TransactionId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("cancelInAppTransaction", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Forwards the transaction id and receipt together with the session and user ids. The
      /// handler's return value is stored in Success.
      /// </summary>
      public void commitInAppTransaction_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        commitInAppTransaction_args args = new commitInAppTransaction_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        commitInAppTransaction_result result = new commitInAppTransaction_result();
        try {
          result.Success = iface_.commitInAppTransaction(args.SessionId, args.UserId, args.TransactionId, args.Receipt);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("commitInAppTransaction", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Count is passed through unchanged; no range check on it is made here.
      /// </summary>
      public void getUserFeed_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getUserFeed_args args = new getUserFeed_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getUserFeed_result result = new getUserFeed_result();
        try {
          result.Success = iface_.getUserFeed(args.SessionId, args.UserId, args.Count);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getUserFeed", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Session and user ids in, the handler's return value out as Success; APIException goes to
      /// Ex as in the other handlers.
      /// </summary>
      public void getLeaderboard_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getLeaderboard_args args = new getLeaderboard_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getLeaderboard_result result = new getLeaderboard_result();
        try {
          result.Success = iface_.getLeaderboard(args.SessionId, args.UserId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getLeaderboard", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Void handler call. On success the reply carries an empty result; on APIException it
      /// carries Ex.
      /// </summary>
      public void markHiddenObjectAsFound_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        markHiddenObjectAsFound_args args = new markHiddenObjectAsFound_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        markHiddenObjectAsFound_result result = new markHiddenObjectAsFound_result();
        try {
          iface_.markHiddenObjectAsFound(args.SessionId, args.UserId, args.HiddenObjectId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("markHiddenObjectAsFound", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Same shape as getNotViewedAchievements below: session and user ids in, the handler's value
      /// out as Success.
      /// </summary>
      public void getAvailableAchievements_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getAvailableAchievements_args args = new getAvailableAchievements_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getAvailableAchievements_result result = new getAvailableAchievements_result();
        try {
          result.Success = iface_.getAvailableAchievements(args.SessionId, args.UserId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getAvailableAchievements", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// The reply name string must stay in step with this method when the pattern is copied, since
      /// it is written verbatim into the message header.
      /// </summary>
      public void getNotViewedAchievements_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getNotViewedAchievements_args args = new getNotViewedAchievements_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getNotViewedAchievements_result result = new getNotViewedAchievements_result();
        try {
          result.Success = iface_.getNotViewedAchievements(args.SessionId, args.UserId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getNotViewedAchievements", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Void call taking the achievement id. Only Ex can be set on the result.
      /// </summary>
      public void markAchievementAsViewed_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        markAchievementAsViewed_args args = new markAchievementAsViewed_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        markAchievementAsViewed_result result = new markAchievementAsViewed_result();
        try {
          iface_.markAchievementAsViewed(args.SessionId, args.UserId, args.AchievementId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("markAchievementAsViewed", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Returns the handler's value in Success. A null return is simply stored; whether it is
      /// written depends on the result type's Write.
      /// </summary>
      public void getAllFriends_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getAllFriends_args args = new getAllFriends_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getAllFriends_result result = new getAllFriends_result();
        try {
          result.Success = iface_.getAllFriends(args.SessionId, args.UserId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getAllFriends", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Void call taking the friend id, so the reply carries either nothing or Ex.
      /// </summary>
      public void removeFriend_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        removeFriend_args args = new removeFriend_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        removeFriend_result result = new removeFriend_result();
        try {
          iface_.removeFriend(args.SessionId, args.UserId, args.FriendId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("removeFriend", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Unlike the cancel, accept and reject calls that follow, this one returns a value, which is
      /// stored in Success.
      /// </summary>
      public void sendFriendshipRequest_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        sendFriendshipRequest_args args = new sendFriendshipRequest_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        sendFriendshipRequest_result result = new sendFriendshipRequest_result();
        try {
          result.Success = iface_.sendFriendshipRequest(args.SessionId, args.UserId, args.FriendId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("sendFriendshipRequest", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// The cancel, accept and reject handlers share one argument shape (session, user, request
      /// id) and differ only in the handler method and the reply name.
      /// </summary>
      public void cancelFriendshipRequest_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        cancelFriendshipRequest_args args = new cancelFriendshipRequest_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        cancelFriendshipRequest_result result = new cancelFriendshipRequest_result();
        try {
          iface_.cancelFriendshipRequest(args.SessionId, args.UserId, args.RequestId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("cancelFriendshipRequest", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Void call; a successful accept produces an empty reply.
      /// </summary>
      public void acceptFriendshipRequest_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        acceptFriendshipRequest_args args = new acceptFriendshipRequest_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        acceptFriendshipRequest_result result = new acceptFriendshipRequest_result();
        try {
          iface_.acceptFriendshipRequest(args.SessionId, args.UserId, args.RequestId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("acceptFriendshipRequest", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Void call; the result only ever carries Ex.
      /// </summary>
      public void rejectFriendshipRequest_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        rejectFriendshipRequest_args args = new rejectFriendshipRequest_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        rejectFriendshipRequest_result result = new rejectFriendshipRequest_result();
        try {
          iface_.rejectFriendshipRequest(args.SessionId, args.UserId, args.RequestId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("rejectFriendshipRequest", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// NotificationIds is handed to the handler as decoded, with no filtering or deduplication
      /// here.
      /// </summary>
      public void markFriendshipNotificationAsViewed_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        markFriendshipNotificationAsViewed_args args = new markFriendshipNotificationAsViewed_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        markFriendshipNotificationAsViewed_result result = new markFriendshipNotificationAsViewed_result();
        try {
          iface_.markFriendshipNotificationAsViewed(args.SessionId, args.UserId, args.NotificationIds);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("markFriendshipNotificationAsViewed", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Takes no user id. Pattern and Categories are passed straight through from the decoded
      /// arguments.
      /// </summary>
      public void search_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        search_args args = new search_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        search_result result = new search_result();
        try {
          result.Success = iface_.search(args.SessionId, args.Pattern, args.Categories);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("search", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Session and user ids in; the handler's value is returned as Success.
      /// </summary>
      public void getSupportMessages_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getSupportMessages_args args = new getSupportMessages_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getSupportMessages_result result = new getSupportMessages_result();
        try {
          result.Success = iface_.getSupportMessages(args.SessionId, args.UserId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getSupportMessages", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Void call taking the Ids collection as decoded.
      /// </summary>
      public void markViewedSupportMessages_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        markViewedSupportMessages_args args = new markViewedSupportMessages_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        markViewedSupportMessages_result result = new markViewedSupportMessages_result();
        try {
          iface_.markViewedSupportMessages(args.SessionId, args.UserId, args.Ids);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("markViewedSupportMessages", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Forwards the Request value and returns the handler's result in Success.
      /// </summary>
      public void sendSupportMessage_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        sendSupportMessage_args args = new sendSupportMessage_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        sendSupportMessage_result result = new sendSupportMessage_result();
        try {
          result.Success = iface_.sendSupportMessage(args.SessionId, args.UserId, args.Request);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("sendSupportMessage", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Session-only call; the handler's value becomes Success.
      /// </summary>
      public void getBundles_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getBundles_args args = new getBundles_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getBundles_result result = new getBundles_result();
        try {
          result.Success = iface_.getBundles(args.SessionId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getBundles", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Session-only call like getBundles above, differing only in the handler method and the
      /// reply name.
      /// </summary>
      public void getAvailableSubscriptions_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getAvailableSubscriptions_args args = new getAvailableSubscriptions_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getAvailableSubscriptions_result result = new getAvailableSubscriptions_result();
        try {
          result.Success = iface_.getAvailableSubscriptions(args.SessionId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getAvailableSubscriptions", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Forwards five arguments in order: session, user, localized single, localized series and
      /// price category ids. Swapping any two would still compile wherever their types match, so
      /// the order matters.
      /// </summary>
      public void purchaseSingle_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        purchaseSingle_args args = new purchaseSingle_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        purchaseSingle_result result = new purchaseSingle_result();
        try {
          result.Success = iface_.purchaseSingle(args.SessionId, args.UserId, args.LocalizedSingleId, args.LocalizedSeriesId, args.PriceCategoryId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("purchaseSingle", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Forwards the Identity argument alongside the session, user and price category ids.
      /// </summary>
      public void purchaseSubscription_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        purchaseSubscription_args args = new purchaseSubscription_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        purchaseSubscription_result result = new purchaseSubscription_result();
        try {
          result.Success = iface_.purchaseSubscription(args.SessionId, args.UserId, args.Identity, args.PriceCategoryId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("purchaseSubscription", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Forwards the bundle and price category ids along with the session and user ids.
      /// </summary>
      public void purchaseBundle_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        purchaseBundle_args args = new purchaseBundle_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        purchaseBundle_result result = new purchaseBundle_result();
        try {
          result.Success = iface_.purchaseBundle(args.SessionId, args.UserId, args.BundleId, args.PriceCategoryId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("purchaseBundle", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Takes no user id, only the session and transaction ids. This is a void call, so only Ex
      /// can be set.
      /// </summary>
      public void cancelPaymentTransaction_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        cancelPaymentTransaction_args args = new cancelPaymentTransaction_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        cancelPaymentTransaction_result result = new cancelPaymentTransaction_result();
        try {
          iface_.cancelPaymentTransaction(args.SessionId, args.TransactionId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("cancelPaymentTransaction", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Takes the session id, transaction id and receipt, with no user id, and stores the
      /// handler's return value in Success.
      /// </summary>
      public void commitPaymentTransaction_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        commitPaymentTransaction_args args = new commitPaymentTransaction_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        commitPaymentTransaction_result result = new commitPaymentTransaction_result();
        result.Success = iface_.commitPaymentTransaction(args.SessionId, args.TransactionId, args.Receipt);
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("commitPaymentTransaction", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Passes Code along with the session and user ids; the handler's value is returned as
      /// Success.
      /// </summary>
      public void connectGameAccount_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        connectGameAccount_args args = new connectGameAccount_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        connectGameAccount_result result = new connectGameAccount_result();
        try {
          result.Success = iface_.connectGameAccount(args.SessionId, args.UserId, args.Code);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("connectGameAccount", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Session and user ids in, the handler's value out as Success, with the reply flushed as in
      /// every other handler.
      /// </summary>
      public void getGamePlayerInfo_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getGamePlayerInfo_args args = new getGamePlayerInfo_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getGamePlayerInfo_result result = new getGamePlayerInfo_result();
        try {
          result.Success = iface_.getGamePlayerInfo(args.SessionId, args.UserId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getGamePlayerInfo", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }
    }
  }
}
