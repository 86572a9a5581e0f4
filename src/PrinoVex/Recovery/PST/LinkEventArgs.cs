using System;

namespace PrinoVex.Recovery.PST
{
    /// <summary>
    /// Sent by the welcome page when one of its links is clicked.
    /// </summary>
    public class LinkEventArgs : EventArgs
    {
    }
}
