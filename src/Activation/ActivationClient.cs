/*
 * Builds an encrypted activation request from an ActivationData object, posts it over HTTP to a
 * subscription server, and stores the response body and three trimmed response headers for later
 * reads. SendActivationRequest drives the whole path. It serializes the data to XML, encrypts it
 * with a key derived from the hardware id, hashes the result into a signature header and sends it.
 * It then calls ReleaseResources whether or not the send succeeded. Response fields are guarded by
 * m_cSync and the live request and response by m_cWebSync, so the getters and ReleaseResources can
 * run from other threads during a send. Failures inside a send surface as a SubscriptionException
 * carrying a numeric code.
 */
using System;
using System.Text;
using System.Xml;
using System.IO;
using System.Net;
using App.Bootstrap;
using AlnoZa.EnceladusUtils;
using AlnoZa.SubscriptionMgr;
using AlnoZa.Utils;
using j4tlYYSkFPFb4ZA8cC;
using OPyJNZIyT4ICtxElvh;

namespace Activation
{
	/// <summary>
	/// Sends activation data to the subscription server and keeps the results
	/// </summary>
	internal partial class ActivationClient
	{
		/// <summary>
		/// Guards m_internalWebRequest and m_internalWebResponse, the objects ReleaseResources
		/// aborts and closes.
		/// </summary>
		private Object 					m_cWebSync;
		/// <summary>
		/// Guards the response body and the three header values that are written at the end of a
		/// send and read by the getters.
		/// </summary>
		private Object 					m_cSync;
		
		private HttpWebRequest			m_internalWebRequest;
		private HttpWebResponse			m_internalWebResponse;

		private String					m_strUrl;
		private ProxySettings			m_objProxySettings;
		private ActivationData			m_objActivationData;
		private String					m_strServerData;
		private String					m_strRequestCompatibleType;
		private String					m_strActivationState;
		private String					m_strErrorCode;

		public ActivationClient()
		{
			// Bootstrapper.WarmUp runs before any field is set.
			RunStartupCheck();
			m_cWebSync = new Object();
			m_cSync = new Object();
			HSxXYvSx1if7vQXHNJ(this);
			m_internalWebRequest = null;
			m_internalWebResponse = null;
			m_strUrl = null;
			m_objProxySettings = null;
			m_objActivationData = null;
			m_strServerData = null;
			m_strRequestCompatibleType = null;
			m_strActivationState = null;
			m_strErrorCode = null;
		}

		public String GetServerUrl()
		{
			return m_strUrl;
		}

		public ProxySettings GetProxySettings()
		{
			return m_objProxySettings;
		}

		public ActivationData GetActivationData()
		{
			return m_objActivationData;
		}

		public String GetResponseBody()
		{
			lock(m_cSync)
			{
				return m_strServerData;
			}
		}

		/// <summary>
		/// Returns the trimmed compatibility-type header value, or empty if that header was absent;
		/// it stays null until a send receives a response.
		/// </summary>
		public String GetActivationStateHeader()
		{
			lock(m_cSync)
			{
				return m_strRequestCompatibleType;
			}
		}

		/// <summary>
		/// Returns the trimmed activation-state header value held in m_strActivationState.
		/// </summary>
		public String GetErrorCodeHeader()
		{
			lock(m_cSync)
			{
				return m_strActivationState;
			}
		}

		/// <summary>
		/// Returns the trimmed error-code header value held in m_strErrorCode.
		/// </summary>
		public String GetMessageHeader()
		{
			lock(m_cSync)
			{
				return m_strErrorCode;
			}
		}

