/*
 * Sends a subscription activation request over HTTP and keeps what the server sends back. Activate
 * checks its arguments and builds an XML document from the ActivationData fields. It encrypts that
 * document with a key built from the hardware ID, hashes the ciphertext three times with MD5, and
 * posts the ciphertext with the hash and an encrypted hardware ID in custom headers, through a
 * proxy if one is set. The three response status headers and the body are stored under _mutex and
 * read back through the properties. The live request and response objects are guarded by
 * _requestLock so CloseConnections can abort or close them, and Activate calls it in a finally
 * block once validation has passed.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using AlnoZa.EnceladusUtils;
using AlnoZa.SubscriptionMgr;
using AlnoZa.Utils;
using Storage;

namespace ActivationClient
{
    class ActivationService
    {
        #region Subscription System Constants

        /// <summary>
        /// Root element name and child element names of the activation XML; BuildActivationXml
        /// writes the children in the order these constants are listed.
        /// </summary>
        public abstract class ActivationFieldNames
        {
            public const string ProtocolPrefix = "BRARENIA";
            public const string ActivationKeyName = "activation_key";
            public const string HardwareTypeName = "hardware_type";
            public const string HardwareIdName = "hardware_id";
            public const string ProductIdName = "product_id";
            public const string SubscriptionIdName = "subscription_id";
            public const string TagName = "tag";
        }

        /// <summary>
        /// Response header names read after the POST; their trimmed values end up in
        /// CompatibilityType, ActivationState and ErrorCode, and a missing header is stored as an
        /// empty string.
        /// </summary>
        public abstract class HeaderNames
        {
            public const string CompatibilityTypeHeader = "BRARENIA-Request-Compatibility-Type";
            public const string ActivationStateHeader = "BRARENIA-ActivationState";
            public const string ErrorCodeHeader = "BRARENIA-ErrorCode";
        }

        #endregion

        #region Fields

        /// <summary>
        /// Guards only the publishing and closing of _httpWebRequest and _httpWebResponse, so a
        /// CloseConnections call from another thread, which takes the same lock, can act on them
        /// while Activate is blocked in network I/O.
        /// </summary>
        private Object _requestLock;
        /// <summary>
        /// Guards the four response-derived strings; Activate writes all four inside one lock,
        /// though each property reads its own value separately.
        /// </summary>
        private Object _mutex;
        private HttpWebRequest _httpWebRequest;
        private HttpWebResponse _httpWebResponse;
        private string _requestUri;
        private SettingEntry _proxyData;
        private ActivationData _requestData;
        /// <summary>
        /// Reset to an empty string at the start of each Activate call, while the three header
        /// fields keep their previous values until a new response arrives.
        /// </summary>
        private string _responseBody;
        private string _compatibilityType;
        private string _activationState;
        private string _errorCode;

        #endregion

        #region Constructors

        public ActivationService()
        {
            Initialize();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns the URI from the latest Activate call that passed validation, and null before
        /// that; this property and the next two are read without a lock, unlike the response
        /// properties.
        /// </summary>
        public string RequestUrl
        {
            get { return _requestUri; }
        }

        public SettingEntry Proxy
        {
            get { return _proxyData; }
        }

        public ActivationData ActivationData
        {
            get { return _requestData; }
        }

        /// <summary>
        /// Null before the first call, an empty string while a call is in progress, and the raw
        /// response text after a call succeeds.
        /// </summary>
        public string ResponseBody
        {
            get
            {
                string result;
                lock (_mutex)
                    result = _responseBody;
                return result;
            }
        }

        public string CompatibilityType
        {
            get
            {
                string result;
                lock (_mutex)
                    result = _compatibilityType;
                return result;
            }
        }

        public string ActivationState
        {
            get
            {
                string result;
                lock (_mutex)
                    result = _activationState;
                return result;
            }
        }

        public string ErrorCode
        {
            get
            {
                string result;
                lock (_mutex)
                    result = _errorCode;
                return result;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// The argument must be an ActivationData, because any other type throws
        /// InvalidCastException at the cast, and null returns null. Each field becomes a child
        /// element of the BRARENIA root, and a null field is written as an element with no text.
        /// For example, key "K1" with all other fields null gives an activation_key element holding
        /// K1 followed by five empty elements. OmitXmlDeclaration drops the declaration that
        /// WriteStartDocument would otherwise emit.
        /// </summary>
        public static string BuildActivationXml(object data)
        {
            MemoryStream memoryStream;
            XmlWriterSettings settings;
            XmlWriter xmlWriter;

            string result;


            if (data == null)
                return null;

            ActivationData activationData = (ActivationData) data;

            memoryStream = new MemoryStream();
            settings = new XmlWriterSettings();
            settings.Encoding = Encoding.UTF8;
            settings.Indent = true;
            settings.OmitXmlDeclaration = true;
            settings.NewLineOnAttributes = true;
            xmlWriter = XmlWriter.Create(memoryStream, settings);
            xmlWriter.WriteStartDocument();
            xmlWriter.WriteStartElement(ActivationFieldNames.ProtocolPrefix);

            xmlWriter.WriteElementString(ActivationFieldNames.ActivationKeyName, (activationData.ActivationKey == null ? "" : activationData.ActivationKey));
            xmlWriter.WriteElementString(ActivationFieldNames.HardwareTypeName, (activationData.HardwareType == null ? "" : activationData.HardwareType));
            xmlWriter.WriteElementString(ActivationFieldNames.HardwareIdName, (activationData.HardwareId == null ? "" : activationData.HardwareId));
            xmlWriter.WriteElementString(ActivationFieldNames.ProductIdName, (activationData.ProductId == null ? "" : activationData.ProductId));
            xmlWriter.WriteElementString(ActivationFieldNames.SubscriptionIdName, (activationData.SubscriptionId == null ? "" : activationData.SubscriptionId));
            xmlWriter.WriteElementString(ActivationFieldNames.TagName, (activationData.Tag == null ? "" : activationData.Tag));

            xmlWriter.WriteEndElement();
            xmlWriter.WriteEndDocument();
            xmlWriter.Flush();
            xmlWriter.Close();
            memoryStream.Flush();
            // Rewinds so the byte loop reads the document from its start; the MemoryStream is
            // still open because XmlWriter.Close leaves it open when CloseOutput is false, which
            // is the default.
            memoryStream.Seek(0, System.IO.SeekOrigin.Begin);

            // Copies the stream one byte at a time and decodes the bytes as UTF-8; an empty stream
            // gives null.
            if (memoryStream.Length > 0)
            {
                byte[] chars = new byte[memoryStream.Length];
                int i = 0;
                while (i < memoryStream.Length)
                {
                    int c = memoryStream.ReadByte();
                    chars[i] = Convert.ToByte(c);
                    i++;
                }
                result = UTF8Encoding.UTF8.GetString(chars);
            }
            else
                result = null;

            return result;
        }

        /// <summary>
        /// Returns null for null data or an empty hardware ID; otherwise it encrypts the XML from
        /// BuildActivationXml with a key text made of the hardware ID plus a fixed suffix, so the
        /// key text changes with each device.
        /// </summary>
        public static string EncryptActivationXml(object data)
        {
            string result;

            if (data == null)
                return null;

            string hardwareId = ((ActivationData) data).HardwareId;

            if (String.IsNullOrEmpty(hardwareId))
                return null;

            result = BuildActivationXml(data);
            result = CryptoAesWrapper.EncryptText(hardwareId + "<PAYLOAD_KEY_SUFFIX>", result);

            return result;
        }

        /// <summary>
        /// Both arguments must be non-empty strings or null is returned, and a non-string argument
        /// throws InvalidCastException at the cast. The key text is built like the one in
        /// EncryptActivationXml, but with a different fixed suffix.
        /// </summary>
        public static string DecryptPayload(object keyPrefix, object encryptedText)
        {
            if (String.IsNullOrEmpty((string) keyPrefix))
            {
                return null;
            }

            if (String.IsNullOrEmpty((string) encryptedText))
            {
                return null;
            }

            return CryptoAesWrapper.DecryptText((string) keyPrefix + "<PAYLOAD_DECRYPTION_KEY_SUFFIX>", (string) encryptedText);
        }

        /// <summary>
        /// Uses one fixed key text for every response, unlike payloads, whose key text depends on
        /// the hardware ID.
        /// </summary>
        public static string DecryptResponse(object encryptedText)
        {
            if (String.IsNullOrEmpty((string) encryptedText))
            {
                return null;
            }

            return CryptoAesWrapper.DecryptText("<RESPONSE_KEY>", (string) encryptedText);
        }

        /// <summary>
        /// Encrypts the hardware ID with a fixed key; Activate sends the result in the
        /// BRARENIA-Response request header. Null or empty input returns null.
        /// </summary>
        public static string EncryptHardwareId(object hardwareId)
        {
            if (String.IsNullOrEmpty((string) hardwareId))
            {
                return null;
            }

            return CryptoAesWrapper.EncryptText("<HARDWARE_ID_KEY>", (string) hardwareId);
        }

        /// <summary>
        /// Applies MD5 three times: first to the input, then to the previous hash with one fixed
        /// salt appended, then again with a second salt; Activate sends the result in the
        /// BRARENIA-Request header.
        /// </summary>
        public static string ComputeHashChain(object input)
        {
            string result;

            result = CryptoMd5Wrapper.GetHash((string) input);
            result = CryptoMd5Wrapper.GetHash(result + "<HASH_SALT_1>");
            result = CryptoMd5Wrapper.GetHash(result + "<HASH_SALT_2>");

            return result;
        }


        /// <summary>
        /// Validation failures throw codes 102 to 104 before the try, so CloseConnections is not
        /// called for them. Inside the try, building the payload, hash or hardware ID fails as
        /// 1000, creating the request or writing the body as 1001, getting the response as 1002,
        /// and anything else, such as reading headers or the body, as 2000.
        /// </summary>
        public void Activate(string requestUri, ActivationData managedData, SettingEntry serverProxySettings)
        {
            if (String.IsNullOrEmpty(requestUri) == true)
                throw new SubscriptionException(102, "Request URI is null or empty string.");

            if (managedData == null)
                throw new SubscriptionException(103, "Invalid parameter: subscriptionItems");

            if (String.IsNullOrEmpty(managedData.HardwareId) == true)
                throw new SubscriptionException(104, "Invalid hardware ID.");

            try
            {
                try
                {
                    Stream requestDataStream;

                    // Cleared under the lock so a reader polling ResponseBody during the call sees
                    // an empty string instead of the previous response.
                    lock (_mutex)
                    {
                        _responseBody = "";
                    }
                    _requestUri = requestUri;
                    _requestData = managedData;
                    _proxyData = serverProxySettings;

                    string requestPayload = null;
                    string payloadHash = null;
                    string encryptedHardwareId = null;


                    // Any failure in XML building, AES or MD5 is reported as code 1000, and the
                    // original exception is discarded.
                    try
                    {
                        requestPayload = EncryptActivationXml(_requestData);
                        payloadHash = ComputeHashChain(requestPayload);
                        encryptedHardwareId = EncryptHardwareId(managedData.HardwareId);
                    }
                    catch (Exception)
                    {
                        throw new SubscriptionException(1000, "Error getting authentication token");
                    }

                    try
                    {
                        // Created into a local variable and published under _requestLock so
                        // CloseConnections can abort it; a URI that WebRequest.Create rejects, or
                        // a scheme that fails the HttpWebRequest cast, becomes code 1001.
                        HttpWebRequest httpWebRequest = (HttpWebRequest) WebRequest.Create(_requestUri);
                        lock (_requestLock)
                        {
                            _httpWebRequest = httpWebRequest;
                        }
                    }
                    catch (Exception e)
                    {
                        throw new SubscriptionException(1001, e.ToString());
                    }

                    _httpWebRequest.Referer = _requestUri;
                    _httpWebRequest.Method = "POST";
                    _httpWebRequest.UserAgent = "BRARENIA v1.0";
                    _httpWebRequest.ContentType = "application/x-www-form-urlencoded";

                    // The triple MD5 of the ciphertext goes in BRARENIA-Request and the encrypted
                    // hardware ID goes in BRARENIA-Response; both were computed before the request
                    // object existed.
                    _httpWebRequest.Headers.Add("BRARENIA-Version", "1.1");
                    _httpWebRequest.Headers.Add("BRARENIA-Request", payloadHash);
                    _httpWebRequest.Headers.Add("BRARENIA-Response", encryptedHardwareId);

                    // A proxy is used only when a host name and a port above zero are set, and the
                    // entry's path and value become network credentials only when the path is
                    // non-empty. For example, name "proxy", port 8080 and path "" set the proxy
                    // without credentials.
                    if (_proxyData != null && String.IsNullOrEmpty((string) _proxyData.GetName()) == false && _proxyData.GetPort() > 0)
                    {
                        _httpWebRequest.Proxy = new WebProxy((string) _proxyData.GetName(), _proxyData.GetPort());
                        if (String.IsNullOrEmpty((string) _proxyData.GetPath()) == false)
                        {
                            _httpWebRequest.Credentials = new NetworkCredential((string) _proxyData.GetPath(), (string) _proxyData.GetValue());
                        }
                    }

                    // The body is the encrypted text encoded as ASCII, and ContentLength is set
                    // from that byte count before GetRequestStream, because HttpWebRequest rejects
                    // setting it after the stream is opened.
                    byte[] encodedData = UTF8Encoding.ASCII.GetBytes(requestPayload);

                    _httpWebRequest.ContentLength = encodedData.Length;

                    try
                    {
                        requestDataStream = _httpWebRequest.GetRequestStream();
                        requestDataStream.Write(encodedData, 0, encodedData.Length);
                    }
                    catch (Exception e)
                    {
                        throw new SubscriptionException(1001, e.ToString());
                    }

                    try
                    {
                        // Blocks until the server answers; a non-success HTTP status makes
                        // GetResponse throw a WebException, which becomes code 1002.
                        HttpWebResponse httpWebResponse = (HttpWebResponse) _httpWebRequest.GetResponse();
                        lock (_requestLock)
                        {
                            _httpWebResponse = httpWebResponse;
                        }
                    }
                    catch (Exception e)
                    {
                        throw new SubscriptionException(1002, e.ToString());
                    }

                    string compatibilityType = _httpWebResponse.Headers.Get(HeaderNames.CompatibilityTypeHeader);
                    string activationState = _httpWebResponse.Headers.Get(HeaderNames.ActivationStateHeader);
                    string errorCode = _httpWebResponse.Headers.Get(HeaderNames.ErrorCodeHeader);

                    StreamReader httpReader = new StreamReader(_httpWebResponse.GetResponseStream(), Encoding.UTF8);

                    // The body is read inside the same lock as the headers, so the four values are
                    // written as one set.
                    lock (_mutex)
                    {
                        _compatibilityType = (compatibilityType == null ? "" : compatibilityType.Trim());
                        _activationState = (activationState == null ? "" : activationState.Trim());
                        _errorCode = (errorCode == null ? "" : errorCode.Trim());
                        _responseBody = httpReader.ReadToEnd();
                    }

                    httpReader.Close();
                }
                catch (SubscriptionException e)
                {
                    // Keeps the inner code and message; the general handler below only catches
                    // other exceptions, which become code 2000 with the full exception text.
                    throw new SubscriptionException(e.ErrorCode, e.Message);
                }
                catch (Exception e)
                {
                    throw new SubscriptionException(2000, e.ToString());
                }
            }
            finally
            {
                // Also runs after success, so the response is closed once its body has been read
                // and stored.
                CloseConnections();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Creates both lock objects; the properties and methods that lock on them would throw if
        /// they were null, so the constructor runs this first.
        /// </summary>
        private void Initialize()
        {
            _requestLock = new Object();
            _mutex = new Object();
        }

        /// <summary>
        /// Aborts the request and closes the response under _requestLock, ignoring any exception
        /// from either call; the fields are not reset to null, so a repeated call acts on the same
        /// objects again.
        /// </summary>
        public void CloseConnections()
        {
            lock (_requestLock)
            {
                if (_httpWebRequest != null)
                    try
                    {
                        _httpWebRequest.Abort();
                    }
                    catch (Exception) { }

                if (_httpWebResponse != null)
                    try
                    {
                        _httpWebResponse.Close();
                    }
                    catch (Exception) { }
            }
        }

        #endregion
    }
}
