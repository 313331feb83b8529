/*
 * Implements the calling side of the ServerApi service over Thrift. Each operation is a blocking
 * round trip: it writes a named Call message through the output protocol, flushes the transport,
 * and then reads one reply from the input protocol. Every operation is split into three parts. A
 * public wrapper calls a send_ method, which packs the arguments into a per-operation args struct,
 * and then a recv_ method, which decodes a per-operation result struct into a return value or a
 * thrown exception. The two protocols and seqid_ are shared by all operations, so each send_ must
 * be followed by its own recv_ before any other reply is read. Nothing here serializes access from
 * several threads. Disposing the client closes the transports behind the protocols.
 */
using System;
using System.Collections.Generic;
using Thrift.Collections;

namespace EvdaLor.API
{
  public partial class ServerApi {
    public partial class Client : IDisposable, ServerApi.Iface {
      /// <summary>
      /// Uses one protocol object for both directions, so requests and replies travel over the same
      /// transport. Dispose then closes that transport only once, because its reference check finds
      /// the same Transport object on both sides.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol prot) : this(prot, prot)
      {
      }

      /// <summary>
      /// Stores both protocols without checking them. A null protocol makes the first send_ or
      /// recv_ that touches it fail with a NullReferenceException, while Dispose tolerates nulls.
      /// The client takes charge of the transports behind these protocols and closes them when
      /// disposed.
      /// </summary>
      public Client(Thrift.Protocol.TProtocol iprot, Thrift.Protocol.TProtocol oprot)
      {
        iprot_ = iprot;
        oprot_ = oprot;
      }

      /// <summary>
      /// Reply reader shared by every recv_ method. Each recv_ consumes exactly one whole message,
      /// ending with ReadMessageEnd even on the exception paths, so the next recv_ starts at a
      /// message boundary.
      /// </summary>
      protected Thrift.Protocol.TProtocol iprot_;
      /// <summary>
      /// Request writer shared by every send_ method. Each send_ writes a full message and flushes,
      /// so the request leaves any buffering before the matching recv_ blocks for the answer.
      /// </summary>
      protected Thrift.Protocol.TProtocol oprot_;
      /// <summary>
      /// Sequence id stamped into every outgoing message header. No recv_ method compares it with
      /// the id in the reply, so replies are paired with requests only by the order in which they
      /// are read.
      /// </summary>
      protected int seqid_;

      /// <summary>
      /// Exposes the reader so callers can reach its Transport, for example to open or inspect the
      /// connection. Reading messages from it directly would leave the recv_ methods out of step
      /// with the stream.
      /// </summary>
      public Thrift.Protocol.TProtocol InputProtocol
      {
        get { return iprot_; }
      }
      /// <summary>
      /// Exposes the writer. A message written through it outside a send_ method would be answered
      /// by a reply that the next recv_ would misread as its own.
      /// </summary>
      public Thrift.Protocol.TProtocol OutputProtocol
      {
        get { return oprot_; }
      }


      #region " IDisposable Support "
      /// <summary>
      /// Becomes true after the first Dispose(bool) call that runs to its end. Later calls then
      /// skip closing the transports again.
      /// </summary>
      private bool _IsDisposed;

      // IDisposable
      public void Dispose()
      {
        // Passes true so the transports are actually closed. Repeated calls do no further work,
        // because the flag set by the first call stops them.
        Dispose(true);
      }


      /// <summary>
      /// Closes the transports at most once. With disposing false nothing is closed, yet the flag
      /// is still set, so a later Dispose(true) would not close them either.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
        if (!_IsDisposed)
        {
          if (disposing)
          {
            if (iprot_ != null)
            {
              // The input transport is closed first. If that throws, the output transport stays
              // open and the flag is never set, so calling Dispose again retries both.
              iprot_.Transport.Dispose();
            }
            // Skips the output transport when it is the very object already closed above, which is
            // the case after the single-protocol constructor. When iprot_ is null the comparison
            // is against null, so a non-null output transport is still closed.
            if (oprot_ != null && !ReferenceEquals(oprot_.Transport, iprot_ == null ? null : iprot_.Transport))
            {
              oprot_.Transport.Dispose();
            }
          }
        }
        // Set even when disposing is false or there was nothing to close, which makes the whole
        // method one-shot.
        _IsDisposed = true;
      }
      #endregion


      /// <summary>
      /// Blocking round trip. The request is written and flushed first, and the call returns only
      /// after a reply has been read and decoded, or it throws whatever recv_sayHello throws.
      /// </summary>
      public SayHelloResponse sayHello(SayHelloRequest request)
      {
        send_sayHello(request);
        return recv_sayHello();
      }

      /// <summary>
      /// Writes one complete Call message named sayHello: a header carrying the current seqid_, the
      /// args struct holding the request, the message end, and then a flush. The name must match
      /// the server's operation name exactly, because the server dispatches on it.
      /// </summary>
      public void send_sayHello(SayHelloRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("sayHello", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new sayHello_args();
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads exactly one reply and picks an outcome in a fixed order: a protocol-level exception
      /// message, then a set success field, then a set ex field, otherwise a MissingResult error.
      /// Because success is tested before ex, a reply that somehow carried both fields returns the
      /// value and ignores the exception.
      /// </summary>
      public SayHelloResponse recv_sayHello()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        // An Exception-type message carries a TApplicationException instead of a result struct,
        // for example when the server does not recognise the method name. It is read in full and
        // the message closed before the throw, so the stream stays aligned for the next call.
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        // The result struct records in __isset which of its fields were present on the wire. Only
        // those flags decide the outcome; whether Success happens to be null plays no part.
        var result = new sayHello_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          // The service's own error arrives as an ordinary field of the result and is thrown as
          // the same object, not wrapped in another exception.
          throw result.Ex;
        }
        // Reached when the reply held neither field, for example an empty result struct. The
        // caller then gets a MissingResult TApplicationException whose message names the
        // operation.
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "sayHello failed: unknown result");
      }

      /// <summary>
      /// Takes the session id separately from the request body. Both are forwarded unchanged, with
      /// no null or format check in this client.
      /// </summary>
      public RegisterMeResponse registerMe(string sessionId, RegisterMeRequest request)
      {
        send_registerMe(sessionId, request);
        return recv_registerMe();
      }

      /// <summary>
      /// Copies sessionId and request into registerMe_args before anything is written. The args
      /// struct's Write decides how each field appears on the wire.
      /// </summary>
      public void send_registerMe(string sessionId, RegisterMeRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("registerMe", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new registerMe_args();
        args.SessionId = sessionId;
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes registerMe_result the same way recv_sayHello decodes its result. It yields a
      /// RegisterMeResponse or throws the service exception that the server placed in the ex field.
      /// </summary>
      public RegisterMeResponse recv_registerMe()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new registerMe_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "registerMe failed: unknown result");
      }

      /// <summary>
      /// Same flow as registerMe except for the message name and the request type. A misspelt name
      /// would make the server answer with an Exception-type message, which recv_registerAnonymous
      /// turns into a TApplicationException.
      /// </summary>
      public RegisterAnonymousResponse registerAnonymous(string sessionId, RegisterAnonymousRequest request)
      {
        send_registerAnonymous(sessionId, request);
        return recv_registerAnonymous();
      }

      /// <summary>
      /// The header name registerAnonymous is what the server matches against. The session id and
      /// the RegisterAnonymousRequest travel together in one message.
      /// </summary>
      public void send_registerAnonymous(string sessionId, RegisterAnonymousRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("registerAnonymous", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new registerAnonymous_args();
        args.SessionId = sessionId;
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Throws before decoding any result if the reply is an Exception-type message. Otherwise a
      /// set success field returns the response, and a set ex field is rethrown.
      /// </summary>
      public RegisterAnonymousResponse recv_registerAnonymous()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new registerAnonymous_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "registerAnonymous failed: unknown result");
      }

      /// <summary>
      /// Fetches a profile for userId within the given session. The int is passed through as given,
      /// so 0 or a negative id reaches the server unchanged.
      /// </summary>
      public MyProfile getMyProfile(string sessionId, int userId)
      {
        send_getMyProfile(sessionId, userId);
        return recv_getMyProfile();
      }

