/*
 * Holds nine header strings for a bitmap send request, fixed once by the constructor because every
 * setter is private. The DataContract and DataMember marks make all nine properties part of the
 * serialized form, and SendingBitmapRequest carries an instance as its Headers value.
 */
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace AlvaRix.Domain
{
    [DataContract]
    public class DefaultSendingBitmapHeader
    {
        [DataMember]
        public string Connection { get; private set; }
        [DataMember]
        public string Accept { get; private set; }
        [DataMember]
        public string ContentType { get; private set; }
        [DataMember]
        public string XRequestedWith { get; private set; }
        [DataMember]
        public string UserAgent { get; private set; }
        [DataMember]
        public string Origin { get; private set; }
        [DataMember]
        public string Refer { get; private set; }
        [DataMember]
        public string AcceptEncoding { get; private set; }
        [DataMember]
        public string AcceptLanguage { get; private set; }
        
        /// <summary>
        /// Arguments are matched by position with no checks, so swapping two of the nine strings,
        /// or passing null, is stored exactly as given.
        /// </summary>
        public DefaultSendingBitmapHeader(string connection, string accept, string contentType, string xRequestedWith, string userAgent, string origin, string refer, string acceptEncoding, string acceptLanguage) 
        {
            Connection = connection;
            Accept = accept;
            ContentType = contentType;
            XRequestedWith = xRequestedWith;
            UserAgent = userAgent;
            Origin = origin;
            Refer = refer;
            AcceptEncoding = acceptEncoding;
            AcceptLanguage = acceptLanguage;
        }
    }
}
