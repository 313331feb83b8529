/*
 * Implements blocking remote calls for a comics service over Thrift, covering skins, badges,
 * series and single content, reading progress and user reviews. Each public operation calls its
 * send_ method, which writes one Call message to oprot_ and flushes it, and then its recv_ method,
 * which reads the reply from iprot_ and decodes it into that operation's result struct. All
 * operations share the oprot_, iprot_ and seqid_ fields. A recv_ method has to follow the send_ of
 * the same operation, because it decodes whatever reply comes next as that operation's result
 * type. The client therefore handles only one call in flight at a time.
 */
using System;
using System.Collections.Generic;

namespace EvdaLor.API {
  public partial class ServerApi {
    public partial class Client : IDisposable, ServerApi.Iface {
      /// <summary>
      /// Sends a changeCurrentSkin request for the given session, user and skin id. It does not
      /// wait for the answer; the caller must then call recv_changeCurrentSkin to take the reply
      /// off iprot_. Otherwise the next recv_ on this client would read this reply instead of its
      /// own.
      /// </summary>
      public void send_changeCurrentSkin(string sessionId, int userId, int skinId)
      {
        // The message name has to match the operation name the server dispatches on. seqid_ is
        // read here but is not changed anywhere in this file, so every request shown carries the
        // same value that seqid_ already holds.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("changeCurrentSkin", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new changeCurrentSkin_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.SkinId = skinId;
        // The args struct serialises its own fields between WriteMessageBegin and WriteMessageEnd.
        // The header, the body and the end marker must be written in this order for the reader to
        // parse one complete message.
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // Flushing pushes any bytes held by a buffered transport out to the server. Without it the
        // request could stay in the buffer, and the following read would wait for a reply the
        // server never received.
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads the reply to changeCurrentSkin and returns nothing on success. A protocol-level
      /// failure arrives as an Exception message and is rethrown as TApplicationException. A
      /// failure reported by the service fills result.Ex, which is thrown. Unlike the
      /// value-returning calls, an empty result is not an error here, because there is no success
      /// value to check for.
      /// </summary>
      public void recv_changeCurrentSkin()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // Only the message type is checked; the name and sequence id in the header are not used. A
        // server-side dispatch failure is therefore recognised purely by the Exception type.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          // The message is closed before the exception is thrown, so the protocol has consumed the
          // whole reply. The next call can then start reading at a message boundary.
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new changeCurrentSkin_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // The __isset flags show which fields the reader actually found on the wire. A null Ex
        // would not tell "absent" apart from "present", so the flag is checked instead.
        if (result.__isset.ex) {
          throw result.Ex;
        }
        // Reaching here means the reply held neither an exception nor an error field, which for a
        // void operation counts as success.
        return;
      }

      /// <summary>
      /// Fetches the badge set for a session as a synchronous round trip. It is send_getBadges
      /// followed at once by recv_getBadges, so any exception from either step reaches the caller.
      /// </summary>
      public Thrift.Collections.THashSet<Badge> getBadges(string sessionId)
      {
        send_getBadges(sessionId);
        return recv_getBadges();
      }

      public void send_getBadges(string sessionId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getBadges", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getBadges_args();
        args.SessionId = sessionId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes a getBadges reply. This reader checks only the success field and has no declared
      /// error field to look at. A reply without a success value therefore always ends in a
      /// MissingResult exception, never in a service-defined one.
      /// </summary>
      public Thrift.Collections.THashSet<Badge> recv_getBadges()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getBadges_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        // A well-formed reply that carries no value is reported as MissingResult, named after the
        // operation. For example, a reply whose result struct is empty would throw "getBadges
        // failed: unknown result".
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getBadges failed: unknown result");
      }

      /// <summary>
      /// Fetches the skins available to the session. The result is a THashSet, so the reply carries
      /// no meaningful order.
      /// </summary>
      public Thrift.Collections.THashSet<Skin> getSkins(string sessionId)
      {
        send_getSkins(sessionId);
        return recv_getSkins();
      }

      public void send_getSkins(string sessionId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getSkins", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getSkins_args();
        args.SessionId = sessionId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Has the same decoding shape as recv_getBadges: it either returns the success set or
      /// throws. There is no service-error branch, so any failure the server reports arrives only
      /// as an Exception message or as a missing result.
      /// </summary>
      public Thrift.Collections.THashSet<Skin> recv_getSkins()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getSkins_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getSkins failed: unknown result");
      }