		/// <summary>
		/// Returns null for null input; the argument must be an ActivationData, or the casts below
		/// throw.
		/// </summary>
		public static String SerializeToXml(Object objXmlSerializerObject)
		{
			if(objXmlSerializerObject == null)
				return null;

			using (var memoryStream = new MemoryStream())
			{
				var writerSettings = new XmlWriterSettings {Encoding = Encoding.UTF8, Indent = true, OmitXmlDeclaration = true, NewLineOnAttributes = true};
					
				// The writer does not close the MemoryStream when disposed, because CloseOutput
				// defaults to false, so the stream can still be rewound and read after this block
				// ends.
				using (var xmlWriter = XmlWriter.Create(memoryStream, writerSettings))
				{
					// With OmitXmlDeclaration set, no XML declaration is emitted here.
					xmlWriter.WriteStartDocument();

					xmlWriter.WriteStartElement(ActivationXmlNames.KEY_REQUEST_TYPE);
					// A null field is written as an element with no text, so the root always holds
					// these six children in this order; data with only HardwareId set yields six
					// elements, with text only in hardware_id.
					xmlWriter.WriteElementString(ActivationXmlNames.KEY_REQUEST_FIELD_ACTIVATION_KEY, ((ActivationData)objXmlSerializerObject).ActivationKey != null ? ((ActivationData)objXmlSerializerObject).ActivationKey : "");
					xmlWriter.WriteElementString(ActivationXmlNames.KEY_REQUEST_FIELD_HARDWARE_TYPE, ((ActivationData)objXmlSerializerObject).HardwareType != null ? ((ActivationData)objXmlSerializerObject).HardwareType : "");
					xmlWriter.WriteElementString(ActivationXmlNames.KEY_REQUEST_FIELD_HARDWARE_ID, ((ActivationData)objXmlSerializerObject).HardwareId != null ? ((ActivationData)objXmlSerializerObject).HardwareId : "");
					xmlWriter.WriteElementString(ActivationXmlNames.KEY_REQUEST_FIELD_PRODUCT_ID, ((ActivationData)objXmlSerializerObject).ProductId != null ? ((ActivationData)objXmlSerializerObject).ProductId : "");
					xmlWriter.WriteElementString(ActivationXmlNames.KEY_REQUEST_FIELD_SUBSCRIPTION_ID, ((ActivationData)objXmlSerializerObject).SubscriptionId != null ? ((ActivationData)objXmlSerializerObject).SubscriptionId : "");
					xmlWriter.WriteElementString(ActivationXmlNames.KEY_REQUEST_FIELD_TAG, ((ActivationData)objXmlSerializerObject).Tag != null ? ((ActivationData)objXmlSerializerObject).Tag : "");
						
					xmlWriter.WriteEndElement();
					xmlWriter.WriteEndDocument();

					xmlWriter.Flush();
				}

				memoryStream.Flush();
				memoryStream.Seek(0, SeekOrigin.Begin);

				if(memoryStream.Length <= 0)
					return null;

				var arrayBytes = new byte[memoryStream.Length];
				// Copies the whole stream byte by byte, starting from position zero set by the
				// Seek above.
				for(var i=0; i<memoryStream.Length; ++i)
				{
					int by = memoryStream.ReadByte();
					arrayBytes[i] = Convert.ToByte(by);
				}

				return Encoding.UTF8.GetString(arrayBytes, 0, arrayBytes.Length);
			}
		}

		/// <summary>
		/// Returns null when the data or its HardwareId is null or empty; otherwise it returns the
		/// serialized XML encrypted under a key made of the hardware id followed by a string-table
		/// entry.
		/// </summary>
		public static String BuildActivationKey(Object objActivationData)
		{
			if(objActivationData == null)
				return null;

			var strHardwareId = ((ActivationData)objActivationData).HardwareId;
			if(String.IsNullOrEmpty(strHardwareId))
				return null;

			var strXml = SerializeToXml(objActivationData);

			return CryptoAesWrapper.EncryptText(strHardwareId + StringTable.J9doUIBEg9(166), strXml);
		}

		/// <summary>
		/// Builds its key like BuildActivationKey, hardware id plus a table entry, but from index
		/// 242 instead of 166; null or empty input returns null.
		/// </summary>
		public static String DecryptServerData(Object objHardwareId, Object objText)
		{
			if(String.IsNullOrEmpty((String)objHardwareId))
				return null;
			if(String.IsNullOrEmpty((String)objText))
				return null;

			return CryptoAesWrapper.DecryptText((String)objHardwareId + StringTable.J9doUIBEg9(242), (String)objText);
		}

		/// <summary>
		/// The key comes only from the string table, with no hardware-id part.
		/// </summary>
		public static String DecryptHardwareKey(Object objText)
		{
			if(String.IsNullOrEmpty((String)objText))
				return null;

			return CryptoAesWrapper.DecryptText(StringTable.J9doUIBEg9(318), (String)objText);
		}

		public static String EncryptSubscriptionKey(Object objText)
		{
			if(String.IsNullOrEmpty((String)objText))
				return null;

			return CryptoAesWrapper.EncryptText(StringTable.J9doUIBEg9(394), (String)objText);
		}

