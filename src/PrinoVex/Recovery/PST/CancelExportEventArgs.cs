using System;

namespace PrinoVex.Recovery.PST
{
    /// <summary>
    /// Raised by the main window when the open file is closed, to stop the running activity.
    /// </summary>
    public class CancelExportEventArgs : EventArgs
    {
        /// <summary>
        /// The event is raised only to stop the activity, so the request stands unless a sender
        /// clears it.
        /// </summary>
        public bool m_bStopExport = true;
    }
}