      /// <summary>
      /// Only two scalar arguments: no request struct is built, just getMyProfile_args with
      /// SessionId and UserId.
      /// </summary>
      public void send_getMyProfile(string sessionId, int userId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getMyProfile", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getMyProfile_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the MyProfile from the success field. When the server reports failure through ex,
      /// that exception object is thrown directly.
      /// </summary>
      public MyProfile recv_getMyProfile()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getMyProfile_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getMyProfile failed: unknown result");
      }

      /// <summary>
      /// Sends the session, the user id and a ChangePasswordRequest, and blocks until a
      /// ChangePasswordResponse or an error comes back.
      /// </summary>
      public ChangePasswordResponse changePassword(string sessionId, int userId, ChangePasswordRequest request)
      {
        send_changePassword(sessionId, userId, request);
        return recv_changePassword();
      }

      /// <summary>
      /// All three arguments are copied into changePassword_args first. The header is written
      /// before them, and the message is complete only after WriteMessageEnd and the flush.
      /// </summary>
      public void send_changePassword(string sessionId, int userId, ChangePasswordRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("changePassword", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new changePassword_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes changePassword_result. The success flag is tested before ex, and a reply with
      /// neither field ends in MissingResult naming changePassword.
      /// </summary>
      public ChangePasswordResponse recv_changePassword()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new changePassword_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "changePassword failed: unknown result");
      }

      /// <summary>
      /// Has the same three-argument shape as changePassword but carries a ChangeEmailRequest, and
      /// returns the server's ChangeEmailResponse.
      /// </summary>
      public ChangeEmailResponse changeEmail(string sessionId, int userId, ChangeEmailRequest request)
      {
        send_changeEmail(sessionId, userId, request);
        return recv_changeEmail();
      }

      public void send_changeEmail(string sessionId, int userId, ChangeEmailRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("changeEmail", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new changeEmail_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        // The flush hands the buffered message to the transport. Without it, a buffered transport
        // could hold the request while recv_changeEmail blocks waiting for a reply that cannot
        // come.
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns a ChangeEmailResponse only when the success flag is set. Any Exception-type reply
      /// is read to its end before its TApplicationException is thrown.
      /// </summary>
      public ChangeEmailResponse recv_changeEmail()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new changeEmail_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "changeEmail failed: unknown result");
      }

      /// <summary>
      /// Unlike most account operations this takes an email string instead of a userId. Both
      /// strings go out unchanged, with no trimming or validation here.
      /// </summary>
      public PasswordRecoveryResponse requestPasswordRecovery(string sessionId, string email)
      {
        send_requestPasswordRecovery(sessionId, email);
        return recv_requestPasswordRecovery();
      }

      public void send_requestPasswordRecovery(string sessionId, string email)
      {
        // The message name is requestPasswordRecovery, the same as the public wrapper's name, not
        // the name of the response type.
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("requestPasswordRecovery", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new requestPasswordRecovery_args();
        args.SessionId = sessionId;
        args.Email = email;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Yields the PasswordRecoveryResponse from the success field, rethrows the result's ex, and
      /// otherwise reports MissingResult for requestPasswordRecovery.
      /// </summary>
      public PasswordRecoveryResponse recv_requestPasswordRecovery()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new requestPasswordRecovery_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "requestPasswordRecovery failed: unknown result");
      }

      /// <summary>
      /// Sends a session id and a ValidateRecoveryCodeRequest; no userId is involved. The response
      /// type is whatever the server put in the success field.
      /// </summary>
      public ValidateRecoveryCodeResponse validateRecoveryCode(string sessionId, ValidateRecoveryCodeRequest request)
      {
        send_validateRecoveryCode(sessionId, request);
        return recv_validateRecoveryCode();
      }

      /// <summary>
      /// Packs both values into validateRecoveryCode_args and writes them as one Call message under
      /// the current seqid_.
      /// </summary>
      public void send_validateRecoveryCode(string sessionId, ValidateRecoveryCodeRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("validateRecoveryCode", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new validateRecoveryCode_args();
        args.SessionId = sessionId;
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads one validateRecoveryCode reply. An Exception-type message, a set ex field, or a
      /// result with neither field all end in an exception instead of a return value.
      /// </summary>
      public ValidateRecoveryCodeResponse recv_validateRecoveryCode()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new validateRecoveryCode_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "validateRecoveryCode failed: unknown result");
      }

      /// <summary>
      /// Session plus a ResetLostPasswordRequest. The call blocks for the whole round trip and
      /// returns the decoded ResetLostPasswordResponse.
      /// </summary>
      public ResetLostPasswordResponse resetLostPassword(string sessionId, ResetLostPasswordRequest request)
      {
        send_resetLostPassword(sessionId, request);
        return recv_resetLostPassword();
      }

      /// <summary>
      /// Writes resetLostPassword_args inside a Call message and flushes, so the request is on its
      /// way before the reply is awaited.
      /// </summary>
      public void send_resetLostPassword(string sessionId, ResetLostPasswordRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("resetLostPassword", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new resetLostPassword_args();
        args.SessionId = sessionId;
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// The MissingResult branch at the end only runs when the server replied with a result struct
      /// that had neither success nor ex set.
      /// </summary>
      public ResetLostPasswordResponse recv_resetLostPassword()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new resetLostPassword_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "resetLostPassword failed: unknown result");
      }

      /// <summary>
      /// Three-part argument list: session, user id, and an AttachSocialProfileRequest describing
      /// what to attach. All three are sent unchanged.
      /// </summary>
      public AttachSocialProfileResponse attachSocialProfile(string sessionId, int userId, AttachSocialProfileRequest request)
      {
        send_attachSocialProfile(sessionId, userId, request);
        return recv_attachSocialProfile();
      }

      /// <summary>
      /// Fills attachSocialProfile_args field by field before serializing. Leaving a field
      /// unassigned leaves it at the args struct's default.
      /// </summary>
      public void send_attachSocialProfile(string sessionId, int userId, AttachSocialProfileRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("attachSocialProfile", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new attachSocialProfile_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes attachSocialProfile_result into an AttachSocialProfileResponse, or throws the
      /// protocol or service exception the reply carried.
      /// </summary>
      public AttachSocialProfileResponse recv_attachSocialProfile()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new attachSocialProfile_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "attachSocialProfile failed: unknown result");
      }

      /// <summary>
      /// Takes a SocialNetwork enum value instead of a request struct. Since C# enums accept any
      /// value of their underlying type, an undeclared value is forwarded too; no check is made
      /// here.
      /// </summary>
      public DetachSocialProfileResponse detachSocialProfile(string sessionId, int userId, SocialNetwork network)
      {
        send_detachSocialProfile(sessionId, userId, network);
        return recv_detachSocialProfile();
      }

