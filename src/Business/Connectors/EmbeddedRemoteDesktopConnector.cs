/*
 * Creates the embedded remote desktop view for a connection, picking a frame class by RDP client
 * version. CreateFrame first refuses non-External RDP types outside the enterprise edition, then
 * takes the version from the static RdpVersion or the options. If the version is still Unknown or
 * Default, NewFrameUnknown probes the frame classes from newest to oldest and stores the first one
 * that builds in RdpVersion. Later calls reuse that stored version. A COMException raised while
 * building a frame is logged and shown to the user as a missing client control message, and no
 * view is returned.
 */
using Daldevel.RemoteDesktopManager.Business.Connectors.Results;
using Daldevel.RemoteDesktopManager.Frames.Embedded;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.Runtime.InteropServices;

namespace Daldevel.RemoteDesktopManager.Business.Connectors
{
    public class EmbeddedRemoteDesktopConnector : EmbeddedConnector
    {
        /// <summary>
        /// Each new instance puts the shared static version back to Unknown, so the next
        /// CreateFrame resolves it again from the options or by probing.
        /// </summary>
        public EmbeddedRemoteDesktopConnector()
        {
            RdpVersion = RDPVersion.Unknown;
        }

        /// <summary>
        /// Static, so one resolved version is shared by every instance until a constructor clears
        /// it.
        /// </summary>
        public static RDPVersion RdpVersion { get; set; }

        protected override FreEmbeddedView  CreateFrame(EmbededConnectionResult connectionResult)
        {
            try
            {
                // Outside the enterprise edition only the External RDP type gets through; every
                // embedded type shows the not-supported notice and returns null.
                if (RegistrationManager.IsEnterpriseEdition == false && connectionResult.Connection.RDP.RDPType != RDPType.External)
                {
                    RegistrationManager.ShowFeatureNotSupported();
                    return null;
                }

                // Options are read only while nothing is stored yet, so a version stored by an
                // earlier probe wins over a later change in the options.
                if (RdpVersion == RDPVersion.Unknown)
                {
                    RdpVersion = OptionManager.Options.RDPVersion;
                }

                // The stored value can still be Unknown or Default after reading the options, and
                // neither names a concrete frame class, so the version is found by probing
                // instead.
                if ((RdpVersion == RDPVersion.Unknown || RdpVersion == RDPVersion.Default))
                {
                    return NewFrameUnknown(connectionResult);
                }

                return NewFrame(connectionResult, RdpVersion);
            }
            catch (COMException ex)
            {
                LogManager.LogError(ex);

                UIManager.ShowValidationMessage(MsgResources.UnableToFindMicrosoftRemoteDesktopClientActiveX);
                return null;
            }
        }

        /// <summary>
        /// Maps a concrete version to its frame class. Any value without its own case, Unknown and
        /// Default included, gets the RDP 8.0 frame.
        /// </summary>
        private static FreEmbeddedRDP NewFrame(EmbededConnectionResult connectionResult, RDPVersion rdpVersion)
        {
            switch (rdpVersion)
            {
                case RDPVersion.RDP50:
                    return new FreEmbeddedRDP50(connectionResult);

                case RDPVersion.RDP60:
                    return new FreEmbeddedRDP60(connectionResult);

                case RDPVersion.RDP61:
                    return new FreEmbeddedRDP61(connectionResult);

                case RDPVersion.RDP70:
                    return new FreEmbeddedRDP70(connectionResult);

                case RDPVersion.RDP80:
                    return new FreEmbeddedRDP80(connectionResult);

                default:
                    return new FreEmbeddedRDP80(connectionResult);
            }
        }

        /// <summary>
        /// Tries the constructors in the order 8.0, 7.0, 6.1, 6.0, 5.0. Any exception from a
        /// constructor is logged at debug level and the next one is tried. The first frame that
        /// builds is returned, and its version is stored in RdpVersion so later calls skip the
        /// probe. For example, if the 8.0 constructor throws and 7.0 succeeds, RdpVersion becomes
        /// RDP70.
        /// </summary>
        private static FreEmbeddedView NewFrameUnknown(EmbededConnectionResult connectionResult)
        {
            try
            {
                FreEmbeddedRDP frame80 = new FreEmbeddedRDP80(connectionResult);
                RdpVersion = RDPVersion.RDP80;
                return frame80;
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }

            try
            {
                FreEmbeddedRDP frame70 = new FreEmbeddedRDP70(connectionResult);
                RdpVersion = RDPVersion.RDP70;
                return frame70;
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }

            try
            {
                FreEmbeddedRDP frame61 = new FreEmbeddedRDP61(connectionResult);
                RdpVersion = RDPVersion.RDP61;
                return frame61;
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }

            try
            {
                FreEmbeddedRDP frame60 = new FreEmbeddedRDP60(connectionResult);
                RdpVersion = RDPVersion.RDP60;
                return frame60;
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }

            try
            {
                FreEmbeddedRDP frame50 = new FreEmbeddedRDP50(connectionResult);
                RdpVersion = RDPVersion.RDP50;
                return frame50;
            }
            catch (Exception ex)
            {
                LogManager.LogDebugError(ex);
            }

            // Reached only when all five attempts threw. This 5.0 constructor call is not wrapped
            // here, so an exception from it goes up to the COMException handler in CreateFrame or
            // further.
            return new FreEmbeddedRDP50(connectionResult);
        }
    }
}
