// TelteTor.ServiceModel.SogouHeadersBehavior: a client-side WCF endpoint behaviour for the Sogou SOAP
// proxies (src/AccountService, CpcService, CpcGrpService, ...). Mono's WCF gets message-contract headers
// of [XmlSerializerFormat] operations wrong: it writes the AuthHeader SOAP header with the
// DataContractSerializer (wrong namespace and order, i:nil), and it never reads the ResHeader SOAP header
// back, so ResHeader is always null. This behaviour wraps each operation's client formatter: on the way
// out it replaces each request header (AuthHeader) with one written by XmlSerializer from the request's
// header field; on the way back it reads each reply header (ResHeader) with XmlSerializer and puts it into
// the response's header field when the inner formatter left it null.
// Two more Mono problems are handled here as well: Mono builds new XmlSerializer assemblies for the
// formatters of every new client (the callers create one client per call, so memory grows without end),
// and it can fail ("Invalid serialization assembly") or crash when several are built at once from pool
// threads. So the wrapped formatter of each operation is made once and shared by all later clients of the
// same contract, and all calls into it are serialised by one lock (only XML work is done under it: the
// binding must stay in the default Buffered transfer mode).
// It is switched on from App.config (a behaviorExtension "sogouHeaders" pointing at
// SogouHeadersBehaviorElement, used by the endpoints' behaviorConfiguration); callers are unchanged.
// On .NET Framework the formatters are not yet set when endpoint behaviours run, so it does nothing there;
// where it does run, it writes and reads the same XML that .NET itself would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Xml;
using System.Xml.Serialization;

namespace TelteTor.ServiceModel
{
    /// <summary>The App.config element (&lt;behaviorExtensions&gt;&lt;add name="sogouHeaders" type="..."/&gt;).</summary>
    public sealed class SogouHeadersBehaviorElement : BehaviorExtensionElement
    {
        public override Type BehaviorType
        {
            get { return typeof(SogouHeadersBehavior); }
        }

        protected override object CreateBehavior()
        {
            return new SogouHeadersBehavior();
        }
    }

    /// <summary>Wraps (once per contract and operation) the client formatter of every XmlSerializer operation.</summary>
    public sealed class SogouHeadersBehavior : IEndpointBehavior
    {
        // One wrapped formatter per contract type and operation, shared by every client made after the first.
        private static readonly Dictionary<string, SogouHeadersFormatter> SharedFormatters = new Dictionary<string, SogouHeadersFormatter>();

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            foreach (OperationDescription operation in endpoint.Contract.Operations)
            {
                if (operation.Behaviors.Find<XmlSerializerOperationBehavior>() == null)
                {
                    continue;
                }
                ClientOperation clientOperation = FindClientOperation(clientRuntime, operation.Name);
                if (clientOperation == null || clientOperation.Formatter == null || clientOperation.Formatter is SogouHeadersFormatter)
                {
                    continue;
                }
                string key = endpoint.Contract.ContractType.AssemblyQualifiedName + "|" + operation.Name;
                SogouHeadersFormatter formatter;
                lock (SharedFormatters)
                {
                    if (!SharedFormatters.TryGetValue(key, out formatter))
                    {
                        HeaderPart[] requestHeaders = HeaderPart.For(operation, MessageDirection.Input);
                        HeaderPart[] replyHeaders = HeaderPart.For(operation, MessageDirection.Output);
                        formatter = new SogouHeadersFormatter(clientOperation.Formatter, requestHeaders, replyHeaders);
                        SharedFormatters.Add(key, formatter);
                    }
                }
                clientOperation.Formatter = formatter;
            }
        }