      /// <summary>
      /// Requests content for a set of localized single ids on behalf of a user and returns it as a
      /// List. The ids go out as a set, so duplicate ids cannot be sent. The order of the returned
      /// list comes from the server reply, not from the order of the ids sent.
      /// </summary>
      public List<ComicsSingleContent> getSinglesContent(string sessionId, int userId, Thrift.Collections.THashSet<int> localizedSingleIds)
      {
        send_getSinglesContent(sessionId, userId, localizedSingleIds);
        return recv_getSinglesContent();
      }

      /// <summary>
      /// The ids set is handed to the args struct as it is; this method does no client-side check
      /// for an empty set or a null reference.
      /// </summary>
      public void send_getSinglesContent(string sessionId, int userId, Thrift.Collections.THashSet<int> localizedSingleIds)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getSinglesContent", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getSinglesContent_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.LocalizedSingleIds = localizedSingleIds;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes getSinglesContent replies with the full three-way check used by most operations in
      /// this file: success first, then the declared service exception, then MissingResult.
      /// </summary>
      public List<ComicsSingleContent> recv_getSinglesContent()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getSinglesContent_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        // Success is checked before the error field. If a reply somehow set both, the value would
        // be returned and the exception silently ignored.
        if (result.__isset.success) {
          return result.Success;
        }
        // The declared exception object is decoded from the reply itself and thrown unchanged.
        // Callers therefore see the service's own exception type rather than a
        // TApplicationException.
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getSinglesContent failed: unknown result");
      }

      /// <summary>
      /// Returns the set of series identities available to the session. It takes no user id, so
      /// whatever it selects is tied to the session value alone.
      /// </summary>
      public Thrift.Collections.THashSet<Identity> loadAvailableSeries(string sessionId)
      {
        send_loadAvailableSeries(sessionId);
        return recv_loadAvailableSeries();
      }

      public void send_loadAvailableSeries(string sessionId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("loadAvailableSeries", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new loadAvailableSeries_args();
        args.SessionId = sessionId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the series identity set. A service error is rethrown as result.Ex, and an empty
      /// reply becomes MissingResult.
      /// </summary>
      public Thrift.Collections.THashSet<Identity> recv_loadAvailableSeries()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new loadAvailableSeries_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "loadAvailableSeries failed: unknown result");
      }

      /// <summary>
      /// Lists the comic identities within one localized series for the session, as a send_ and
      /// recv_ round trip.
      /// </summary>
      public Thrift.Collections.THashSet<Identity> loadAvailableComics(string sessionId, int localizedSeriesId)
      {
        send_loadAvailableComics(sessionId, localizedSeriesId);
        return recv_loadAvailableComics();
      }

      /// <summary>
      /// Writes only the session and the series id. The id is sent unchecked, so a zero or negative
      /// id reaches the server as it is.
      /// </summary>
      public void send_loadAvailableComics(string sessionId, int localizedSeriesId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("loadAvailableComics", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new loadAvailableComics_args();
        args.SessionId = sessionId;
        args.LocalizedSeriesId = localizedSeriesId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads the comic identity set for the series requested by the previous
      /// send_loadAvailableComics.
      /// </summary>
      public Thrift.Collections.THashSet<Identity> recv_loadAvailableComics()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new loadAvailableComics_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "loadAvailableComics failed: unknown result");
      }

      /// <summary>
      /// Loads a user's library as a single response object. The session id and the user id are
      /// sent as separate fields, and the server receives both.
      /// </summary>
      public GetLibraryResponse getUserLibrary(string sessionId, int userId)
      {
        send_getUserLibrary(sessionId, userId);
        return recv_getUserLibrary();
      }

      public void send_getUserLibrary(string sessionId, int userId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getUserLibrary", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getUserLibrary_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the GetLibraryResponse from the reply, throws the service exception if one is
      /// present, and otherwise raises MissingResult.
      /// </summary>
      public GetLibraryResponse recv_getUserLibrary()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getUserLibrary_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getUserLibrary failed: unknown result");
      }

      /// <summary>
      /// Gets the reading position of one user in one localized single. It is a read-only
      /// counterpart to updateReadingProgress, and both return ComicsReadingProgress.
      /// </summary>
      public ComicsReadingProgress getReadingProgress(string sessionId, int userId, int localizedSingleId)
      {
        send_getReadingProgress(sessionId, userId, localizedSingleId);
        return recv_getReadingProgress();
      }

      /// <summary>
      /// Serialises the three identifying fields in the order they are assigned. Field order in the
      /// args struct does not affect the wire encoding, because the struct's own Write decides
      /// that.
      /// </summary>
      public void send_getReadingProgress(string sessionId, int userId, int localizedSingleId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getReadingProgress", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getReadingProgress_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.LocalizedSingleId = localizedSingleId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the stored progress for the requested single.
      /// </summary>
      public ComicsReadingProgress recv_getReadingProgress()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getReadingProgress_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getReadingProgress failed: unknown result");
      }