      /// <summary>
      /// The network value is copied into detachSocialProfile_args alongside the session and user
      /// id, and written as one message.
      /// </summary>
      public void send_detachSocialProfile(string sessionId, int userId, SocialNetwork network)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("detachSocialProfile", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new detachSocialProfile_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Network = network;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Same decision order as the other readers: exception message first, then success, then ex,
      /// then MissingResult for detachSocialProfile.
      /// </summary>
      public DetachSocialProfileResponse recv_detachSocialProfile()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new detachSocialProfile_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "detachSocialProfile failed: unknown result");
      }

      /// <summary>
      /// Attaches an email through an AttachEmailRequest for the given user, which is separate from
      /// changeEmail and requestPasswordRecovery. It returns an AttachEmailResponse.
      /// </summary>
      public AttachEmailResponse attachEmail(string sessionId, int userId, AttachEmailRequest request)
      {
        send_attachEmail(sessionId, userId, request);
        return recv_attachEmail();
      }

      /// <summary>
      /// Builds attachEmail_args from the three arguments and sends them in a single flushed Call
      /// message.
      /// </summary>
      public void send_attachEmail(string sessionId, int userId, AttachEmailRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("attachEmail", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new attachEmail_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads exactly one reply, so a second call to this method without a preceding
      /// send_attachEmail would block or misread the next message on the stream.
      /// </summary>
      public AttachEmailResponse recv_attachEmail()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new attachEmail_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "attachEmail failed: unknown result");
      }

      /// <summary>
      /// Sends an UpdateProfileRequest for userId and waits for the UpdateProfileResponse. Nothing
      /// is cached on the client, so every call is a fresh round trip.
      /// </summary>
      public UpdateProfileResponse updateProfile(string sessionId, int userId, UpdateProfileRequest request)
      {
        send_updateProfile(sessionId, userId, request);
        return recv_updateProfile();
      }

      /// <summary>
      /// The order of the three assignments has no effect on the wire; what matters is that all are
      /// set before args.Write runs.
      /// </summary>
      public void send_updateProfile(string sessionId, int userId, UpdateProfileRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("updateProfile", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new updateProfile_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes updateProfile_result. A reply from a server that knows the operation but sends no
      /// result fields produces MissingResult naming updateProfile.
      /// </summary>
      public UpdateProfileResponse recv_updateProfile()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new updateProfile_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "updateProfile failed: unknown result");
      }

      /// <summary>
      /// Uploads avatar data through an UpdateAvatarRequest. However large the request, it is
      /// written as one message and flushed once at the end.
      /// </summary>
      public UpdateAvatarResponse updateAvatar(string sessionId, int userId, UpdateAvatarRequest request)
      {
        send_updateAvatar(sessionId, userId, request);
        return recv_updateAvatar();
      }

      /// <summary>
      /// The whole UpdateAvatarRequest is serialized inside updateAvatar_args before the flush, so
      /// the transport sees the full payload as one message.
      /// </summary>
      public void send_updateAvatar(string sessionId, int userId, UpdateAvatarRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("updateAvatar", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new updateAvatar_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the UpdateAvatarResponse from the success field, or throws the exception carried
      /// in ex.
      /// </summary>
      public UpdateAvatarResponse recv_updateAvatar()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new updateAvatar_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "updateAvatar failed: unknown result");
      }

      /// <summary>
      /// Read-only query for a user's newsletter settings. It takes the session and user id and
      /// returns a NewsletterSettings object.
      /// </summary>
      public NewsletterSettings getNewsletterSettings(string sessionId, int userId)
      {
        send_getNewsletterSettings(sessionId, userId);
        return recv_getNewsletterSettings();
      }

      /// <summary>
      /// Sends only the two scalars in getNewsletterSettings_args; the operation name in the header
      /// is getNewsletterSettings.
      /// </summary>
      public void send_getNewsletterSettings(string sessionId, int userId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getNewsletterSettings", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getNewsletterSettings_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// The returned NewsletterSettings is a new object decoded from the reply, not shared with
      /// any earlier call's result.
      /// </summary>
      public NewsletterSettings recv_getNewsletterSettings()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getNewsletterSettings_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getNewsletterSettings failed: unknown result");
      }

      /// <summary>
      /// Uses NewsletterSettings in both directions. The value returned comes from the reply, not
      /// the object passed in, so callers should use the returned one to see what the server kept.
      /// </summary>
      public NewsletterSettings updateNewsletterSettings(string sessionId, int userId, NewsletterSettings settings)
      {
        send_updateNewsletterSettings(sessionId, userId, settings);
        return recv_updateNewsletterSettings();
      }

      /// <summary>
      /// The settings object passed in is placed into updateNewsletterSettings_args and serialized
      /// as is. This method does not change it.
      /// </summary>
      public void send_updateNewsletterSettings(string sessionId, int userId, NewsletterSettings settings)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("updateNewsletterSettings", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new updateNewsletterSettings_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Settings = settings;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Same decoding as recv_getNewsletterSettings, but reads updateNewsletterSettings_result
      /// under its own operation name.
      /// </summary>
      public NewsletterSettings recv_updateNewsletterSettings()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new updateNewsletterSettings_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "updateNewsletterSettings failed: unknown result");
      }

      /// <summary>
      /// Query counterpart of updateNotificationSettings: session and user id in,
      /// NotificationSettings out.
      /// </summary>
      public NotificationSettings getNotificationSettings(string sessionId, int userId)
      {
        send_getNotificationSettings(sessionId, userId);
        return recv_getNotificationSettings();
      }

      /// <summary>
      /// Writes getNotificationSettings_args with the two scalars and flushes.
      /// </summary>
      public void send_getNotificationSettings(string sessionId, int userId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getNotificationSettings", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getNotificationSettings_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Produces the NotificationSettings from the success field, rethrows ex, and otherwise fails
      /// with MissingResult naming getNotificationSettings.
      /// </summary>
      public NotificationSettings recv_getNotificationSettings()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getNotificationSettings_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getNotificationSettings failed: unknown result");
      }

      /// <summary>
      /// Sends a whole NotificationSettings object and returns the version decoded from the
      /// server's reply.
      /// </summary>
      public NotificationSettings updateNotificationSettings(string sessionId, int userId, NotificationSettings settings)
      {
        send_updateNotificationSettings(sessionId, userId, settings);
        return recv_updateNotificationSettings();
      }

      /// <summary>
      /// The settings argument is serialized as part of updateNotificationSettings_args; no fields
      /// are merged or filtered on the client side.
      /// </summary>
      public void send_updateNotificationSettings(string sessionId, int userId, NotificationSettings settings)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("updateNotificationSettings", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new updateNotificationSettings_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Settings = settings;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Blocks until the updateNotificationSettings reply arrives, then decodes it with the usual
      /// exception, success, ex and MissingResult order.
      /// </summary>
      public NotificationSettings recv_updateNotificationSettings()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new updateNotificationSettings_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "updateNotificationSettings failed: unknown result");
      }

      /// <summary>
      /// An operation with no return value. The wrapper still waits for the reply, so a server-side
      /// failure surfaces as an exception instead of being lost.
      /// </summary>
      public void updatePushSubscription(string sessionId, UpdatePushSubscriptionRequest request)
      {
        send_updatePushSubscription(sessionId, request);
        recv_updatePushSubscription();
      }

      /// <summary>
      /// Sends the session id and an UpdatePushSubscriptionRequest, with no userId, in one flushed
      /// message.
      /// </summary>
      public void send_updatePushSubscription(string sessionId, UpdatePushSubscriptionRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("updatePushSubscription", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new updatePushSubscription_args();
        args.SessionId = sessionId;
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Void replies carry no success field, so there is no MissingResult check here. The call
      /// completes normally unless the reply is an Exception-type message or the ex flag is set.
      /// </summary>
      public void recv_updatePushSubscription()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new updatePushSubscription_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.ex) {
          throw result.Ex;
        }
        return;
      }

      /// <summary>
      /// Needs only a session id. The returned List&lt;ComicsLanguage&gt; keeps the order in which
      /// the server wrote the elements.
      /// </summary>
      public List<ComicsLanguage> listLanguages(string sessionId)
      {
        send_listLanguages(sessionId);
        return recv_listLanguages();
      }

      /// <summary>
      /// listLanguages_args holds just the session id, so this writes the smallest kind of request
      /// in the client.
      /// </summary>
      public void send_listLanguages(string sessionId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("listLanguages", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new listLanguages_args();
        args.SessionId = sessionId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the decoded list from the success field. A list with no elements is still a
      /// success, because only the flag is tested.
      /// </summary>
      public List<ComicsLanguage> recv_listLanguages()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new listLanguages_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "listLanguages failed: unknown result");
      }

      /// <summary>
      /// Returns a THashSet, so the elements follow the set's own equality rules and come back with
      /// no defined order; callers who need a stable order must sort them.
      /// </summary>
      public THashSet<PriceCategory> listPriceCategories(string sessionId)
      {
        send_listPriceCategories(sessionId);
        return recv_listPriceCategories();
      }

      /// <summary>
      /// Writes listPriceCategories_args with the session id and flushes.
      /// </summary>
      public void send_listPriceCategories(string sessionId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("listPriceCategories", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new listPriceCategories_args();
        args.SessionId = sessionId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the set of PriceCategory values. An empty set counts as a valid result, as long as
      /// the success flag was set.
      /// </summary>
      public THashSet<PriceCategory> recv_listPriceCategories()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new listPriceCategories_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "listPriceCategories failed: unknown result");
      }

      /// <summary>
      /// Void operation that picks badgeId as the user's current badge. It returns once the server
      /// acknowledges, and throws on any reported error.
      /// </summary>
      public void changeCurrentBadge(string sessionId, int userId, int badgeId)
      {
        send_changeCurrentBadge(sessionId, userId, badgeId);
        recv_changeCurrentBadge();
      }

      /// <summary>
      /// Puts the session, user id and badge id into changeCurrentBadge_args and writes them as one
      /// Call message.
      /// </summary>
      public void send_changeCurrentBadge(string sessionId, int userId, int badgeId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("changeCurrentBadge", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new changeCurrentBadge_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.BadgeId = badgeId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// No success value is expected. Reading the result struct is still needed so a set ex can be
      /// rethrown and the stream is left at the next message.
      /// </summary>
      public void recv_changeCurrentBadge()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new changeCurrentBadge_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.ex) {
          throw result.Ex;
        }
        return;
      }

      /// <summary>
      /// Void operation that selects skinId for userId. It writes the request and then blocks in
      /// the matching receive step before returning, and gives the caller nothing back.
      /// </summary>
      public void changeCurrentSkin(string sessionId, int userId, int skinId)
      {
        send_changeCurrentSkin(sessionId, userId, skinId);
        recv_changeCurrentSkin();
      }

      /// <summary>
      /// Decodes a getSingleReviews reply into a set of UserSingleReview. It only reads, so a
      /// getSingleReviews request must already have been written on the same connection.
      /// </summary>
      public THashSet<UserSingleReview> recv_getSingleReviews()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getSingleReviews_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getSingleReviews failed: unknown result");
      }

      /// <summary>
      /// The ids argument is a set, so each id appears once on the wire: adding 7 twice before the
      /// call still sends a single 7.
      /// </summary>
      public THashSet<UserSeriesReview> getSeriesReviews(string sessionId, THashSet<int> ids)
      {
        send_getSeriesReviews(sessionId, ids);
        return recv_getSeriesReviews();
      }

      /// <summary>
      /// Writes getSeriesReviews_args with the session and the id set. An empty set is passed along
      /// too, and how the server answers it is up to the server.
      /// </summary>
      public void send_getSeriesReviews(string sessionId, THashSet<int> ids)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getSeriesReviews", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getSeriesReviews_args();
        args.SessionId = sessionId;
        args.Ids = ids;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the set of UserSeriesReview decoded from the success field. Its size need not
      /// match the number of ids sent.
      /// </summary>
      public THashSet<UserSeriesReview> recv_getSeriesReviews()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getSeriesReviews_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getSeriesReviews failed: unknown result");
      }

      /// <summary>
      /// Four arguments: the session, the user, the localized single, and the set of page numbers
      /// to fetch comments for. The page numbers are not range-checked here.
      /// </summary>
      public THashSet<PageComment> getPageComments(string sessionId, int userId, int localizedSingleId, THashSet<int> pageNumbers)
      {
        send_getPageComments(sessionId, userId, localizedSingleId, pageNumbers);
        return recv_getPageComments();
      }

      /// <summary>
      /// All four values go into getPageComments_args. The page numbers are a set, so duplicates
      /// were already merged before this point.
      /// </summary>
      public void send_getPageComments(string sessionId, int userId, int localizedSingleId, THashSet<int> pageNumbers)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getPageComments", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getPageComments_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.LocalizedSingleId = localizedSingleId;
        args.PageNumbers = pageNumbers;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads the set of PageComment for the requested pages, or throws the error the reply
      /// carried.
      /// </summary>
      public THashSet<PageComment> recv_getPageComments()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getPageComments_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getPageComments failed: unknown result");
      }

      /// <summary>
      /// Fetches comments directly by their ids instead of by page. It takes the session, the user
      /// and the id set.
      /// </summary>
      public THashSet<PageComment> getPageCommentsByIds(string sessionId, int userId, THashSet<int> ids)
      {
        send_getPageCommentsByIds(sessionId, userId, ids);
        return recv_getPageCommentsByIds();
      }

      /// <summary>
      /// Writes getPageCommentsByIds_args and flushes. The operation name differs from
      /// getPageComments, so the server treats it as a separate operation.
      /// </summary>
      public void send_getPageCommentsByIds(string sessionId, int userId, THashSet<int> ids)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getPageCommentsByIds", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getPageCommentsByIds_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Ids = ids;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes a THashSet&lt;PageComment&gt;, the same element type that getPageComments returns.
      /// </summary>
      public THashSet<PageComment> recv_getPageCommentsByIds()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getPageCommentsByIds_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getPageCommentsByIds failed: unknown result");
      }

      /// <summary>
      /// Posts a page comment described by a LeavePageCommentRequest and returns the server's
      /// LeavePageCommentResponse.
      /// </summary>
      public LeavePageCommentResponse leavePageComment(string sessionId, int userId, LeavePageCommentRequest request)
      {
        send_leavePageComment(sessionId, userId, request);
        return recv_leavePageComment();
      }

      /// <summary>
      /// The request struct is serialized inside leavePageComment_args together with the session
      /// and user id.
      /// </summary>
      public void send_leavePageComment(string sessionId, int userId, LeavePageCommentRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("leavePageComment", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new leavePageComment_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Same reply handling as the other readers: exception message, then success, then ex, then
      /// MissingResult naming leavePageComment.
      /// </summary>
      public LeavePageCommentResponse recv_leavePageComment()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new leavePageComment_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "leavePageComment failed: unknown result");
      }

      /// <summary>
      /// Unlike most mark operations, this returns a response object instead of void, so the server
      /// reports a result for the marking.
      /// </summary>
      public MarkViewedPageCommentsResponse markViewedPageComments(string sessionId, int userId, MarkViewedPageCommentsRequest request)
      {
        send_markViewedPageComments(sessionId, userId, request);
        return recv_markViewedPageComments();
      }

      /// <summary>
      /// Builds markViewedPageComments_args from the three arguments and sends them.
      /// </summary>
      public void send_markViewedPageComments(string sessionId, int userId, MarkViewedPageCommentsRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("markViewedPageComments", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new markViewedPageComments_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Because this operation has a return value, a reply without the success or ex field is an
      /// error here; the void mark operations have no such case.
      /// </summary>
      public MarkViewedPageCommentsResponse recv_markViewedPageComments()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new markViewedPageComments_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "markViewedPageComments failed: unknown result");
      }

      /// <summary>
      /// Fetches news comments by id set, with no userId sent. Duplicate ids collapse because the
      /// argument is a set.
      /// </summary>
      public THashSet<UserNewsComment> getNewsComments(string sessionId, THashSet<int> ids)
      {
        send_getNewsComments(sessionId, ids);
        return recv_getNewsComments();
      }

      /// <summary>
      /// Writes getNewsComments_args with the session and the ids, then flushes.
      /// </summary>
      public void send_getNewsComments(string sessionId, THashSet<int> ids)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getNewsComments", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getNewsComments_args();
        args.SessionId = sessionId;
        args.Ids = ids;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the decoded set of UserNewsComment, or throws what the reply carried.
      /// </summary>
      public THashSet<UserNewsComment> recv_getNewsComments()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getNewsComments_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getNewsComments failed: unknown result");
      }

      /// <summary>
      /// The client does no paging arithmetic. offset and limit are written exactly as given, so
      /// zero or negative values are not rejected here and reach the server as is.
      /// </summary>
      public List<News> listNews(string sessionId, int offset, int limit)
      {
        send_listNews(sessionId, offset, limit);
        return recv_listNews();
      }

      /// <summary>
      /// The three values go into listNews_args. Changing their order here would not change the
      /// wire form, which the args struct defines.
      /// </summary>
      public void send_listNews(string sessionId, int offset, int limit)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("listNews", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new listNews_args();
        args.SessionId = sessionId;
        args.Offset = offset;
        args.Limit = limit;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns a List&lt;News&gt; in the server's order, which matters for paging through
      /// consecutive offsets.
      /// </summary>
      public List<News> recv_listNews()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new listNews_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "listNews failed: unknown result");
      }

      /// <summary>
      /// Likes newsId on behalf of userId. It returns a LikeNewsResponse, the same type that
      /// unlikeNews returns.
      /// </summary>
      public LikeNewsResponse likeNews(string sessionId, int userId, int newsId)
      {
        send_likeNews(sessionId, userId, newsId);
        return recv_likeNews();
      }

      /// <summary>
      /// Writes likeNews_args under the message name likeNews and flushes.
      /// </summary>
      public void send_likeNews(string sessionId, int userId, int newsId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("likeNews", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new likeNews_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.NewsId = newsId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes likeNews_result. Its success value has the same type as the one unlikeNews
      /// returns, but it is read from a different result struct.
      /// </summary>
      public LikeNewsResponse recv_likeNews()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new likeNews_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "likeNews failed: unknown result");
      }

      /// <summary>
      /// Has the same signature and return type as likeNews, but is a separate operation with its
      /// own message name and args and result structs.
      /// </summary>
      public LikeNewsResponse unlikeNews(string sessionId, int userId, int newsId)
      {
        send_unlikeNews(sessionId, userId, newsId);
        return recv_unlikeNews();
      }

      /// <summary>
      /// The message name unlikeNews is the only thing that tells the server this is an unlike
      /// rather than a like, since the arguments match exactly.
      /// </summary>
      public void send_unlikeNews(string sessionId, int userId, int newsId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("unlikeNews", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new unlikeNews_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.NewsId = newsId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads unlikeNews_result. A missing result produces an error that names unlikeNews, not
      /// likeNews.
      /// </summary>
      public LikeNewsResponse recv_unlikeNews()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new unlikeNews_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "unlikeNews failed: unknown result");
      }

      /// <summary>
      /// Fetches news items by an id set, in contrast to listNews, which pages by offset.
      /// </summary>
      public THashSet<News> getNews(string sessionId, THashSet<int> ids)
      {
        send_getNews(sessionId, ids);
        return recv_getNews();
      }

      /// <summary>
      /// Writes getNews_args with the session and the ids.
      /// </summary>
      public void send_getNews(string sessionId, THashSet<int> ids)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getNews", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getNews_args();
        args.SessionId = sessionId;
        args.Ids = ids;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns a THashSet&lt;News&gt;. Ids the server does not return simply do not appear, and
      /// no error is raised for them on this side.
      /// </summary>
      public THashSet<News> recv_getNews()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getNews_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getNews failed: unknown result");
      }

      /// <summary>
      /// Five arguments: the session, the news item, the paging values and a
      /// NewsCommentsSortingType. The sorting value is an enum forwarded without checks.
      /// </summary>
      public ListNewsCommentsResponse listNewsComments(string sessionId, int newsId, int offset, int limit, NewsCommentsSortingType sortingType)
      {
        send_listNewsComments(sessionId, newsId, offset, limit, sortingType);
        return recv_listNewsComments();
      }

      /// <summary>
      /// All five values are copied into listNewsComments_args before one Write. The sort order is
      /// applied by the server, never by this client.
      /// </summary>
      public void send_listNewsComments(string sessionId, int newsId, int offset, int limit, NewsCommentsSortingType sortingType)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("listNewsComments", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new listNewsComments_args();
        args.SessionId = sessionId;
        args.NewsId = newsId;
        args.Offset = offset;
        args.Limit = limit;
        args.SortingType = sortingType;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns a ListNewsCommentsResponse wrapper instead of a bare collection. Its contents come
      /// entirely from the reply.
      /// </summary>
      public ListNewsCommentsResponse recv_listNewsComments()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new listNewsComments_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "listNewsComments failed: unknown result");
      }

      /// <summary>
      /// Sends the comment text and a badgeId as plain arguments instead of inside a request
      /// struct. Neither is validated here, and an empty text is sent as is.
      /// </summary>
      public LeaveNewsCommentResponse leaveNewsComment(string sessionId, int userId, int newsId, string text, int badgeId)
      {
        send_leaveNewsComment(sessionId, userId, newsId, text, badgeId);
        return recv_leaveNewsComment();
      }

      /// <summary>
      /// Builds leaveNewsComment_args from five values and writes them as one message.
      /// </summary>
      public void send_leaveNewsComment(string sessionId, int userId, int newsId, string text, int badgeId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("leaveNewsComment", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new leaveNewsComment_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.NewsId = newsId;
        args.Text = text;
        args.BadgeId = badgeId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes a LeaveNewsCommentResponse, or throws what the reply carried.
      /// </summary>
      public LeaveNewsCommentResponse recv_leaveNewsComment()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new leaveNewsComment_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "leaveNewsComment failed: unknown result");
      }

      /// <summary>
      /// Likes the comment with id newsCommentId for userId. It shares LikeNewsCommentResponse with
      /// unlikeNewsComment.
      /// </summary>
      public LikeNewsCommentResponse likeNewsComment(string sessionId, int userId, int newsCommentId)
      {
        send_likeNewsComment(sessionId, userId, newsCommentId);
        return recv_likeNewsComment();
      }

      /// <summary>
      /// Writes likeNewsComment_args under the name likeNewsComment.
      /// </summary>
      public void send_likeNewsComment(string sessionId, int userId, int newsCommentId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("likeNewsComment", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new likeNewsComment_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.NewsCommentId = newsCommentId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Same decision order as the other readers, using likeNewsComment_result.
      /// </summary>
      public LikeNewsCommentResponse recv_likeNewsComment()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new likeNewsComment_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "likeNewsComment failed: unknown result");
      }

      /// <summary>
      /// The counterpart of likeNewsComment: identical arguments, distinguished on the wire only by
      /// the message name.
      /// </summary>
      public LikeNewsCommentResponse unlikeNewsComment(string sessionId, int userId, int newsCommentId)
      {
        send_unlikeNewsComment(sessionId, userId, newsCommentId);
        return recv_unlikeNewsComment();
      }

      /// <summary>
      /// Writes unlikeNewsComment_args and flushes.
      /// </summary>
      public void send_unlikeNewsComment(string sessionId, int userId, int newsCommentId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("unlikeNewsComment", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new unlikeNewsComment_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.NewsCommentId = newsCommentId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads unlikeNewsComment_result. The MissingResult message names unlikeNewsComment.
      /// </summary>
      public LikeNewsCommentResponse recv_unlikeNewsComment()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new unlikeNewsComment_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "unlikeNewsComment failed: unknown result");
      }

      /// <summary>
      /// Requests the shop layout for languageId. The id is sent as given, with no lookup against
      /// listLanguages on this side.
      /// </summary>
      public ShopLayout getShopLayout(string sessionId, int languageId)
      {
        send_getShopLayout(sessionId, languageId);
        return recv_getShopLayout();
      }

      /// <summary>
      /// Writes getShopLayout_args with the session and language id.
      /// </summary>
      public void send_getShopLayout(string sessionId, int languageId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getShopLayout", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getShopLayout_args();
        args.SessionId = sessionId;
        args.LanguageId = languageId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the decoded ShopLayout from the success field.
      /// </summary>
      public ShopLayout recv_getShopLayout()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getShopLayout_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getShopLayout failed: unknown result");
      }

      /// <summary>
      /// Returns the recommendations for one user as a set, so no ordering can be relied on.
      /// </summary>
      public THashSet<ComicsSingleFriendRecommendation> getComicsSingleFriendRecommendations(string sessionId, int userId)
      {
        send_getComicsSingleFriendRecommendations(sessionId, userId);
        return recv_getComicsSingleFriendRecommendations();
      }

      /// <summary>
      /// Sends the session and user id under the name getComicsSingleFriendRecommendations.
      /// </summary>
      public void send_getComicsSingleFriendRecommendations(string sessionId, int userId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getComicsSingleFriendRecommendations", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getComicsSingleFriendRecommendations_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the set of ComicsSingleFriendRecommendation, or throws.
      /// </summary>
      public THashSet<ComicsSingleFriendRecommendation> recv_getComicsSingleFriendRecommendations()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getComicsSingleFriendRecommendations_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getComicsSingleFriendRecommendations failed: unknown result");
      }

      /// <summary>
      /// Needs only the session id and returns a set of SpecialPromotion.
      /// </summary>
      public THashSet<SpecialPromotion> getSpecialPromotions(string sessionId)
      {
        send_getSpecialPromotions(sessionId);
        return recv_getSpecialPromotions();
      }

      /// <summary>
      /// Writes getSpecialPromotions_args with the single session id field.
      /// </summary>
      public void send_getSpecialPromotions(string sessionId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getSpecialPromotions", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getSpecialPromotions_args();
        args.SessionId = sessionId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the decoded promotions, or throws what the reply carried.
      /// </summary>
      public THashSet<SpecialPromotion> recv_getSpecialPromotions()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getSpecialPromotions_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getSpecialPromotions failed: unknown result");
      }

      /// <summary>
      /// Opens an in-app payment for priceCategoryId and returns the PaymentTransaction from the
      /// server. The code here imposes no order on the later cancel or commit calls; each is an
      /// independent round trip.
      /// </summary>
      public PaymentTransaction beginInAppTransaction(string sessionId, int userId, int priceCategoryId)
      {
        send_beginInAppTransaction(sessionId, userId, priceCategoryId);
        return recv_beginInAppTransaction();
      }

      /// <summary>
      /// Writes beginInAppTransaction_args with the session, user and price category ids.
      /// </summary>
      public void send_beginInAppTransaction(string sessionId, int userId, int priceCategoryId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("beginInAppTransaction", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new beginInAppTransaction_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.PriceCategoryId = priceCategoryId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the PaymentTransaction only when the success flag is set. Any other reply ends in
      /// an exception, so a caller never gets a null-flagged partial transaction from this method.
      /// </summary>
      public PaymentTransaction recv_beginInAppTransaction()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new beginInAppTransaction_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "beginInAppTransaction failed: unknown result");
      }

      /// <summary>
      /// Void call that takes a transactionId string. It returns only after the server has
      /// acknowledged, or throws.
      /// </summary>
      public void cancelInAppTransaction(string sessionId, int userId, string transactionId)
      {
        send_cancelInAppTransaction(sessionId, userId, transactionId);
        recv_cancelInAppTransaction();
      }

      /// <summary>
      /// Writes cancelInAppTransaction_args with the session, user id and transaction id.
      /// </summary>
      public void send_cancelInAppTransaction(string sessionId, int userId, string transactionId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("cancelInAppTransaction", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new cancelInAppTransaction_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.TransactionId = transactionId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Only the ex flag is checked: a reply with no fields set counts as success for this void
      /// operation.
      /// </summary>
      public void recv_cancelInAppTransaction()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new cancelInAppTransaction_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.ex) {
          throw result.Ex;
        }
        return;
      }

      /// <summary>
      /// Sends the transaction id together with a PaymentReceipt and returns the resulting
      /// PaymentTransaction.
      /// </summary>
      public PaymentTransaction commitInAppTransaction(string sessionId, int userId, string transactionId, PaymentReceipt receipt)
      {
        send_commitInAppTransaction(sessionId, userId, transactionId, receipt);
        return recv_commitInAppTransaction();
      }

      /// <summary>
      /// The receipt is serialized as part of commitInAppTransaction_args. The four arguments go
      /// out in one flushed message.
      /// </summary>
      public void send_commitInAppTransaction(string sessionId, int userId, string transactionId, PaymentReceipt receipt)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("commitInAppTransaction", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new commitInAppTransaction_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.TransactionId = transactionId;
        args.Receipt = receipt;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes commitInAppTransaction_result. A reply without success or ex ends in MissingResult
      /// naming commitInAppTransaction.
      /// </summary>
      public PaymentTransaction recv_commitInAppTransaction()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new commitInAppTransaction_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "commitInAppTransaction failed: unknown result");
      }

      /// <summary>
      /// Requests the feed for userId, with count forwarded unchanged. Its bounds are not checked
      /// on the client.
      /// </summary>
      public GetUserFeedResponse getUserFeed(string sessionId, int userId, int count)
      {
        send_getUserFeed(sessionId, userId, count);
        return recv_getUserFeed();
      }

      /// <summary>
      /// Writes getUserFeed_args with the session, user id and count.
      /// </summary>
      public void send_getUserFeed(string sessionId, int userId, int count)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getUserFeed", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getUserFeed_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Count = count;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the GetUserFeedResponse from the success field, or throws.
      /// </summary>
      public GetUserFeedResponse recv_getUserFeed()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getUserFeed_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getUserFeed failed: unknown result");
      }

      /// <summary>
      /// Returns a List&lt;LeaderboardItem&gt;, so the server's ranking order is kept as it was
      /// written on the wire.
      /// </summary>
      public List<LeaderboardItem> getLeaderboard(string sessionId, int userId)
      {
        send_getLeaderboard(sessionId, userId);
        return recv_getLeaderboard();
      }

      /// <summary>
      /// Writes getLeaderboard_args with the session and user id.
      /// </summary>
      public void send_getLeaderboard(string sessionId, int userId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getLeaderboard", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getLeaderboard_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the ordered leaderboard list, or throws what the reply carried.
      /// </summary>
      public List<LeaderboardItem> recv_getLeaderboard()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getLeaderboard_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getLeaderboard failed: unknown result");
      }

      /// <summary>
      /// Void call that marks hiddenObjectId as found for userId and waits for the acknowledgement.
      /// </summary>
      public void markHiddenObjectAsFound(string sessionId, int userId, int hiddenObjectId)
      {
        send_markHiddenObjectAsFound(sessionId, userId, hiddenObjectId);
        recv_markHiddenObjectAsFound();
      }

      /// <summary>
      /// Writes markHiddenObjectAsFound_args with the three values and flushes.
      /// </summary>
      public void send_markHiddenObjectAsFound(string sessionId, int userId, int hiddenObjectId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("markHiddenObjectAsFound", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new markHiddenObjectAsFound_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.HiddenObjectId = hiddenObjectId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Completes silently unless the reply is an Exception-type message or carries ex. Calling it
      /// twice for the same object is left to the server to judge.
      /// </summary>
      public void recv_markHiddenObjectAsFound()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new markHiddenObjectAsFound_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.ex) {
          throw result.Ex;
        }
        return;
      }

      /// <summary>
      /// Returns the set of achievements available to userId.
      /// </summary>
      public THashSet<Achievement> getAvailableAchievements(string sessionId, int userId)
      {
        send_getAvailableAchievements(sessionId, userId);
        return recv_getAvailableAchievements();
      }

      /// <summary>
      /// Writes getAvailableAchievements_args with the session and user id.
      /// </summary>
      public void send_getAvailableAchievements(string sessionId, int userId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getAvailableAchievements", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getAvailableAchievements_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes a THashSet&lt;Achievement&gt;, or throws.
      /// </summary>
      public THashSet<Achievement> recv_getAvailableAchievements()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getAvailableAchievements_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getAvailableAchievements failed: unknown result");
      }

      /// <summary>
      /// Same types as getAvailableAchievements, but a separate operation that returns the
      /// achievements not yet marked viewed.
      /// </summary>
      public THashSet<Achievement> getNotViewedAchievements(string sessionId, int userId)
      {
        send_getNotViewedAchievements(sessionId, userId);
        return recv_getNotViewedAchievements();
      }

      /// <summary>
      /// Writes getNotViewedAchievements_args under its own message name.
      /// </summary>
      public void send_getNotViewedAchievements(string sessionId, int userId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getNotViewedAchievements", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getNotViewedAchievements_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads getNotViewedAchievements_result with the usual decision order.
      /// </summary>
      public THashSet<Achievement> recv_getNotViewedAchievements()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getNotViewedAchievements_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getNotViewedAchievements failed: unknown result");
      }

      /// <summary>
      /// Void call taking one achievementId. Marking several achievements needs one round trip
      /// each, unlike the id-set operations.
      /// </summary>
      public void markAchievementAsViewed(string sessionId, int userId, int achievementId)
      {
        send_markAchievementAsViewed(sessionId, userId, achievementId);
        recv_markAchievementAsViewed();
      }

      /// <summary>
      /// Writes markAchievementAsViewed_args with the three values.
      /// </summary>
      public void send_markAchievementAsViewed(string sessionId, int userId, int achievementId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("markAchievementAsViewed", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new markAchievementAsViewed_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.AchievementId = achievementId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Only ex is checked. An empty result struct means the server accepted the call.
      /// </summary>
      public void recv_markAchievementAsViewed()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new markAchievementAsViewed_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.ex) {
          throw result.Ex;
        }
        return;
      }

      /// <summary>
      /// Returns a GetAllFriendsResponse wrapper for userId instead of a bare collection.
      /// </summary>
      public GetAllFriendsResponse getAllFriends(string sessionId, int userId)
      {
        send_getAllFriends(sessionId, userId);
        return recv_getAllFriends();
      }

      /// <summary>
      /// Writes getAllFriends_args with the session and user id.
      /// </summary>
      public void send_getAllFriends(string sessionId, int userId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getAllFriends", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getAllFriends_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the GetAllFriendsResponse from the success field, or throws.
      /// </summary>
      public GetAllFriendsResponse recv_getAllFriends()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getAllFriends_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getAllFriends failed: unknown result");
      }

      /// <summary>
      /// Void call removing friendId from userId's friends. It blocks until acknowledged.
      /// </summary>
      public void removeFriend(string sessionId, int userId, int friendId)
      {
        send_removeFriend(sessionId, userId, friendId);
        recv_removeFriend();
      }

      /// <summary>
      /// Writes removeFriend_args with the three ids.
      /// </summary>
      public void send_removeFriend(string sessionId, int userId, int friendId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("removeFriend", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new removeFriend_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.FriendId = friendId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Completes normally unless an Exception-type message arrives or the ex flag is set.
      /// </summary>
      public void recv_removeFriend()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new removeFriend_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.ex) {
          throw result.Ex;
        }
        return;
      }

      /// <summary>
      /// Returns the FriendshipRequest the server created. Its send step is named
      /// send_sendFriendshipRequest, because send_ is prefixed to the operation name.
      /// </summary>
      public FriendshipRequest sendFriendshipRequest(string sessionId, int userId, int friendId)
      {
        send_sendFriendshipRequest(sessionId, userId, friendId);
        return recv_sendFriendshipRequest();
      }

      /// <summary>
      /// Writes sendFriendshipRequest_args with the session, user id and friend id.
      /// </summary>
      public void send_sendFriendshipRequest(string sessionId, int userId, int friendId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("sendFriendshipRequest", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new sendFriendshipRequest_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.FriendId = friendId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the FriendshipRequest, or throws what the reply carried.
      /// </summary>
      public FriendshipRequest recv_sendFriendshipRequest()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new sendFriendshipRequest_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "sendFriendshipRequest failed: unknown result");
      }

      /// <summary>
      /// Void call that identifies the friendship request by requestId, not by the other user's id.
      /// </summary>
      public void cancelFriendshipRequest(string sessionId, int userId, int requestId)
      {
        send_cancelFriendshipRequest(sessionId, userId, requestId);
        recv_cancelFriendshipRequest();
      }

      /// <summary>
      /// Writes cancelFriendshipRequest_args and flushes.
      /// </summary>
      public void send_cancelFriendshipRequest(string sessionId, int userId, int requestId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("cancelFriendshipRequest", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new cancelFriendshipRequest_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.RequestId = requestId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Only the ex flag matters for this void reply.
      /// </summary>
      public void recv_cancelFriendshipRequest()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new cancelFriendshipRequest_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.ex) {
          throw result.Ex;
        }
        return;
      }

      /// <summary>
      /// Takes the same arguments as cancelFriendshipRequest and rejectFriendshipRequest; only the
      /// message name tells the three apart on the wire.
      /// </summary>
      public void acceptFriendshipRequest(string sessionId, int userId, int requestId)
      {
        send_acceptFriendshipRequest(sessionId, userId, requestId);
        recv_acceptFriendshipRequest();
      }

      /// <summary>
      /// Writes acceptFriendshipRequest_args under the name acceptFriendshipRequest.
      /// </summary>
      public void send_acceptFriendshipRequest(string sessionId, int userId, int requestId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("acceptFriendshipRequest", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new acceptFriendshipRequest_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.RequestId = requestId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Completes normally when neither an exception message nor ex is present.
      /// </summary>
      public void recv_acceptFriendshipRequest()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new acceptFriendshipRequest_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.ex) {
          throw result.Ex;
        }
        return;
      }

      /// <summary>
      /// Void call that refuses the request with id requestId.
      /// </summary>
      public void rejectFriendshipRequest(string sessionId, int userId, int requestId)
      {
        send_rejectFriendshipRequest(sessionId, userId, requestId);
        recv_rejectFriendshipRequest();
      }

      /// <summary>
      /// Writes rejectFriendshipRequest_args and flushes.
      /// </summary>
      public void send_rejectFriendshipRequest(string sessionId, int userId, int requestId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("rejectFriendshipRequest", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new rejectFriendshipRequest_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.RequestId = requestId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads rejectFriendshipRequest_result and rethrows ex if it is set.
      /// </summary>
      public void recv_rejectFriendshipRequest()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new rejectFriendshipRequest_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.ex) {
          throw result.Ex;
        }
        return;
      }

      /// <summary>
      /// Takes a List&lt;int&gt;, not a set, so duplicate ids are kept and sent as many times as
      /// they occur: a list of 4, 4 and 9 goes out as three elements.
      /// </summary>
      public void markFriendshipNotificationAsViewed(string sessionId, int userId, List<int> notificationIds)
      {
        send_markFriendshipNotificationAsViewed(sessionId, userId, notificationIds);
        recv_markFriendshipNotificationAsViewed();
      }

      /// <summary>
      /// Writes markFriendshipNotificationAsViewed_args with the session, the user id and the id
      /// list in its given order.
      /// </summary>
      public void send_markFriendshipNotificationAsViewed(string sessionId, int userId, List<int> notificationIds)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("markFriendshipNotificationAsViewed", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new markFriendshipNotificationAsViewed_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.NotificationIds = notificationIds;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// A void reply: success is simply the absence of an exception message and of ex.
      /// </summary>
      public void recv_markFriendshipNotificationAsViewed()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new markFriendshipNotificationAsViewed_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.ex) {
          throw result.Ex;
        }
        return;
      }

      /// <summary>
      /// Sends a text pattern and a list of SearchCategory values. The pattern is not escaped or
      /// trimmed here, and an empty category list is sent as is.
      /// </summary>
      public SearchResult search(string sessionId, string pattern, List<SearchCategory> categories)
      {
        send_search(sessionId, pattern, categories);
        return recv_search();
      }

      /// <summary>
      /// Writes search_args with the three values under the short message name search.
      /// </summary>
      public void send_search(string sessionId, string pattern, List<SearchCategory> categories)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("search", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new search_args();
        args.SessionId = sessionId;
        args.Pattern = pattern;
        args.Categories = categories;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the SearchResult from the success field. Any filtering by category happens on the
      /// server.
      /// </summary>
      public SearchResult recv_search()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new search_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "search failed: unknown result");
      }

      /// <summary>
      /// Returns the user's support messages as a List, so the server's ordering is kept.
      /// </summary>
      public List<SupportMessage> getSupportMessages(string sessionId, int userId)
      {
        send_getSupportMessages(sessionId, userId);
        return recv_getSupportMessages();
      }

      /// <summary>
      /// Writes getSupportMessages_args with the session and user id.
      /// </summary>
      public void send_getSupportMessages(string sessionId, int userId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getSupportMessages", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getSupportMessages_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the List&lt;SupportMessage&gt;, or throws.
      /// </summary>
      public List<SupportMessage> recv_getSupportMessages()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getSupportMessages_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getSupportMessages failed: unknown result");
      }

      /// <summary>
      /// Void call taking a set of message ids. Unlike markFriendshipNotificationAsViewed,
      /// duplicate ids collapse before sending.
      /// </summary>
      public void markViewedSupportMessages(string sessionId, int userId, THashSet<int> ids)
      {
        send_markViewedSupportMessages(sessionId, userId, ids);
        recv_markViewedSupportMessages();
      }

      /// <summary>
      /// Writes markViewedSupportMessages_args with the session, the user and the id set.
      /// </summary>
      public void send_markViewedSupportMessages(string sessionId, int userId, THashSet<int> ids)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("markViewedSupportMessages", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new markViewedSupportMessages_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Ids = ids;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Only ex is checked on this void reply.
      /// </summary>
      public void recv_markViewedSupportMessages()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new markViewedSupportMessages_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.ex) {
          throw result.Ex;
        }
        return;
      }

      /// <summary>
      /// Sends a SendSupportMessageRequest and returns the SupportMessage the server stored.
      /// </summary>
      public SupportMessage sendSupportMessage(string sessionId, int userId, SendSupportMessageRequest request)
      {
        send_sendSupportMessage(sessionId, userId, request);
        return recv_sendSupportMessage();
      }

      /// <summary>
      /// Writes sendSupportMessage_args with the three values and flushes.
      /// </summary>
      public void send_sendSupportMessage(string sessionId, int userId, SendSupportMessageRequest request)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("sendSupportMessage", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new sendSupportMessage_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Request = request;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the SupportMessage from the success field, or throws.
      /// </summary>
      public SupportMessage recv_sendSupportMessage()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new sendSupportMessage_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "sendSupportMessage failed: unknown result");
      }

      /// <summary>
      /// Session-only query returning an ordered List&lt;Bundle&gt;.
      /// </summary>
      public List<Bundle> getBundles(string sessionId)
      {
        send_getBundles(sessionId);
        return recv_getBundles();
      }

      /// <summary>
      /// Writes getBundles_args with just the session id.
      /// </summary>
      public void send_getBundles(string sessionId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getBundles", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getBundles_args();
        args.SessionId = sessionId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the bundles list, or throws what the reply carried.
      /// </summary>
      public List<Bundle> recv_getBundles()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getBundles_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getBundles failed: unknown result");
      }

      /// <summary>
      /// Session-only query returning the available subscriptions as an ordered list.
      /// </summary>
      public List<Subscription> getAvailableSubscriptions(string sessionId)
      {
        send_getAvailableSubscriptions(sessionId);
        return recv_getAvailableSubscriptions();
      }

      /// <summary>
      /// Writes getAvailableSubscriptions_args and flushes.
      /// </summary>
      public void send_getAvailableSubscriptions(string sessionId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("getAvailableSubscriptions", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new getAvailableSubscriptions_args();
        args.SessionId = sessionId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the List&lt;Subscription&gt;, or throws.
      /// </summary>
      public List<Subscription> recv_getAvailableSubscriptions()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new getAvailableSubscriptions_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "getAvailableSubscriptions failed: unknown result");
      }

      /// <summary>
      /// Five arguments: the session, the user, the localized single, the localized series and the
      /// price category, all forwarded as given. The result is a PaymentTransaction like the other
      /// purchase operations return.
      /// </summary>
      public PaymentTransaction purchaseSingle(string sessionId, int userId, int localizedSingleId, int localizedSeriesId, int priceCategoryId)
      {
        send_purchaseSingle(sessionId, userId, localizedSingleId, localizedSeriesId, priceCategoryId);
        return recv_purchaseSingle();
      }

      /// <summary>
      /// Writes purchaseSingle_args. Both the single id and the series id are sent, and deciding
      /// how they relate is left to the server.
      /// </summary>
      public void send_purchaseSingle(string sessionId, int userId, int localizedSingleId, int localizedSeriesId, int priceCategoryId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("purchaseSingle", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new purchaseSingle_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.LocalizedSingleId = localizedSingleId;
        args.LocalizedSeriesId = localizedSeriesId;
        args.PriceCategoryId = priceCategoryId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Returns the PaymentTransaction from the success field. A reply with neither field ends in
      /// MissingResult naming purchaseSingle.
      /// </summary>
      public PaymentTransaction recv_purchaseSingle()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new purchaseSingle_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "purchaseSingle failed: unknown result");
      }

      /// <summary>
      /// Identifies the subscription with a SubscriptionIdentity struct instead of an int id, and
      /// sends it with the price category.
      /// </summary>
      public PaymentTransaction purchaseSubscription(string sessionId, int userId, SubscriptionIdentity identity, int priceCategoryId)
      {
        send_purchaseSubscription(sessionId, userId, identity, priceCategoryId);
        return recv_purchaseSubscription();
      }

      /// <summary>
      /// Writes purchaseSubscription_args with the four values and flushes.
      /// </summary>
      public void send_purchaseSubscription(string sessionId, int userId, SubscriptionIdentity identity, int priceCategoryId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("purchaseSubscription", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new purchaseSubscription_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.Identity = identity;
        args.PriceCategoryId = priceCategoryId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Decodes the PaymentTransaction for the subscription purchase, or throws.
      /// </summary>
      public PaymentTransaction recv_purchaseSubscription()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new purchaseSubscription_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "purchaseSubscription failed: unknown result");
      }

      /// <summary>
      /// Buys bundleId at priceCategoryId for userId and returns the PaymentTransaction from the
      /// server.
      /// </summary>
      public PaymentTransaction purchaseBundle(string sessionId, int userId, int bundleId, int priceCategoryId)
      {
        send_purchaseBundle(sessionId, userId, bundleId, priceCategoryId);
        return recv_purchaseBundle();
      }

      /// <summary>
      /// Writes purchaseBundle_args with the four values.
      /// </summary>
      public void send_purchaseBundle(string sessionId, int userId, int bundleId, int priceCategoryId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("purchaseBundle", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new purchaseBundle_args();
        args.SessionId = sessionId;
        args.UserId = userId;
        args.BundleId = bundleId;
        args.PriceCategoryId = priceCategoryId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// Reads purchaseBundle_result with the usual order of exception message, success, ex and
      /// MissingResult.
      /// </summary>
      public PaymentTransaction recv_purchaseBundle()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new purchaseBundle_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.success) {
          return result.Success;
        }
        if (result.__isset.ex) {
          throw result.Ex;
        }
        throw new Thrift.TApplicationException(Thrift.TApplicationException.ExceptionType.MissingResult, "purchaseBundle failed: unknown result");
      }

      /// <summary>
      /// Takes no userId, unlike cancelInAppTransaction; only the session and the transaction id
      /// string are sent.
      /// </summary>
      public void cancelPaymentTransaction(string sessionId, string transactionId)
      {
        send_cancelPaymentTransaction(sessionId, transactionId);
        recv_cancelPaymentTransaction();
      }

      /// <summary>
      /// Writes cancelPaymentTransaction_args and flushes.
      /// </summary>
      public void send_cancelPaymentTransaction(string sessionId, string transactionId)
      {
        oprot_.WriteMessageBegin(new Thrift.Protocol.TMessage("cancelPaymentTransaction", Thrift.Protocol.TMessageType.Call, seqid_));
        var args = new cancelPaymentTransaction_args();
        args.SessionId = sessionId;
        args.TransactionId = transactionId;
        args.Write(oprot_);
        oprot_.WriteMessageEnd();
        oprot_.Transport.Flush();
      }

      /// <summary>
      /// A void reply: it completes unless an Exception-type message arrives or ex is set.
      /// </summary>
      public void recv_cancelPaymentTransaction()
      {
        Thrift.Protocol.TMessage msg = iprot_.ReadMessageBegin();
        if (msg.Type == Thrift.Protocol.TMessageType.Exception) {
          Thrift.TApplicationException x = Thrift.TApplicationException.Read(iprot_);
          iprot_.ReadMessageEnd();
          throw x;
        }
        var result = new cancelPaymentTransaction_result();
        result.Read(iprot_);
        iprot_.ReadMessageEnd();
        if (result.__isset.ex) {
          throw result.Ex;
        }
        return;
      }

      /// <summary>
      /// Commits transactionId with a PaymentReceipt and no userId. It writes the request, blocks
      /// in the matching receive step, and returns the PaymentTransaction decoded from the reply.
      /// </summary>
      public PaymentTransaction commitPaymentTransaction(string sessionId, string transactionId, PaymentReceipt receipt)
      {
        send_commitPaymentTransaction(sessionId, transactionId, receipt);
        return recv_commitPaymentTransaction();
      }
    }
  }
}
