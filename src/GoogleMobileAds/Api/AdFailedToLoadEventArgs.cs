using System;

namespace GoogleMobileAds.Api
{
    public class AdFailedToLoadEventArgs : EventArgs
    {
        /// <summary>
        /// Leaves Message null; whoever raises the event must assign it.
        /// </summary>
        public AdFailedToLoadEventArgs()
        {
        }

        /// <summary>
        /// Returns a string describing why an ad failed to load.
        /// </summary>
        public string Message { get; set; }
    }
}