		/// <summary>
		/// Chains three MD5 hashes: first of the text, then of that hash plus one table string,
		/// then of that result plus another; SendActivationRequest sends the result as a header.
		/// </summary>
		public static String ComputeSignature(Object objText)
		{
			var strResult = CryptoMd5Wrapper.GetHash((String)objText);
			strResult = CryptoMd5Wrapper.GetHash(strResult + StringTable.J9doUIBEg9(470));
			strResult = CryptoMd5Wrapper.GetHash(strResult + StringTable.J9doUIBEg9(546));

			return strResult;
		}

		/// <summary>
		/// Validates the inputs, then stores them and POSTs the encrypted XML as the request body.
		/// It keeps the response headers and body for the getters and always releases the request
		/// and response at the end.
		/// </summary>
		public void SendActivationRequest(String strUrl, ActivationData objActivationData, ProxySettings objOptions)
		{
			// Argument errors use codes 102 to 104 and are thrown before the finally block is
			// entered.
			if (String.IsNullOrEmpty(strUrl))
				throw new SubscriptionException(102, "strUrl == NULL!");
			if (objActivationData == null)
				throw new SubscriptionException(103, "objActivationData * == NULL!");
			if(String.IsNullOrEmpty(objActivationData.HardwareId))
				throw new SubscriptionException(104, "activationId * == NULL!");

			try
			{
				try
				{
					lock (m_cSync)
					{
						// Clears the previous body first, so GetResponseBody returns empty rather
						// than an old response once a new send has started.
						m_strServerData = "";
					}
					m_strUrl = strUrl;
					m_objActivationData = objActivationData;
					m_objProxySettings = objOptions;

					String strActivationData = null;
					String strSignature = null;
					String strHardwareKey = null;

					// A failure while building the body, the signature or the encrypted hardware
					// id becomes code 1000.
					try
					{
						strActivationData = BuildActivationKey(m_objActivationData);
						strSignature = ComputeSignature(strActivationData);
						strHardwareKey = EncryptSubscriptionKey(objActivationData.HardwareId);
					}
					catch (Exception)
					{
						throw new SubscriptionException(1000, "DotNET.Serialzation");
					}

					try
					{
						var objWebRequestCast = (HttpWebRequest)System.Net.WebRequest.Create(m_strUrl);
						lock(m_cWebSync)
						{
							m_internalWebRequest = objWebRequestCast;
						}
					}
					catch (Exception e)
					{
						throw new SubscriptionException(1001, e.ToString());
					}

					m_internalWebRequest.Referer = m_strUrl;
					m_internalWebRequest.Method = "POST";
					m_internalWebRequest.UserAgent = "EMD subscription SDK v3.5";
					m_internalWebRequest.ContentType = "application/x-www-form-urlencoded";

					// The custom headers carry a fixed table value, the MD5 signature of the body
					// and the hardware id encrypted with the table-only key.
					m_internalWebRequest.Headers.Add("X-AlnoZa-XmlB64", StringTable.J9doUIBEg9(1114));
					m_internalWebRequest.Headers.Add("X-AlnoZa-ProductIdB64", strSignature);
					m_internalWebRequest.Headers.Add("X-AlnoZa-TextB64", strHardwareKey);
			    
					// A proxy is set only when the settings exist, RYX44CiPie() is non-empty and
					// I4M4Bu1pFe() is positive; these are passed to WebProxy as host and port.
					if (m_objProxySettings != null && !String.IsNullOrEmpty(m_objProxySettings.RYX44CiPie()) && m_objProxySettings.I4M4Bu1pFe() > 0)
					{
						m_internalWebRequest.Proxy = new WebProxy(m_objProxySettings.RYX44CiPie(), m_objProxySettings.I4M4Bu1pFe());
						if (!String.IsNullOrEmpty(m_objProxySettings.Xh84cZ9NID()))
							m_internalWebRequest.Credentials = (new NetworkCredential(m_objProxySettings.Xh84cZ9NID(), m_objProxySettings.Ipo4d46QZv()));
					}

					// HttpWebRequest needs ContentLength set before GetRequestStream is called.
					var byteOptions = Encoding.ASCII.GetBytes(strActivationData);
					m_internalWebRequest.ContentLength = byteOptions.Length;

					try
					{
						m_internalWebRequest.GetRequestStream().Write(byteOptions, 0, byteOptions.Length);
					}
					catch (Exception e)
					{
						throw new SubscriptionException(1001, e.ToString());
					}

					try
					{
						// GetResponse throws on error HTTP statuses as well as on network
						// failures; both become code 1002.
						var objResultCast = (HttpWebResponse)m_internalWebRequest.GetResponse();
						lock(m_cWebSync)
						{
							m_internalWebResponse = objResultCast;
						}
					}
					catch (Exception e)
					{
						throw new SubscriptionException(1002, e.ToString());
					}

					// Headers.Get returns null for an absent header; such values are turned into
					// empty strings below.
					var strCompatibleType = m_internalWebResponse.Headers.Get(ResponseHeaderNames.KEY_REQUEST_HEADER_COMPATIBILITY_TYPE);
					var strActivationState = m_internalWebResponse.Headers.Get(ResponseHeaderNames.KEY_REQUEST_HEADER_ACTIVATION_STATE);
					var strErrorCode = m_internalWebResponse.Headers.Get(ResponseHeaderNames.KEY_REQUEST_HEADER_ERROR_CODE);

					var readerStream = new StreamReader(m_internalWebResponse.GetResponseStream(), Encoding.UTF8);

					lock(m_cSync)
					{
						m_strRequestCompatibleType = strCompatibleType == null ? "" : strCompatibleType.Trim();
						m_strActivationState = strActivationState == null ? "" : strActivationState.Trim();
						m_strErrorCode = strErrorCode == null ? "" : strErrorCode.Trim();
						m_strServerData = readerStream.ReadToEnd();
					}

					readerStream.Close();
				}
				catch (SubscriptionException sxe)
				{
					// Rethrows with the same code and message, so inner codes such as 1000 to 1002
					// are kept and not turned into 2000.
					throw new SubscriptionException(sxe.ErrorCode, sxe.Message);
				}
				catch (Exception e)
				{
					// Any other exception becomes code 2000, with the exception's full text as the
					// message.
					throw new SubscriptionException(2000, e.ToString());
				}
			}
			finally
			{
				ReleaseResources();
			}
		}