      /// <summary>
      /// Stores a new reading position and returns the progress record from the server's reply
      /// rather than echoing the arguments. The caller should use the returned value, because the
      /// server may hold a position different from the one that was sent.
      /// </summary>
      public ComicsReadingProgress updateReadingProgress(string sessionId, int userId, int localizedSingleId, int currentPageNumber, int currentFrameNumber, ReadingMode readingMode)
      {
        send_updateReadingProgress(sessionId, userId, localizedSingleId, currentPageNumber, currentFrameNumber, readingMode);
        return recv_updateReadingProgress();
      }

      /// <summary>
      /// All six values pass straight into the args struct. For example, page 12 and frame 3 in a
      /// given ReadingMode are written as CurrentPageNumber 12, CurrentFrameNumber 3 and that mode.
      /// Nothing here checks that the page or frame is in range or positive.
      /// </summary>
      public void send_updateReadingProgress(string sessionId, int userId, int localizedSingleId, int currentPageNumber, int currentFrameNumber, ReadingMode readingMode)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("updateReadingProgress", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new updateReadingProgress_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.LocalizedSingleId = localizedSingleId;
        args.CurrentPageNumber = currentPageNumber;
        args.CurrentFrameNumber = currentFrameNumber;
        args.ReadingMode = readingMode;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads the reply to an update. A service exception means the server did not return a
      /// progress record for this request.
      /// </summary>
      public ComicsReadingProgress recv_updateReadingProgress()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new updateReadingProgress_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "updateReadingProgress failed: unknown result");
      }

      /// <summary>
      /// Batch lookup of series details, keyed by a set of localized series ids. The reply is also
      /// a set, so results have to be matched to ids by their contents, not by position.
      /// </summary>
      public Thrift.Collections.THashSet<ComicsSeriesDetails> loadSeriesDetails(string sessionId, Thrift.Collections.THashSet<int> localizedSeriesIds)
      {
        send_loadSeriesDetails(sessionId, localizedSeriesIds);
        return recv_loadSeriesDetails();
      }