        private static ClientOperation FindClientOperation(ClientRuntime clientRuntime, string name)
        {
            foreach (ClientOperation clientOperation in clientRuntime.Operations)
            {
                if (clientOperation.Name == name)
                {
                    return clientOperation;
                }
            }
            return null;
        }
    }

    /// <summary>One [MessageHeader] member of a message contract, with its XmlSerializer.</summary>
    internal sealed class HeaderPart
    {
        private static readonly Dictionary<string, XmlSerializer> Serializers = new Dictionary<string, XmlSerializer>();
        private static readonly XmlSerializerNamespaces NoNamespaces = CreateNoNamespaces();

        public readonly Type Owner;
        public readonly string Name;
        public readonly string Namespace;
        private readonly FieldInfo field;
        private readonly PropertyInfo property;
        private readonly Type type;
        private XmlSerializer serializer;

        private HeaderPart(Type owner, string name, string ns, MemberInfo member)
        {
            Owner = owner;
            Name = name;
            Namespace = ns ?? string.Empty;
            field = member as FieldInfo;
            property = member as PropertyInfo;
            type = field != null ? field.FieldType : property.PropertyType;
        }

        public static HeaderPart[] For(OperationDescription operation, MessageDirection direction)
        {
            List<HeaderPart> parts = new List<HeaderPart>();
            foreach (MessageDescription message in operation.Messages)
            {
                if (message.Direction != direction || message.MessageType == null)
                {
                    continue;
                }
                foreach (MessageHeaderDescription header in message.Headers)
                {
                    MemberInfo member = header.MemberInfo;
                    if (!(member is FieldInfo) && !(member is PropertyInfo))
                    {
                        member = (MemberInfo)message.MessageType.GetField(header.Name, BindingFlags.Public | BindingFlags.Instance)
                            ?? message.MessageType.GetProperty(header.Name, BindingFlags.Public | BindingFlags.Instance);
                    }
                    if (member != null)
                    {
                        parts.Add(new HeaderPart(message.MessageType, header.Name, header.Namespace, member));
                    }
                }
            }
            return parts.ToArray();
        }

        public XmlSerializer Serializer
        {
            get
            {
                if (serializer == null)
                {
                    // Serializers built with an XmlRootAttribute are not cached by the framework: keep one per header.
                    string key = type.AssemblyQualifiedName + "|" + Namespace + "|" + Name;
                    lock (Serializers)
                    {
                        if (!Serializers.TryGetValue(key, out serializer))
                        {
                            serializer = new XmlSerializer(type, new XmlRootAttribute(Name) { Namespace = Namespace });
                            Serializers.Add(key, serializer);
                        }
                    }
                }
                return serializer;
            }
        }

        /// <summary>The child nodes of the value as XmlSerializer writes it under &lt;Name xmlns="Namespace"&gt;.</summary>
        public XmlNode[] SerializeChildren(object value)
        {
            StringWriter text = new StringWriter();
            Serializer.Serialize(text, value, NoNamespaces);
            XmlDocument document = new XmlDocument();
            document.LoadXml(text.ToString());
            XmlNode[] children = new XmlNode[document.DocumentElement.ChildNodes.Count];
            for (int i = 0; i < children.Length; i++)
            {
                children[i] = document.DocumentElement.ChildNodes[i];
            }
            return children;
        }

        private static XmlSerializerNamespaces CreateNoNamespaces()
        {
            XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
            namespaces.Add(string.Empty, string.Empty);
            return namespaces;
        }

        public object GetValue(object message)
        {
            return field != null ? field.GetValue(message) : property.GetValue(message, null);
        }

        public void SetValue(object message, object value)
        {
            if (field != null)
            {
                field.SetValue(message, value);
            }
            else
            {
                property.SetValue(message, value, null);
            }
        }
    }

    /// <summary>Writes request headers and reads reply headers with XmlSerializer around the inner formatter.</summary>
    internal sealed class SogouHeadersFormatter : IClientMessageFormatter
    {
        // Serialises all XML work of all wrapped formatters (Mono's XmlSerializer generation is not thread-safe).
        internal static readonly object Gate = new object();

        private readonly IClientMessageFormatter inner;
        private readonly HeaderPart[] requestHeaders;
        private readonly HeaderPart[] replyHeaders;

        public SogouHeadersFormatter(IClientMessageFormatter inner, HeaderPart[] requestHeaders, HeaderPart[] replyHeaders)
        {
            this.inner = inner;
            this.requestHeaders = requestHeaders;
            this.replyHeaders = replyHeaders;
        }

        public Message SerializeRequest(MessageVersion messageVersion, object[] parameters)
        {
            lock (Gate)
            {
                return SerializeRequestCore(messageVersion, parameters);
            }
        }

        public object DeserializeReply(Message message, object[] parameters)
        {
            lock (Gate)
            {
                return DeserializeReplyCore(message, parameters);
            }
        }

        private Message SerializeRequestCore(MessageVersion messageVersion, object[] parameters)
        {
            Message message = inner.SerializeRequest(messageVersion, parameters);
            object request = parameters != null && parameters.Length == 1 ? parameters[0] : null;
            if (request == null)
            {
                return message;
            }
            foreach (HeaderPart part in requestHeaders)
            {
                if (!part.Owner.IsInstanceOfType(request))
                {
                    continue;
                }
                message.Headers.RemoveAll(part.Name, part.Namespace);
                object value = part.GetValue(request);
                if (value != null)
                {
                    message.Headers.Add(new XmlSerializedHeader(part.Name, part.Namespace, part.SerializeChildren(value)));
                }
            }
            return message;
        }

        private object DeserializeReplyCore(Message message, object[] parameters)
        {
            object[] values = new object[replyHeaders.Length];
            for (int i = 0; i < replyHeaders.Length; i++)
            {
                int index = message.Headers.FindHeader(replyHeaders[i].Name, replyHeaders[i].Namespace);
                if (index < 0)
                {
                    continue;
                }
                using (XmlDictionaryReader reader = message.Headers.GetReaderAtHeader(index))
                {
                    values[i] = replyHeaders[i].Serializer.Deserialize(reader);
                }
            }
            object reply = inner.DeserializeReply(message, parameters);
            if (reply == null)
            {
                return reply;
            }
            for (int i = 0; i < replyHeaders.Length; i++)
            {
                if (values[i] != null && replyHeaders[i].Owner.IsInstanceOfType(reply) && replyHeaders[i].GetValue(reply) == null)
                {
                    replyHeaders[i].SetValue(reply, values[i]);
                }
            }
            return reply;
        }
    }

    /// <summary>A SOAP header whose children were written by XmlSerializer (the element itself is written by WCF).</summary>
    internal sealed class XmlSerializedHeader : MessageHeader
    {
        private readonly string name;
        private readonly string ns;
        private readonly XmlNode[] children;

        public XmlSerializedHeader(string name, string ns, XmlNode[] children)
        {
            this.name = name;
            this.ns = ns;
            this.children = children;
        }

        public override string Name
        {
            get { return name; }
        }

        public override string Namespace
        {
            get { return ns; }
        }

        protected override void OnWriteHeaderContents(XmlDictionaryWriter writer, MessageVersion messageVersion)
        {
            foreach (XmlNode child in children)
            {
                WriteNode(writer, child);
            }
        }

        // Elements are copied with WriteStartElement(localName, namespace) so that the writer reuses the
        // header's default namespace (XmlNode.WriteTo makes Mono declare a q1: prefix on every child).
        private static void WriteNode(XmlDictionaryWriter writer, XmlNode node)
        {
            XmlElement element = node as XmlElement;
            if (element == null)
            {
                node.WriteTo(writer);
                return;
            }
            writer.WriteStartElement(element.LocalName, element.NamespaceURI);
            foreach (XmlAttribute attribute in element.Attributes)
            {
                if (attribute.Prefix != "xmlns" && attribute.Name != "xmlns")
                {
                    attribute.WriteTo(writer);
                }
            }
            foreach (XmlNode child in element.ChildNodes)
            {
                WriteNode(writer, child);
            }
            writer.WriteEndElement();
        }
    }
}
