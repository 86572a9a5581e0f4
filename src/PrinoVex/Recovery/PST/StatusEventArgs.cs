using System;

namespace PrinoVex.Recovery.PST
{
    /// <summary>
    /// Carries the progress percent and status text that MainControl reports to the main window.
    /// </summary>
    public class StatusEventArgs : EventArgs
    {
        #region Members
        int m_iStatusPercent;

        string m_strStatus = null;
        #endregion

        #region Properties

        public int StatusPercent
        {
            get { return m_iStatusPercent; }
        }

        public string StrStatus
        {
            get { return m_strStatus; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Status with its percent; 0 and 100 mark the start and the end of an activity.
        /// </summary>
        public StatusEventArgs(int p_iPercent, string p_strStatus)
        {
            m_iStatusPercent = p_iPercent;
            m_strStatus = p_strStatus;
        }

        #endregion
    }
}
