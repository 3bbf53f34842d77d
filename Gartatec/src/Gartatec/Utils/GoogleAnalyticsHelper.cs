/*
 * Sends one usage event as a form-encoded POST to the address in the app settings, tagged with the
 * tracking id and application name given at construction. Every failure, from a missing address to
 * a timeout or an error status, ends in the catch and is only logged as a warning.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Http;
using System.Threading.Tasks;
using UTILS.Logging;

namespace GARTATEC.Utils
{
    /// <summary>
    /// Reports usage events to the analytics collection address named in the app config
    /// (appSettings "AnalyticsCollectionUrl"). A send that fails is logged and never thrown, so the
    /// caller goes on whether anyone listens or not.
    /// </summary>
    public class GoogleAnalyticsHelper
    {
        private readonly string _trackingId;
        private readonly string _applicationName;

        public GoogleAnalyticsHelper(string trackingId, string applicationName)
        {
            _trackingId = trackingId;
            _applicationName = applicationName;
        }

        public async Task TrackEvent(string category, string action, string label)
        {
            try
            {
                var address = ConfigurationManager.AppSettings["AnalyticsCollectionUrl"];
                if (string.IsNullOrEmpty(address))
                {
                    // A missing address is thrown here only so that the catch below logs it like
                    // any other failure.
                    throw new ConfigurationErrorsException("AnalyticsCollectionUrl is not set in the app config.");
                }

                // The client id is the machine name's hash written as eight hex digits, so events
                // from one computer share an id without carrying the name itself.
                var values = new Dictionary<string, string>
                {
                    { "v", "1" },
                    { "tid", _trackingId },
                    { "cid", Environment.MachineName.GetHashCode().ToString("x8") },
                    { "t", "event" },
                    { "an", _applicationName },
                    { "ec", category },
                    { "ea", action },
                    { "el", label }
                };
                // A five-second limit means a slow endpoint ends the send with an exception, which
                // is logged instead of holding the caller.
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
                using (var response = await client.PostAsync(address, new FormUrlEncodedContent(values)).ConfigureAwait(false))
                {
                    // A non-success status becomes an exception here, so it is logged the same way
                    // as a network failure.
                    response.EnsureSuccessStatusCode();
                }
            }
            catch (Exception exception)
            {
                Logger.Instance().Write(LogLevel.Warning, "Analytics event not sent: " + exception.Message);
            }
        }
    }
}
