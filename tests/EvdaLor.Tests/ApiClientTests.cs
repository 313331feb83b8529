/*
 * Round-trip tests for the generated Thrift API over the JSON protocol, all in memory. Two tests
 * write a reply message the way the Processor would and let a Client read it back, checking nested
 * values and a declared exception. The third chains Client, LoopbackTransport and Processor, with
 * a DispatchProxy that records each call in place of a real service. It then calls every interface
 * method and compares the arguments the service received with the ones the Client sent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using EvdaLor.API;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using Xunit;

namespace EvdaLor.Tests
{
    public class ApiClientTests
    {
        /// <summary>Writes a reply message the way the Processor does, into a fresh buffer.</summary>
        private static TMemoryBuffer Reply(string method, TBase result)
        {
            // The same buffer is later handed to a Client, which reads back what was written here.
            var buffer = new TMemoryBuffer();
            var prot = new TJSONProtocol(buffer);
            prot.WriteMessageBegin(new TMessage(method, TMessageType.Reply, 0));
            result.Write(prot);
            prot.WriteMessageEnd();
            return buffer;
        }

        [Fact]
        public void ClientReadsBackAReplyWithNestedStructsAndSets()
        {
            var details = new ComicsSingleDetails
            {
                LocalizedSingleId = new Identity { Id = 12, Version = 3L },
                SingleId = 5,
                Title = "The Night Watch, issue 1",
                Rating = new RatingDetails { Rating = 4.5, NumberOfReviews = 8 },
                EpisodeNumbers = new List<SeriesEpisodeNumber> { new SeriesEpisodeNumber { Id = 1, LocalizedSeriesId = 2, EpisodeNumber = 1, HasEpisodeNumber = true, StoryType = StoryType.Main } },
                AgeRating = new AgeRating { Id = 3, Code = "12+" },
                ContentVersion = 1L << 40,
                IsBook = false,
                Authors = new THashSet<ComicsAuthor> { new ComicsAuthor { Id = 1, Name = "Writer" }, new ComicsAuthor { Id = 2, Name = "Artist" } },
                RelatedSingles = new THashSet<Identity> { new Identity { Id = 13, Version = 1L } },
            };
            // The Success field of the result carries a set that holds the single details struct.
            var buffer = Reply("loadSingleDetails", new ServerApi.loadSingleDetails_result { Success = new THashSet<ComicsSingleDetails> { details } });

            // Only the receive half is called, since the reply is already waiting in the buffer.
            var read = new ServerApi.Client(new TJSONProtocol(buffer)).recv_loadSingleDetails();

            var single = Assert.Single(read);
            // The whole struct must survive the trip, including the nested sets and list.
            Assert.Equal(details, single);
            Assert.Equal(2, single.Authors.Count);
            Assert.Equal(4.5, single.Rating.Rating);
            // 1L << 40 is 1099511627776, beyond the Int32 range, so this checks that a 64-bit
            // field comes back whole.
            Assert.Equal(1L << 40, single.ContentVersion);
            // Description was never set, so its isset flag must stay false after reading.
            Assert.False(single.__isset.description);
        }

        [Fact]
        public void ClientRecvThrowsTheDeclaredException()
        {
            // A result with Ex set and no Success value; recv must throw Ex instead of returning.
            var buffer = Reply("getUserLibrary", new ServerApi.getUserLibrary_result { Ex = new APIException(Error.UNAUTHORISED, "no session") });

            var ex = Assert.Throws<APIException>(() => new ServerApi.Client(new TJSONProtocol(buffer)).recv_getUserLibrary());

            Assert.Equal(Error.UNAUTHORISED, ex.Error);
            Assert.Equal("no session", ex.Message);
        }

        /// <summary>
        /// Every Iface method once, blocking, through a Client whose transport hands each request to
        /// the Processor: the Processor must know the name, read the arguments the Client wrote and
        /// answer with a result the Client reads.
        /// </summary>
        [Fact]
        public void ProcessorAnswersEveryClientCall()
        {
            // The proxy both implements Iface and is a RecordingApi, so the cast through object
            // reaches the recorded call and arguments.
            var api = DispatchProxy.Create<ServerApi.Iface, RecordingApi>();
            var recorder = (RecordingApi)(object)api;
            // A call flows from Client through TJSONProtocol and LoopbackTransport into the
            // Processor, which calls the recording proxy and writes the reply back the same way.
            var client = new ServerApi.Client(new TJSONProtocol(new LoopbackTransport(new ServerApi.Processor(api))));
            var methods = typeof(ServerApi.Iface).GetMethods();
            // Pins the size of the interface, so the test notices if methods are added or removed.
            Assert.Equal(90, methods.Length);

            foreach (var method in methods)
            {
                var args = method.GetParameters().Select(p => Sample(p.ParameterType)).ToArray();
                // The Client implements Iface, so reflection can invoke each interface method on
                // it.
                var returned = method.Invoke(client, args);

                Assert.Equal(method.Name, recorder.Called.Name);
                for (int i = 0; i < args.Length; i++)
                    Assert.True(args[i] is IEnumerable a && !(a is string) ? TCollections.Equals(a, (IEnumerable)recorder.Args[i]) : Equals(args[i], recorder.Args[i]), method.Name + " argument " + i);
                if (method.ReturnType != typeof(void))
                    Assert.IsType(method.ReturnType, returned);
            }

            // From now on the proxy throws, so the Processor must send the declared exception and
            // the Client must rethrow it with its error code.
            recorder.Throw = new APIException(Error.NOT_FOUND, "no such friend");
            var ex = Assert.Throws<APIException>(() => client.removeFriend("s", 1, 2));
            Assert.Equal(Error.NOT_FOUND, ex.Error);
        }

        private static object Sample(Type type)
        {
            if (type == typeof(string)) return "s";
            if (type == typeof(int)) return 7;
            // Picks index 1 of Enum.GetValues, the second value in ascending order.
            if (type.IsEnum) return Enum.GetValues(type).GetValue(1);
            if (type == typeof(THashSet<int>)) return new THashSet<int> { 1, 2 };
            if (type == typeof(List<int>)) return new List<int> { 3, 4 };
            if (type == typeof(NotificationSettings)) return new NotificationSettings(new THashSet<SeriesSubscription> { new SeriesSubscription(9, true) });
            // A round-tripped struct is a new object, so a type without its own Equals would
            // compare by reference and fail; such types get null, and null equals null.
            if (typeof(TBase).IsAssignableFrom(type)) return type.GetMethods().Any(m => m.Name == "Equals" && m.DeclaringType == type) ? Activator.CreateInstance(type) : null;
            // Anything else, such as a list of structs, is an empty instance from its
            // parameterless constructor.
            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// Keeps only the most recent call and its arguments; once Throw is set, every later call
        /// throws it.
        /// </summary>
        public class RecordingApi : DispatchProxy
        {
            public MethodInfo Called;
            public object[] Args;
            public Exception Throw;

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                Called = targetMethod;
                Args = args;
                if (Throw != null)
                    throw Throw;
                // Void methods return null; a null from Sample for a struct type is replaced by an
                // empty instance, so a non-void method always returns a value.
                return targetMethod.ReturnType == typeof(void) ? null : Sample(targetMethod.ReturnType) ?? Activator.CreateInstance(targetMethod.ReturnType);
            }
        }

        /// <summary>Like THttpClient, but Flush hands the request to a Processor in place of a server.</summary>
        private class LoopbackTransport : TTransport
        {
            private readonly TProcessor processor;
            private MemoryStream request = new MemoryStream();
            private Stream reply = Stream.Null;

            public LoopbackTransport(TProcessor processor)
            {
                this.processor = processor;
            }

            /// <summary>
            /// Until the first Flush, the reply is Stream.Null, so reads return nothing.
            /// </summary>
            public override int Read(byte[] buf, int off, int len) => reply.Read(buf, off, len);

            public override void Write(byte[] buf, int off, int len) => request.Write(buf, off, len);

            /// <summary>
            /// Runs the whole buffered request through the Processor synchronously and starts a new
            /// request buffer; the next reads then return the Processor's output.
            /// </summary>
            public override void Flush()
            {
                var output = new TMemoryBuffer();
                processor.Process(new TJSONProtocol(new TMemoryBuffer(request.ToArray())), new TJSONProtocol(output));
                request = new MemoryStream();
                reply = new MemoryStream(output.GetBuffer());
            }
        }
    }
}