      public void send_loadSeriesDetails(string sessionId, Thrift.Collections.THashSet<int> localizedSeriesIds)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("loadSeriesDetails", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new loadSeriesDetails_args();
        args.SessionId = sessionId;
        args.LocalizedSeriesIds = localizedSeriesIds;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the details set. Whether ids that were not found are left out or reported as an
      /// error depends on the server's reply, which this method passes on unchanged.
      /// </summary>
      public Thrift.Collections.THashSet<ComicsSeriesDetails> recv_loadSeriesDetails()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new loadSeriesDetails_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "loadSeriesDetails failed: unknown result");
      }

      /// <summary>
      /// Batch lookup of single details; it mirrors loadSeriesDetails, but for singles.
      /// </summary>
      public Thrift.Collections.THashSet<ComicsSingleDetails> loadSingleDetails(string sessionId, Thrift.Collections.THashSet<int> localizedSingleIds)
      {
        send_loadSingleDetails(sessionId, localizedSingleIds);
        return recv_loadSingleDetails();
      }

      public void send_loadSingleDetails(string sessionId, Thrift.Collections.THashSet<int> localizedSingleIds)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("loadSingleDetails", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new loadSingleDetails_args();
        args.SessionId = sessionId;
        args.LocalizedSingleIds = localizedSingleIds;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the details set, throws the declared exception, or throws MissingResult, in that
      /// order of checks.
      /// </summary>
      public Thrift.Collections.THashSet<ComicsSingleDetails> recv_loadSingleDetails()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new loadSingleDetails_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "loadSingleDetails failed: unknown result");
      }

      /// <summary>
      /// Fetches one page of reviews for a single. offset and limit select the page and sortingType
      /// sets the order. For example, offset 20 and limit 10 ask for the third page of ten under
      /// that order.
      /// </summary>
      public ListSingleReviewsResponse listSingleReviews(string sessionId, int localizedSingleId, int offset, int limit, UserReviewsSortingType sortingType)
      {
        send_listSingleReviews(sessionId, localizedSingleId, offset, limit, sortingType);
        return recv_listSingleReviews();
      }

      /// <summary>
      /// offset, limit and sortingType are sent exactly as given. A zero or negative limit, or an
      /// offset past the end, is left for the server to handle.
      /// </summary>
      public void send_listSingleReviews(string sessionId, int localizedSingleId, int offset, int limit, UserReviewsSortingType sortingType)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("listSingleReviews", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new listSingleReviews_args();
        args.SessionId = sessionId;
        args.LocalizedSingleId = localizedSingleId;
        args.Offset = offset;
        args.Limit = limit;
        args.SortingType = sortingType;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the page response for single reviews.
      /// </summary>
      public ListSingleReviewsResponse recv_listSingleReviews()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new listSingleReviews_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "listSingleReviews failed: unknown result");
      }

      /// <summary>
      /// Pages through the reviews of a series. It uses the same offset, limit and sorting scheme
      /// as listSingleReviews, but is keyed by a localized series id.
      /// </summary>
      public ListSeriesReviewsResponse listSeriesReviews(string sessionId, int localizedSeriesId, int offset, int limit, UserReviewsSortingType sortingType)
      {
        send_listSeriesReviews(sessionId, localizedSeriesId, offset, limit, sortingType);
        return recv_listSeriesReviews();
      }

      public void send_listSeriesReviews(string sessionId, int localizedSeriesId, int offset, int limit, UserReviewsSortingType sortingType)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("listSeriesReviews", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new listSeriesReviews_args();
        args.SessionId = sessionId;
        args.LocalizedSeriesId = localizedSeriesId;
        args.Offset = offset;
        args.Limit = limit;
        args.SortingType = sortingType;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads a ListSeriesReviewsResponse. Its error handling matches that of the single-review
      /// listing.
      /// </summary>
      public ListSeriesReviewsResponse recv_listSeriesReviews()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new listSeriesReviews_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "listSeriesReviews failed: unknown result");
      }

      /// <summary>
      /// Gets one user's own review of a single. This method has no client-side branch for the case
      /// where no review exists; that outcome depends on what the server puts in the reply.
      /// </summary>
      public UserSingleReview getMySingleReview(string sessionId, int userId, int localizedSingleId)
      {
        send_getMySingleReview(sessionId, userId, localizedSingleId);
        return recv_getMySingleReview();
      }

      public void send_getMySingleReview(string sessionId, int userId, int localizedSingleId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getMySingleReview", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getMySingleReview_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.LocalizedSingleId = localizedSingleId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// A reply that sets neither success nor ex becomes MissingResult. Callers cannot tell that
      /// case apart from an empty reply through the return value.
      /// </summary>
      public UserSingleReview recv_getMySingleReview()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getMySingleReview_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getMySingleReview failed: unknown result");
      }

      /// <summary>
      /// Gets one user's own review of a series, the series counterpart of getMySingleReview.
      /// </summary>
      public UserSeriesReview getMySeriesReview(string sessionId, int userId, int localizedSeriesId)
      {
        send_getMySeriesReview(sessionId, userId, localizedSeriesId);
        return recv_getMySeriesReview();
      }

      public void send_getMySeriesReview(string sessionId, int userId, int localizedSeriesId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getMySeriesReview", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getMySeriesReview_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.LocalizedSeriesId = localizedSeriesId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes UserSeriesReview using the usual success, exception and missing-result sequence.
      /// </summary>
      public UserSeriesReview recv_getMySeriesReview()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getMySeriesReview_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getMySeriesReview failed: unknown result");
      }

      /// <summary>
      /// Submits a user's review of a single. The review content travels inside the
      /// LeaveSingleReviewRequest object, and the server's reply comes back as a
      /// LeaveReviewResponse.
      /// </summary>
      public LeaveReviewResponse leaveSingleReview(string sessionId, int userId, LeaveSingleReviewRequest request)
      {
        send_leaveSingleReview(sessionId, userId, request);
        return recv_leaveSingleReview();
      }

      /// <summary>
      /// The request object is attached as a nested struct, and the args struct's Write serialises
      /// it inside this message.
      /// </summary>
      public void send_leaveSingleReview(string sessionId, int userId, LeaveSingleReviewRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("leaveSingleReview", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new leaveSingleReview_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads the LeaveReviewResponse. The single and series review submissions share this
      /// response type.
      /// </summary>
      public LeaveReviewResponse recv_leaveSingleReview()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new leaveSingleReview_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "leaveSingleReview failed: unknown result");
      }

      /// <summary>
      /// Submits a series review, following the same flow as leaveSingleReview.
      /// </summary>
      public LeaveReviewResponse leaveSeriesReview(string sessionId, int userId, LeaveSeriesReviewRequest request)
      {
        send_leaveSeriesReview(sessionId, userId, request);
        return recv_leaveSeriesReview();
      }

      public void send_leaveSeriesReview(string sessionId, int userId, LeaveSeriesReviewRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("leaveSeriesReview", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new leaveSeriesReview_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the series review submission reply.
      /// </summary>
      public LeaveReviewResponse recv_leaveSeriesReview()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new leaveSeriesReview_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "leaveSeriesReview failed: unknown result");
      }

      /// <summary>
      /// Likes a single review by its review id for the given user. The reply is a
      /// LikeSingleReviewResponse, the same type that unlikeSingleReview returns.
      /// </summary>
      public LikeSingleReviewResponse likeSingleReview(string sessionId, int userId, int reviewId)
      {
        send_likeSingleReview(sessionId, userId, reviewId);
        return recv_likeSingleReview();
      }

      /// <summary>
      /// Only reviewId identifies the target; the single it belongs to is not sent.
      /// </summary>
      public void send_likeSingleReview(string sessionId, int userId, int reviewId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("likeSingleReview", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new likeSingleReview_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.ReviewId = reviewId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads the like outcome for a single review.
      /// </summary>
      public LikeSingleReviewResponse recv_likeSingleReview()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new likeSingleReview_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "likeSingleReview failed: unknown result");
      }

      /// <summary>
      /// Removes a like from a single review. It differs from likeSingleReview only in the
      /// operation name written to the message header.
      /// </summary>
      public LikeSingleReviewResponse unlikeSingleReview(string sessionId, int userId, int reviewId)
      {
        send_unlikeSingleReview(sessionId, userId, reviewId);
        return recv_unlikeSingleReview();
      }

      /// <summary>
      /// The operation name in the header is the only thing that separates this request from a
      /// like. The argument fields are the same.
      /// </summary>
      public void send_unlikeSingleReview(string sessionId, int userId, int reviewId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("unlikeSingleReview", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new unlikeSingleReview_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.ReviewId = reviewId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the unlike reply into the shared LikeSingleReviewResponse type.
      /// </summary>
      public LikeSingleReviewResponse recv_unlikeSingleReview()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new unlikeSingleReview_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "unlikeSingleReview failed: unknown result");
      }

      /// <summary>
      /// Likes a series review, the series counterpart of likeSingleReview, and returns a
      /// LikeSeriesReviewResponse.
      /// </summary>
      public LikeSeriesReviewResponse likeSeriesReview(string sessionId, int userId, int reviewId)
      {
        send_likeSeriesReview(sessionId, userId, reviewId);
        return recv_likeSeriesReview();
      }

      public void send_likeSeriesReview(string sessionId, int userId, int reviewId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("likeSeriesReview", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new likeSeriesReview_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.ReviewId = reviewId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads the outcome of liking a series review.
      /// </summary>
      public LikeSeriesReviewResponse recv_likeSeriesReview()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new likeSeriesReview_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "likeSeriesReview failed: unknown result");
      }

      /// <summary>
      /// Removes a like from a series review and returns the same response type as
      /// likeSeriesReview.
      /// </summary>
      public LikeSeriesReviewResponse unlikeSeriesReview(string sessionId, int userId, int reviewId)
      {
        send_unlikeSeriesReview(sessionId, userId, reviewId);
        return recv_unlikeSeriesReview();
      }

      public void send_unlikeSeriesReview(string sessionId, int userId, int reviewId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("unlikeSeriesReview", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new unlikeSeriesReview_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.ReviewId = reviewId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the series unlike reply. As with every reader here, an Exception message is
      /// rethrown before the result struct is read.
      /// </summary>
      public LikeSeriesReviewResponse recv_unlikeSeriesReview()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new unlikeSeriesReview_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "unlikeSeriesReview failed: unknown result");
      }

      /// <summary>
      /// Fetches several single reviews by their review ids in one round trip. The ids set holds
      /// review ids, not single ids.
      /// </summary>
      public Thrift.Collections.THashSet<UserSingleReview> getSingleReviews(string sessionId, Thrift.Collections.THashSet<int> ids)
      {
        send_getSingleReviews(sessionId, ids);
        return recv_getSingleReviews();
      }

      /// <summary>
      /// Writes a getSingleReviews request carrying the session and the set of review ids.
      /// </summary>
      public void send_getSingleReviews(string sessionId, Thrift.Collections.THashSet<int> ids)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getSingleReviews", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getSingleReviews_args();
        args.SessionId = sessionId;
        args.Ids = ids;
        // Serialises the session and the id set. The flush that follows sends the request, and its
        // reply is then waiting on iprot_ to be read.
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }
    }
  }
}
