/*
 * Defines a mutable record of four values: a name, an integer order id and two strings. They can
 * be read and written one at a time through paired Get and Set methods, or all at once through the
 * four-argument constructor or SetAll. The accessor names do not match the field names, so the
 * field each method touches is noted below.
 */
namespace Storage
{
    #region SettingEntry

    class SettingEntry
    {
        /// <summary>
        /// Leaves both string fields null and the order id 0 until they are set.
        /// </summary>
        public SettingEntry()
        {
           
        }

        public SettingEntry(string n, int o, string p, string q)
        {
            m_strName = n;
            m_iOrderId = o;
            m_strEmail = p;
            m_strActivationKey = q;
        }

        public string GetName()
        {
            return m_strName;
        }

        public void SetName(string n)
        {
            m_strName = n;
        }

        public int GetOrderId()
        {
            return m_iOrderId;
        }

        public void SetOrderId(int n)
        {
            m_iOrderId = n;
        }

        /// <summary>
        /// Returns the field filled from the third argument of the constructor and SetAll.
        /// </summary>
        public string GetPath()
        {
            return m_strEmail;
        }

        public void SetPath(string n)
        {
            m_strEmail = n;
        }

        /// <summary>
        /// Returns the field filled from the fourth argument of the constructor and SetAll.
        /// </summary>
        public string GetValue()
        {
            return m_strActivationKey;
        }

        public void SetValue(string n)
        {
            m_strActivationKey = n;
        }

        /// <summary>
        /// Overwrites all four fields in the same argument order as the constructor, so an existing
        /// entry can be reused in place.
        /// </summary>
        public void SetAll(string n, int o, string p, string q)
        {
            m_strName = n;
            m_iOrderId = o;
            m_strEmail = p;
            m_strActivationKey = q;
        }

        #region Member fields

        string m_strName;
        int m_iOrderId;
        string m_strEmail;
        string m_strActivationKey;

        #endregion
    }

    #endregion

}
