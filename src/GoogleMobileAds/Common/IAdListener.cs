/*
 * Declares the ad event callbacks: loaded, failed with a message, opened, closing, closed, and
 * left application.
 */
using UnityEngine;

namespace GoogleMobileAds.Common
{
    internal interface IAdListener
    {
        void FireAdLoaded();

        void FireAdFailedToLoad(string message);

        void FireAdOpened();

        void FireAdClosing();

        void FireAdClosed();

        void FireAdLeftApplication();
    }
}
