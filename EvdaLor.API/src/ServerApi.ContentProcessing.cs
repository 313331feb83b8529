/*
 * Server-side request handlers of the Thrift processor, one per remote operation, covering price
 * categories, badges, skins, series and singles, reading progress, reviews, page comments, news
 * and the shop layout. Each handler runs the same sequence: read the call's argument struct from
 * iprot, close the incoming message, call the matching method on the iface_ handler, then write a
 * Reply message holding the result struct to oprot. Most handlers catch APIException and store it
 * in the result's Ex field, so the error goes back inside a normal reply; getBadges and getSkins
 * have no catch. Every reply echoes the request's seqid, and each handler flushes the output
 * transport before returning.
 */
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;


namespace EvdaLor.API
{
  public partial class ServerApi {
    public partial class Processor : Thrift.TProcessor {
      /// <summary>
      /// Handles listPriceCategories and shows the pattern the other handlers repeat. The message
      /// header is not read here, since seqid arrives as a parameter. Only SessionId is forwarded,
      /// and the handler's return value becomes result.Success. An exception other than
      /// APIException leaves this method before WriteMessageBegin, so no reply is written for that
      /// call.
      /// </summary>
      public void listPriceCategories_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        listPriceCategories_args args = new listPriceCategories_args();
        // Read fills args from the struct that follows the header. It has to run before
        // ReadMessageEnd so the input stream is positioned at the message end when that call is
        // made.
        args.Read(iprot);
        // Closing the incoming message before any work is done leaves the input protocol in place
        // for the next request on the same connection.
        iprot.ReadMessageEnd();
        // A new result struct is created for each call. Neither Success nor Ex is set until the
        // handler returns or throws.
        listPriceCategories_result result = new listPriceCategories_result();
        try {
          // If the handler throws, this assignment never runs, so this code never fills both
          // Success and Ex.
          result.Success = iface_.listPriceCategories(args.SessionId);
        } catch (APIException ex) {
          // Catching here turns the declared API error into reply data. Execution then continues
          // to the same write steps as on success, so the client still gets a Reply rather than a
          // dropped call.
          result.Ex = ex;
        }
        // The operation name and the echoed seqid let the client match this Reply to its pending
        // call. The name is a literal string, so renaming the operation means changing this string
        // as well.
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("listPriceCategories", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        // Flushing pushes out any reply bytes the transport has buffered. Without it, a buffered
        // reply could sit unsent while the client waits.
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles changeCurrentBadge. The handler returns nothing, so the result can hold only Ex. A
      /// reply with no error still tells the caller the call has finished.
      /// </summary>
      public void changeCurrentBadge_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        changeCurrentBadge_args args = new changeCurrentBadge_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        changeCurrentBadge_result result = new changeCurrentBadge_result();
        try {
          // The arguments are positional: SessionId, UserId, BadgeId must stay in the order the
          // handler's parameters expect.
          iface_.changeCurrentBadge(args.SessionId, args.UserId, args.BadgeId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("changeCurrentBadge", Thrift.Protocol.TMessageType.Reply, seqid));
        // For a void operation this writes a result that is either empty or carries the caught
        // APIException.
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles changeCurrentSkin with the same flow as changeCurrentBadge, using SkinId in place
      /// of BadgeId. The reply carries no value, only a possible APIException.
      /// </summary>
      public void changeCurrentSkin_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        changeCurrentSkin_args args = new changeCurrentSkin_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        changeCurrentSkin_result result = new changeCurrentSkin_result();
        try {
          iface_.changeCurrentSkin(args.SessionId, args.UserId, args.SkinId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("changeCurrentSkin", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles getBadges without the try/catch the other handlers use. Any exception from the
      /// handler, including APIException, leaves this method before WriteMessageBegin, so no reply
      /// is written and the exception reaches whoever called this processor method.
      /// </summary>
      public void getBadges_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getBadges_args args = new getBadges_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getBadges_result result = new getBadges_result();
        // The handler's value is stored directly. No path in this method sets result.Ex.
        result.Success = iface_.getBadges(args.SessionId);
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getBadges", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles getSkins with the same shape as getBadges: a session id goes in and the handler's
      /// value comes out. With no catch block, a thrown exception stops any reply from being
      /// written here.
      /// </summary>
      public void getSkins_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getSkins_args args = new getSkins_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getSkins_result result = new getSkins_result();
        // As in getBadges, Success is assigned straight from the handler call with nothing
        // guarding it.
        result.Success = iface_.getSkins(args.SessionId);
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getSkins", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles getSinglesContent for one user and a set of localized singles. The
      /// LocalizedSingleIds collection is passed through unchanged. This method does not check it
      /// for null, emptiness or duplicates, so those cases reach the handler as they arrived.
      /// </summary>
      public void getSinglesContent_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getSinglesContent_args args = new getSinglesContent_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getSinglesContent_result result = new getSinglesContent_result();
        try {
          result.Success = iface_.getSinglesContent(args.SessionId, args.UserId, args.LocalizedSingleIds);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getSinglesContent", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles loadAvailableSeries. The session id is the only input, so the result depends only
      /// on the handler and that session.
      /// </summary>
      public void loadAvailableSeries_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        loadAvailableSeries_args args = new loadAvailableSeries_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        loadAvailableSeries_result result = new loadAvailableSeries_result();
        try {
          result.Success = iface_.loadAvailableSeries(args.SessionId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("loadAvailableSeries", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles loadAvailableComics for one LocalizedSeriesId. loadSeriesDetails, by contrast,
      /// takes a collection of series ids.
      /// </summary>
      public void loadAvailableComics_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        loadAvailableComics_args args = new loadAvailableComics_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        loadAvailableComics_result result = new loadAvailableComics_result();
        try {
          result.Success = iface_.loadAvailableComics(args.SessionId, args.LocalizedSeriesId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("loadAvailableComics", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles getUserLibrary, forwarding both SessionId and UserId. This layer does not compare
      /// them; any relation between session and user is left to the handler.
      /// </summary>
      public void getUserLibrary_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getUserLibrary_args args = new getUserLibrary_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getUserLibrary_result result = new getUserLibrary_result();
        try {
          result.Success = iface_.getUserLibrary(args.SessionId, args.UserId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getUserLibrary", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles getReadingProgress for one user and one localized single. The handler's value goes
      /// to Success unchanged.
      /// </summary>
      public void getReadingProgress_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getReadingProgress_args args = new getReadingProgress_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getReadingProgress_result result = new getReadingProgress_result();
        try {
          result.Success = iface_.getReadingProgress(args.SessionId, args.UserId, args.LocalizedSingleId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getReadingProgress", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles updateReadingProgress, which sends six values to the handler: session, user,
      /// single, page number, frame number and reading mode. Page and frame values are forwarded as
      /// read, with no range check here, so whatever arrives reaches the handler unchanged.
      /// </summary>
      public void updateReadingProgress_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        updateReadingProgress_args args = new updateReadingProgress_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        updateReadingProgress_result result = new updateReadingProgress_result();
        try {
          // Unlike the void badge and skin changes, this update returns a value, which becomes
          // result.Success and is sent back to the client.
          result.Success = iface_.updateReadingProgress(args.SessionId, args.UserId, args.LocalizedSingleId, args.CurrentPageNumber, args.CurrentFrameNumber, args.ReadingMode);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("updateReadingProgress", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles loadSeriesDetails, a batch lookup over the LocalizedSeriesIds collection. The
      /// collection is forwarded without filtering or de-duplication.
      /// </summary>
      public void loadSeriesDetails_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        loadSeriesDetails_args args = new loadSeriesDetails_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        loadSeriesDetails_result result = new loadSeriesDetails_result();
        try {
          result.Success = iface_.loadSeriesDetails(args.SessionId, args.LocalizedSeriesIds);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("loadSeriesDetails", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles loadSingleDetails, the batch counterpart for singles. The LocalizedSingleIds
      /// collection goes to the handler as read.
      /// </summary>
      public void loadSingleDetails_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        loadSingleDetails_args args = new loadSingleDetails_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        loadSingleDetails_result result = new loadSingleDetails_result();
        try {
          result.Success = iface_.loadSingleDetails(args.SessionId, args.LocalizedSingleIds);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("loadSingleDetails", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles listSingleReviews for one localized single. Offset, Limit and SortingType are
      /// forwarded verbatim with no bounds applied. If the handler treats them as an item offset
      /// and page size, Offset 20 with Limit 10 asks for items 21 to 30.
      /// </summary>
      public void listSingleReviews_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        listSingleReviews_args args = new listSingleReviews_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        listSingleReviews_result result = new listSingleReviews_result();
        try {
          result.Success = iface_.listSingleReviews(args.SessionId, args.LocalizedSingleId, args.Offset, args.Limit, args.SortingType);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("listSingleReviews", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles listSeriesReviews, the series counterpart of listSingleReviews. It forwards the
      /// same three paging controls unchanged, keyed by LocalizedSeriesId.
      /// </summary>
      public void listSeriesReviews_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        listSeriesReviews_args args = new listSeriesReviews_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        listSeriesReviews_result result = new listSeriesReviews_result();
        try {
          result.Success = iface_.listSeriesReviews(args.SessionId, args.LocalizedSeriesId, args.Offset, args.Limit, args.SortingType);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("listSeriesReviews", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles getMySingleReview. UserId narrows the lookup to one user's review of one localized
      /// single, unlike listSingleReviews, which takes no user.
      /// </summary>
      public void getMySingleReview_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getMySingleReview_args args = new getMySingleReview_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getMySingleReview_result result = new getMySingleReview_result();
        try {
          result.Success = iface_.getMySingleReview(args.SessionId, args.UserId, args.LocalizedSingleId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getMySingleReview", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles getMySeriesReview: one user's review of one localized series, with the handler's
      /// value returned as Success.
      /// </summary>
      public void getMySeriesReview_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getMySeriesReview_args args = new getMySeriesReview_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getMySeriesReview_result result = new getMySeriesReview_result();
        try {
          result.Success = iface_.getMySeriesReview(args.SessionId, args.UserId, args.LocalizedSeriesId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getMySeriesReview", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles leaveSingleReview. The review content arrives as one Request struct read with the
      /// other args, and this method passes it on without inspecting it.
      /// </summary>
      public void leaveSingleReview_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        leaveSingleReview_args args = new leaveSingleReview_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        leaveSingleReview_result result = new leaveSingleReview_result();
        try {
          result.Success = iface_.leaveSingleReview(args.SessionId, args.UserId, args.Request);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("leaveSingleReview", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles leaveSeriesReview with the same flow as leaveSingleReview. The Request struct goes
      /// to the series variant of the handler.
      /// </summary>
      public void leaveSeriesReview_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        leaveSeriesReview_args args = new leaveSeriesReview_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        leaveSeriesReview_result result = new leaveSeriesReview_result();
        try {
          result.Success = iface_.leaveSeriesReview(args.SessionId, args.UserId, args.Request);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("leaveSeriesReview", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles likeSingleReview. Like and unlike are separate operations, and this method
      /// forwards every call, so any handling of a repeated like is up to the handler.
      /// </summary>
      public void likeSingleReview_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        likeSingleReview_args args = new likeSingleReview_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        likeSingleReview_result result = new likeSingleReview_result();
        try {
          result.Success = iface_.likeSingleReview(args.SessionId, args.UserId, args.ReviewId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("likeSingleReview", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles unlikeSingleReview, the reverse of likeSingleReview, keyed by the same ReviewId
      /// and UserId pair.
      /// </summary>
      public void unlikeSingleReview_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        unlikeSingleReview_args args = new unlikeSingleReview_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        unlikeSingleReview_result result = new unlikeSingleReview_result();
        try {
          result.Success = iface_.unlikeSingleReview(args.SessionId, args.UserId, args.ReviewId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("unlikeSingleReview", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles likeSeriesReview, which mirrors likeSingleReview for series reviews.
      /// </summary>
      public void likeSeriesReview_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        likeSeriesReview_args args = new likeSeriesReview_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        likeSeriesReview_result result = new likeSeriesReview_result();
        try {
          result.Success = iface_.likeSeriesReview(args.SessionId, args.UserId, args.ReviewId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("likeSeriesReview", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles unlikeSeriesReview, which mirrors unlikeSingleReview for series reviews.
      /// </summary>
      public void unlikeSeriesReview_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        unlikeSeriesReview_args args = new unlikeSeriesReview_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        unlikeSeriesReview_result result = new unlikeSeriesReview_result();
        try {
          result.Success = iface_.unlikeSeriesReview(args.SessionId, args.UserId, args.ReviewId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("unlikeSeriesReview", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles getSingleReviews, which fetches reviews by their Ids. No UserId is sent, so only
      /// the session is available for any per-user decision.
      /// </summary>
      public void getSingleReviews_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getSingleReviews_args args = new getSingleReviews_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getSingleReviews_result result = new getSingleReviews_result();
        try {
          result.Success = iface_.getSingleReviews(args.SessionId, args.Ids);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getSingleReviews", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles getSeriesReviews, the series counterpart of getSingleReviews. The Ids are
      /// forwarded as read.
      /// </summary>
      public void getSeriesReviews_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getSeriesReviews_args args = new getSeriesReviews_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getSeriesReviews_result result = new getSeriesReviews_result();
        try {
          result.Success = iface_.getSeriesReviews(args.SessionId, args.Ids);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getSeriesReviews", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles getPageComments for several pages of one localized single. PageNumbers is a
      /// collection, so one call can cover several pages.
      /// </summary>
      public void getPageComments_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getPageComments_args args = new getPageComments_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getPageComments_result result = new getPageComments_result();
        try {
          result.Success = iface_.getPageComments(args.SessionId, args.UserId, args.LocalizedSingleId, args.PageNumbers);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getPageComments", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles getPageCommentsByIds. It fetches comments by their own Ids rather than by page,
      /// and forwards UserId alongside them.
      /// </summary>
      public void getPageCommentsByIds_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getPageCommentsByIds_args args = new getPageCommentsByIds_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getPageCommentsByIds_result result = new getPageCommentsByIds_result();
        try {
          result.Success = iface_.getPageCommentsByIds(args.SessionId, args.UserId, args.Ids);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getPageCommentsByIds", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles leavePageComment. The comment content travels in the Request struct, and the
      /// handler's value is returned as Success.
      /// </summary>
      public void leavePageComment_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        leavePageComment_args args = new leavePageComment_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        leavePageComment_result result = new leavePageComment_result();
        try {
          result.Success = iface_.leavePageComment(args.SessionId, args.UserId, args.Request);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("leavePageComment", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles markViewedPageComments. What is being marked is described by the Request struct,
      /// which this method forwards without inspecting.
      /// </summary>
      public void markViewedPageComments_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        markViewedPageComments_args args = new markViewedPageComments_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        markViewedPageComments_result result = new markViewedPageComments_result();
        try {
          result.Success = iface_.markViewedPageComments(args.SessionId, args.UserId, args.Request);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("markViewedPageComments", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles getNewsComments, which fetches news comments by Ids using only the session, with
      /// no UserId.
      /// </summary>
      public void getNewsComments_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getNewsComments_args args = new getNewsComments_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getNewsComments_result result = new getNewsComments_result();
        try {
          result.Success = iface_.getNewsComments(args.SessionId, args.Ids);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getNewsComments", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles listNews. It pages with Offset and Limit only; unlike the review and comment
      /// listings, no SortingType is sent.
      /// </summary>
      public void listNews_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        listNews_args args = new listNews_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        listNews_result result = new listNews_result();
        try {
          result.Success = iface_.listNews(args.SessionId, args.Offset, args.Limit);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("listNews", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles likeNews for one NewsId on behalf of UserId.
      /// </summary>
      public void likeNews_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        likeNews_args args = new likeNews_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        likeNews_result result = new likeNews_result();
        try {
          result.Success = iface_.likeNews(args.SessionId, args.UserId, args.NewsId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("likeNews", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles unlikeNews, the reverse of likeNews, with the same argument order.
      /// </summary>
      public void unlikeNews_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        unlikeNews_args args = new unlikeNews_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        unlikeNews_result result = new unlikeNews_result();
        try {
          result.Success = iface_.unlikeNews(args.SessionId, args.UserId, args.NewsId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("unlikeNews", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles getNews, a batch lookup of news items by Ids.
      /// </summary>
      public void getNews_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getNews_args args = new getNews_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getNews_result result = new getNews_result();
        try {
          result.Success = iface_.getNews(args.SessionId, args.Ids);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getNews", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles listNewsComments for one NewsId. Offset, Limit and SortingType are forwarded
      /// unchanged, as in the review listings.
      /// </summary>
      public void listNewsComments_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        listNewsComments_args args = new listNewsComments_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        listNewsComments_result result = new listNewsComments_result();
        try {
          result.Success = iface_.listNewsComments(args.SessionId, args.NewsId, args.Offset, args.Limit, args.SortingType);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("listNewsComments", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles leaveNewsComment. Unlike the page and review variants, the comment's Text and
      /// BadgeId are sent as separate arguments rather than inside a Request struct.
      /// </summary>
      public void leaveNewsComment_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        leaveNewsComment_args args = new leaveNewsComment_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        leaveNewsComment_result result = new leaveNewsComment_result();
        try {
          // The five arguments are positional, so their order here must match the handler's
          // parameter order.
          result.Success = iface_.leaveNewsComment(args.SessionId, args.UserId, args.NewsId, args.Text, args.BadgeId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("leaveNewsComment", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles likeNewsComment, keyed by NewsCommentId rather than NewsId.
      /// </summary>
      public void likeNewsComment_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        likeNewsComment_args args = new likeNewsComment_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        likeNewsComment_result result = new likeNewsComment_result();
        try {
          result.Success = iface_.likeNewsComment(args.SessionId, args.UserId, args.NewsCommentId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("likeNewsComment", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles unlikeNewsComment, the reverse of likeNewsComment, with the same arguments.
      /// </summary>
      public void unlikeNewsComment_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        unlikeNewsComment_args args = new unlikeNewsComment_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        unlikeNewsComment_result result = new unlikeNewsComment_result();
        try {
          result.Success = iface_.unlikeNewsComment(args.SessionId, args.UserId, args.NewsCommentId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("unlikeNewsComment", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        oprot.Transport.Flush();
      }

      /// <summary>
      /// Handles getShopLayout. The layout is requested for a given LanguageId together with the
      /// session.
      /// </summary>
      public void getShopLayout_Process(int seqid, Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        getShopLayout_args args = new getShopLayout_args();
        args.Read(iprot);
        iprot.ReadMessageEnd();
        getShopLayout_result result = new getShopLayout_result();
        try {
          result.Success = iface_.getShopLayout(args.SessionId, args.LanguageId);
        } catch (APIException ex) {
          result.Ex = ex;
        }
        oprot.WriteMessageBegin(new Thrift.Protocol.TMessage("getShopLayout", Thrift.Protocol.TMessageType.Reply, seqid));
        result.Write(oprot);
        oprot.WriteMessageEnd();
        // As in every handler here, the flush comes after WriteMessageEnd, so the complete reply
        // is sent in one go.
        oprot.Transport.Flush();
      }

    }

  }
}
