/*
 * Carries the settings needed to register a product subscription: the subscription key, product
 * and subscription type ids, a license file path, and the proxy server, port, login and password.
 * Every value is set by the single constructor and exposed only through getters, so an instance
 * cannot change after it is built.
 */
namespace AlnoZa.SubscriptionMgr
{
    public class ProductRegistrationData
    {
        private string subscriptionKey;

        private string productId;

        private string subscriptionTypeId;

        private string licenseFilePath;

        /// <summary>
        /// The four proxy fields are independent of one another, and nothing here ties the port,
        /// login or password to a non-null server.
        /// </summary>
        private string proxyServer;

        private int proxyPort;

        private string proxyLogin;

        private string proxyPassword;

        public string SubscriptionKey
        {
            get
            {
                return subscriptionKey;
            }
        }

        public string ProductId
        {
            get
            {
                return productId;
            }
        }

        public string SubscriptionTypeId
        {
            get
            {
                return subscriptionTypeId;
            }
        }

        public string LicenseFilePath
        {
            get
            {
                return licenseFilePath;
            }
        }

        public string ProxyServer
        {
            get
            {
                return proxyServer;
            }
        }

        public int ProxyPort
        {
            get
            {
                return proxyPort;
            }
        }

        public string ProxyLogin
        {
            get
            {
                return proxyLogin;
            }
        }

        public string ProxyPassword
        {
            get
            {
                return proxyPassword;
            }
        }

        /// <summary>
        /// Copies each argument into its field with no null, empty or range checks, so a null
        /// string or a zero or negative port comes back unchanged from the matching getter.
        /// </summary>
        public ProductRegistrationData(string subscriptionKey, string productId, string subscriptionTypeId, string licenseFilePath, string proxyServer, int proxyPort, string proxyLogin, string proxyPassword)
        {
            this.subscriptionKey = subscriptionKey;
            this.productId = productId;
            this.subscriptionTypeId = subscriptionTypeId;
            this.licenseFilePath = licenseFilePath;
            this.proxyServer = proxyServer;
            this.proxyPort = proxyPort;
            this.proxyLogin = proxyLogin;
            this.proxyPassword = proxyPassword;
        }
    }
}
