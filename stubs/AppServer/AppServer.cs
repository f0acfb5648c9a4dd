// Stand-in for the application server that KNmSimin calls, which can't be had here. It speaks the
// net.tcp wire format itself (.NET Message Framing, duplex session mode, binary session encoding) and
// hands each request to the PayrollService object of its connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
using System.Xml;
using KNmSiminBD.ServiceReference;

namespace StubAppServer
{
    public class AppServer
    {
        const string Ns = "http://kactus";
        TcpListener listener;
        readonly List<TcpClient> clients = new List<TcpClient>();

        /// <summary>
        /// Listens on 127.0.0.1 at the port given (0 takes a free one) and returns that port.
        /// </summary>
        public int Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            TcpListener current = listener;
            Task.Run(() => Accept(current));
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        /// <summary>
        /// Closes the listener and every open connection, dropping their sessions.
        /// </summary>
        public void Stop()
        {
            listener.Stop();
            lock (clients)
            {
                foreach (TcpClient client in clients)
                    client.Close();
                clients.Clear();
            }
        }

        void Accept(TcpListener current)
        {
            try
            {
                while (true)
                {
                    TcpClient client = current.AcceptTcpClient();
                    lock (clients)
                        clients.Add(client);
                    Task.Run(() => Serve(client));
                }
            }
            catch (SocketException)
            {
                // The listener was stopped.
            }
        }

        /// <summary>
        /// One session: the preamble, then one sized envelope answered for each request, until the end record.
        /// </summary>
        void Serve(TcpClient client)
        {
            MessageEncoder encoder = new BinaryMessageEncodingBindingElement().CreateMessageEncoderFactory().CreateSessionEncoder();
            BufferManager buffers = BufferManager.CreateBufferManager(0, int.MaxValue);
            var service = new PayrollService();
            try
            {
                Stream stream = client.GetStream();
                ReadPreamble(stream);
                stream.WriteByte(0x0B);
                int record;
                while ((record = stream.ReadByte()) == 0x06)
                {
                    int size = ReadSize(stream);
                    byte[] data = buffers.TakeBuffer(size);
                    stream.ReadExactly(data, 0, size);
                    Message request = encoder.ReadMessage(new ArraySegment<byte>(data, 0, size), buffers, encoder.ContentType);
                    ArraySegment<byte> reply = encoder.WriteMessage(Dispatch(service, request), int.MaxValue, buffers);
                    stream.WriteByte(0x06);
                    WriteSize(stream, reply.Count);
                    stream.Write(reply.Array, reply.Offset, reply.Count);
                }
                if (record == 0x07)
                    stream.WriteByte(0x07);
            }
            catch (Exception ex) when (ex is IOException || ex is ObjectDisposedException)
            {
                // The connection was dropped.
            }
            finally
            {
                lock (clients)
                    clients.Remove(client);
                client.Close();
            }
        }

        static void ReadPreamble(Stream stream)
        {
            int record;
            while ((record = stream.ReadByte()) != 0x0C)
            {
                // The version, mode, via and encoding are read and dropped, so this stub takes any
                // values, where a WCF net.tcp listener checks each of them against its endpoint
                // and answers one it does not support with a framing fault record before closing.
                switch (record)
                {
                    case 0x00: stream.ReadExactly(new byte[2]); break;        // version
                    case 0x01: case 0x03: stream.ReadByte(); break;          // mode, known encoding
                    case 0x02: stream.ReadExactly(new byte[ReadSize(stream)]); break; // via
                    default: throw new IOException("Unexpected preamble record " + record);
                }
            }
        }

        static int ReadSize(Stream stream)
        {
            int size = 0;
            for (int shift = 0; ; shift += 7)
            {
                int b = stream.ReadByte();
                if (b < 0)
                    throw new EndOfStreamException();
                size |= (b & 0x7F) << shift;
                if (b < 0x80)
                    return size;
            }
        }

        static void WriteSize(Stream stream, int size)
        {
            for (; size >= 0x80; size >>= 7)
                stream.WriteByte((byte)(size | 0x80));
            stream.WriteByte((byte)size);
        }

        static DataContractSerializer Serializer(Type type, string name)
        {
            return new DataContractSerializer(type.IsByRef ? type.GetElementType() : type, name, Ns, new[] { typeof(object[]) });
        }

        /// <summary>
        /// Calls the operation named by the action's last part with the in and ref parameters of the
        /// request body; its result, ref and out parameters go back in the reply, an exception as a fault.
        /// </summary>
        static Message Dispatch(PayrollService service, Message request)
        {
            string action = request.Headers.Action;
            string op = action.Substring(action.LastIndexOf('/') + 1);
            MethodInfo method = typeof(IPayrollService).GetMethod(op);
            ParameterInfo[] parameters = method.GetParameters();
            object[] args = new object[parameters.Length];
            using (XmlDictionaryReader body = request.GetReaderAtBodyContents())
            {
                body.ReadStartElement(op, Ns);
                for (int i = 0; i < parameters.Length; i++)
                    if (!parameters[i].IsOut)
                        args[i] = Serializer(parameters[i].ParameterType, parameters[i].Name).ReadObject(body);
            }
            Message reply;
            try
            {
                object result = method.Invoke(service, args);
                reply = Message.CreateMessage(request.Version, action + "Response", new ReplyBody(method, result, args));
            }
            catch (TargetInvocationException ex)
            {
                reply = Message.CreateMessage(request.Version, new FaultCode("Sender"), ex.InnerException.Message, action);
            }
            reply.Headers.RelatesTo = request.Headers.MessageId;
            return reply;
        }

        class ReplyBody : BodyWriter
        {
            readonly MethodInfo method;
            readonly object result;
            readonly object[] args;

            public ReplyBody(MethodInfo method, object result, object[] args) : base(true)
            {
                this.method = method;
                this.result = result;
                this.args = args;
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                writer.WriteStartElement(method.Name + "Response", Ns);
                if (method.ReturnType != typeof(void))
                    Serializer(method.ReturnType, method.Name + "Result").WriteObject(writer, result);
                ParameterInfo[] parameters = method.GetParameters();
                for (int i = 0; i < parameters.Length; i++)
                    if (parameters[i].ParameterType.IsByRef)
                        Serializer(parameters[i].ParameterType, parameters[i].Name).WriteObject(writer, args[i]);
                writer.WriteEndElement();
            }
        }
    }
}
