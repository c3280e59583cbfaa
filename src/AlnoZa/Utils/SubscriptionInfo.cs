/*
 * Holds one subscription's key, hardware ID, user name, start, expiry and checkpoint dates, and an
 * info string. Every value is set once through a constructor and only read afterwards through
 * getters. IsExpired and IsUnexpired compare the expiry date with the local clock each time they
 * are read, and ToString gives a short summary.
 */
using System;

namespace AlnoZa.Utils
{
    public class SubscriptionInfo
    {
        /// <summary>
        /// Only the constructors assign these fields, and no setters exist, so a built instance
        /// never changes.
        /// </summary>
        string key, hardwareId, userName;
        DateTime startDate, expireDate;
        DateTime checkPointDate;
        string info;


        /// <summary>
        /// Stores each argument as given, with no checks, so null strings are kept as they are.
        /// </summary>
        public SubscriptionInfo(string key, string hardwareId, string userName, DateTime startDate, DateTime expireDate,
            DateTime checkPointDate, string Info)
        {
            this.key = key;
            this.hardwareId = hardwareId;
            this.userName = userName;
            this.startDate = startDate;
            this.expireDate = expireDate;
            this.checkPointDate = checkPointDate;
            this.info = Info;
        }


        /// <summary>
        /// Chains to the full constructor with an empty info string, so Info is never null when
        /// this overload is used.
        /// </summary>
        public SubscriptionInfo(string key, string hardwareId, string userName, DateTime startDate, DateTime expireDate,
            DateTime checkPointDate)
            : this(key, hardwareId, userName, startDate, expireDate, checkPointDate, "")
        {
        }
        
        
        /// <summary>
        /// Gets key.
        /// </summary>
        public string Key
        {
            get
            {
                return key;
            }
        }

        /// <summary>
        /// Hardware ID associated with the user
        /// </summary>
        public string HardwareId
        {
            get
            {
                return hardwareId;
            }
        }


        /// <summary>
        /// User name of the user
        /// </summary>
        public string UserName
        {
            get
            {
                return userName;
            }
        }


        /// <summary>
        /// Gets startDate.
        /// </summary>
        public DateTime StartDate
        {
            get
            {
                return startDate;
            }
        }


        /// <summary>
        /// Gets expireDate.
        /// </summary>
        public DateTime ExpireDate
        {
            get
            {
                return expireDate;
            }
        }


        /// <summary>
        /// Gets checkPointDate.
        /// </summary>
        public DateTime CheckPointDate
        {
            get
            {
                return checkPointDate;
            }
        }


        /// <summary>
        /// Gets info.
        /// </summary>
        public string Info
        {
            get
            {
                return info;
            }
        }

        /// <summary>
        /// gets a value indicating that subscription has not expired
        /// </summary>
        public bool IsUnexpired
        {
            get
            {
                // Recomputed on every read, so the result can change from false to true while the
                // program runs.
                return !IsExpired;
            }
        }

        /// <summary>
        /// gets a value indicating that subscription has expired
        /// </summary>
        public bool IsExpired
        {
            get
            {
                // Compares calendar year, then month, then day and ignores the time of day, so a
                // subscription stays unexpired through all of its expiry day. For example, an
                // expiry one day before today returns true at the day step.
                DateTime now = DateTime.Now;

                if (expireDate.Year < now.Year)
                    return true;

                if (expireDate.Year > now.Year)
                    return false;

                if (expireDate.Month < now.Month)
                    return true;

                if (expireDate.Month > now.Month)
                    return false;

                if (expireDate.Day < now.Day)
                    return true;

                return false;
            }
        }


        public override string ToString()
        {
            // Writes "null" in place of a null key, hardware ID or user name. Only the expiry date
            // is included, in the current culture's short date format.
            return string.Format("{0} {1} {2} {3}",
                key == null ? "null" : key, hardwareId == null ? "null" : hardwareId, userName == null ? "null" : userName,
                expireDate.ToShortDateString());
        }
    }
}