		/// <summary>
		/// Can be called from another thread during a send, since it takes m_cWebSync; Abort then
		/// makes a pending request call fail. Exceptions from Abort or Close are swallowed so
		/// cleanup never throws.
		/// </summary>
		public void ReleaseResources()
		{
			lock(m_cWebSync)
			{
				if (m_internalWebRequest != null)
				{
					try
					{
						m_internalWebRequest.Abort();
					}
					catch (Exception)
					{
					}
				}

				if (m_internalWebResponse != null)
				{
					try
					{
						m_internalWebResponse.Close();
					}
					catch (Exception)
					{
					}
				}
			}
		}

		internal static void RunStartupCheck()
		{
			Bootstrapper.WarmUp();
		}

		public abstract partial class ActivationXmlNames
		{
			public const String		KEY_REQUEST_TYPE = "BRARENIA";
			public const String		KEY_REQUEST_FIELD_ACTIVATION_KEY = "activation_key";
			public const String		KEY_REQUEST_FIELD_HARDWARE_TYPE = "hardware_type";
			public const String		KEY_REQUEST_FIELD_HARDWARE_ID = "hardware_id";
			public const String		KEY_REQUEST_FIELD_PRODUCT_ID = "product_id";
			public const String		KEY_REQUEST_FIELD_SUBSCRIPTION_ID = "subscription_id";
			public const String		KEY_REQUEST_FIELD_TAG = "tag";

			/// <summary>
			/// The class is abstract, so this runs only from a derived constructor; it warms up the
			/// bootstrapper before calling eyaceic3PEJwgIZwV1P(this).
			/// </summary>
			protected ActivationXmlNames()
			{
                InitializeRuntime();
                eyaceic3PEJwgIZwV1P(this);
			}

		    internal static void InitializeRuntime()
		    {
                Bootstrapper.WarmUp();
		    }
		}

		public abstract partial class ResponseHeaderNames
		{
			/// <summary>
			/// Names of the response headers that SendActivationRequest reads after the server
			/// replies.
			/// </summary>
			public const String		KEY_REQUEST_HEADER_COMPATIBILITY_TYPE = "BRARENIA-Request-Compatibility-Type";
			public const String		KEY_REQUEST_HEADER_ACTIVATION_STATE = "BRARENIA-ActivationState";
			public const String		KEY_REQUEST_HEADER_ERROR_CODE = "BRARENIA-ErrorCode";

			/// <summary>
			/// Runs InitializeRuntime before Ma7rtWcWBi9NrxnvFOa(this), and only from a derived
			/// type's constructor.
			/// </summary>
			protected ResponseHeaderNames()
			{
                InitializeRuntime();
                Ma7rtWcWBi9NrxnvFOa(this);
			}

		    internal static void InitializeRuntime()
		    {
                Bootstrapper.WarmUp();
		    }
        }
	}
}
