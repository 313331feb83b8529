// Stand-in for the old synchronous Apache Thrift C# library (namespace Thrift.Transport): the
// transport base, the HTTP client transport in the form EvdaLor's NetworkService builds it, and a
// memory buffer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace Thrift.Transport
{
    public class TTransportException : TException
    {
        public TTransportException(string message) : base(message) { }
    }

    public abstract class TTransport : IDisposable
    {
        public abstract int Read(byte[] buf, int off, int len);
        public abstract void Write(byte[] buf, int off, int len);

        public virtual void Flush()
        {
        }

        public int ReadAll(byte[] buf, int off, int len)
        {
            int got = 0;
            while (got < len)
            {
                int ret = Read(buf, off + got, len - got);
                if (ret <= 0)
                    throw new TTransportException("Cannot read, remote side has closed");
                got += ret;
            }
            return got;
        }

        public virtual void Dispose()
        {
        }
    }

    /// <summary>
    /// Write buffers the request; Flush POSTs it with the headers and keeps the reply for Read.
    /// </summary>
    public class THttpClient : TTransport
    {
        private readonly Uri uri;
        private readonly int defaultTimeout;
        private readonly List<KeyValuePair<string, string>> headers;
        private int timeout;
        private MemoryStream outputStream = new MemoryStream();
        private Stream inputStream = Stream.Null;

        public THttpClient(string url, int timeoutMs, List<KeyValuePair<string, string>> headers)
        {
            uri = new Uri(url);
            defaultTimeout = timeout = timeoutMs;
            this.headers = headers ?? new List<KeyValuePair<string, string>>();
        }

        /// <summary>A timeout of zero or less falls back to the one given at construction.</summary>
        public void SetCustomTimeout(int ms)
        {
            timeout = ms > 0 ? ms : defaultTimeout;
        }

        public override int Read(byte[] buf, int off, int len) => inputStream.Read(buf, off, len);

        public override void Write(byte[] buf, int off, int len) => outputStream.Write(buf, off, len);

        public override void Flush()
        {
            var body = outputStream.ToArray();
            outputStream = new MemoryStream();
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.Method = "POST";
            request.ContentType = "application/x-thrift";
            request.Accept = "application/x-thrift";
            request.Timeout = timeout;
            request.ReadWriteTimeout = timeout;
            foreach (var header in headers)
                request.Headers[header.Key] = header.Value;
            request.ContentLength = body.Length;
            using (var requestStream = request.GetRequestStream())
                requestStream.Write(body, 0, body.Length);
            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var responseStream = response.GetResponseStream())
                {
                    var reply = new MemoryStream();
                    responseStream.CopyTo(reply);
                    reply.Position = 0;
                    inputStream = reply;
                }
            }
            catch (WebException ex)
            {
                throw new TTransportException(ex.Message);
            }
        }
    }

    /// <summary>Reads what it was built with, or what was written to it; GetBuffer returns all that was written.</summary>
    public class TMemoryBuffer : TTransport
    {
        private readonly MemoryStream stream;

        public TMemoryBuffer()
        {
            stream = new MemoryStream();
        }

        public TMemoryBuffer(byte[] buf)
        {
            stream = new MemoryStream(buf);
        }

        public override int Read(byte[] buf, int off, int len) => stream.Read(buf, off, len);

        public override void Write(byte[] buf, int off, int len)
        {
            // Writing appends, so a buffer may be written and then read back from its start.
            long readPosition = stream.Position;
            stream.Seek(0, SeekOrigin.End);
            stream.Write(buf, off, len);
            stream.Position = readPosition;
        }

        public byte[] GetBuffer() => stream.ToArray();
    }
}
